using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Tellalio.App.Lead.RPC.Dto;
using Xunit;

namespace Tellalio.App.Lead.RPCClient.Tests
{
	public class LeadRPCClientTests
	{
		const string Lead = "http://h/rpc/cuslead/v1.0/Lead";
		HttpRequestMessage _request;
		string Sent => _request.RequestUri.ToString();

		ILeadRPCClient Client(string reply, HttpStatusCode status = HttpStatusCode.OK)
		{
			var services = new ServiceCollection().AddLeadRPC(new LeadRPCOptions { URI = "http://h/", AppName = "tests" });
			services.AddHttpClient<ILeadRPCClient, LeadRPCClient>().ConfigurePrimaryHttpMessageHandler(() => new Handler(request =>
			{
				_request = request;
				return new HttpResponseMessage(status) { Content = new StringContent(reply, null, "application/json") };
			}));
			return services.BuildServiceProvider().GetRequiredService<ILeadRPCClient>();
		}

		[Fact]
		public async Task CreateLead()
		{
			var output = await Client("{\"LeadId\":9}").CreateLeadAsync(3, new CreateLeadRPCInput { GroupId = 5 });
			Assert.Equal(Lead + "?tenantId=3", Sent);
			Assert.Equal("tests", _request.Headers.GetValues("AppName").Single());
			Assert.Equal(9, output.LeadId);
		}

		[Fact]
		public async Task GetLeadsWithFields()
		{
			var output = await Client("[{\"Fields\":{\"name\":\"Ann\"}}]").GetLeadsWithFieldsAsync(3,
				new GetLeadsWithFieldsRPCInput { LeadIds = [7, 8], FieldNames = ["name"] });
			Assert.Equal(Lead + "/leadsWithFields?tenantid=3&leadIds=7&leadIds=8&fieldNames=name", Sent);
			Assert.Equal("Ann", output.KVLeads.Single().Fields["name"]);
		}

		[Fact]
		public async Task GetOrCreateLead()
		{
			var output = await Client("[{\"LeadId\":4}]").GetOrCreateLeadAsync(3, new GetOrCreateLeadRPCInput { GroupId = 5 });
			Assert.Equal(Lead + "/getOrCreate?tenantId=3", Sent);
			Assert.Equal(4, output.KVLeads.Single().LeadId);
		}

		[Fact]
		public async Task GetGroupLeads()
		{
			var output = await Client("[{\"GroupId\":5}]").GetGroupLeadsAsync(3,
				new GetGroupLeadsRPCInput { GroupId = 5, Index = 2, Size = 10, Desc = true });
			Assert.Equal(Lead + "/grouplead?tenantId=3&groupId=5&index=2&size=10&desc=True", Sent);
			Assert.Equal(5, output.GroupLeads.Single().GroupId);
		}

		[Fact]
		public async Task FailedReplyThrows()
		{
			await Assert.ThrowsAsync<HttpRequestException>(() => Client("{}", HttpStatusCode.BadGateway).CreateLeadAsync(3, new CreateLeadRPCInput()));
		}

		class Handler(Func<HttpRequestMessage, HttpResponseMessage> reply) : HttpMessageHandler
		{
			protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken token) => Task.FromResult(reply(request));
		}
	}
}
