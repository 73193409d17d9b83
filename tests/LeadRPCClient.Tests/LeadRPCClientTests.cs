/*
 * Checks, with no network, the URL, query string and header each client call sends, and how each
 * reply is read back. The test class is itself the HttpMessageHandler: Client makes it the primary
 * handler of the typed HttpClient, so SendAsync records the outgoing request and returns the
 * canned reply set just before. Each test builds a client, awaits one call and then asserts on the
 * captured request.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Tellalio.App.Lead.RPCClient.Tests
{
	public class LeadRPCClientTests : HttpMessageHandler
	{
		const string Lead = "http://h/rpc/cuslead/v1.0/Lead";
		HttpRequestMessage _request;
		HttpResponseMessage _reply;
		string Sent => _request.RequestUri.ToString();

		ILeadRPCClient Client(string reply, HttpStatusCode status = HttpStatusCode.OK)
		{
			_reply = new HttpResponseMessage(status) { Content = new StringContent(reply, null, "application/json") };
			var services = new ServiceCollection().AddLeadRPC(new LeadRPCOptions { URI = "http://h/", AppName = "tests" });
			services.AddHttpClient<ILeadRPCClient, LeadRPCClient>().ConfigurePrimaryHttpMessageHandler(() => this);
			return services.BuildServiceProvider().GetRequiredService<ILeadRPCClient>();
		}

		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken token)
		{
			_request = request;
			return Task.FromResult(_reply);
		}

		[Fact]
		public async Task CreateLead()
		{
			Assert.Equal(9, (await Client("{\"LeadId\":9}").CreateLeadAsync(3, new() { GroupId = 5 })).LeadId);
			Assert.Equal(Lead + "?tenantId=3", Sent);
			Assert.Equal("tests", _request.Headers.GetValues("AppName").Single());
		}

		[Fact]
		public async Task GetLeadsWithFields()
		{
			// The reply is a bare JSON array that the test expects the client to place in KVLeads,
			// as it does for the two list calls below.
			Assert.Equal("Ann", (await Client("[{\"Fields\":{\"name\":\"Ann\"}}]").GetLeadsWithFieldsAsync(3, new() { LeadIds = [7, 8], FieldNames = ["name"] })).KVLeads.Single().Fields["name"]);
			// Each list item becomes its own repeated key, so lead IDs 7 and 8 give
			// leadIds=7&leadIds=8.
			Assert.Equal(Lead + "/leadsWithFields?tenantid=3&leadIds=7&leadIds=8&fieldNames=name", Sent);
		}

		[Fact]
		public async Task GetOrCreateLead()
		{
			Assert.Equal(4, (await Client("[{\"LeadId\":4}]").GetOrCreateLeadAsync(3, new() { GroupId = 5 })).KVLeads.Single().LeadId);
			Assert.Equal(Lead + "/getOrCreate?tenantId=3", Sent);
		}

		[Fact]
		public async Task GetGroupLeads()
		{
			Assert.Equal(5, (await Client("[{\"GroupId\":5}]").GetGroupLeadsAsync(3, new() { GroupId = 5, Index = 2, Size = 10, Desc = true })).GroupLeads.Single().GroupId);
			// The bool is written as True, its .NET string form.
			Assert.Equal(Lead + "/grouplead?tenantId=3&groupId=5&index=2&size=10&desc=True", Sent);
		}

		[Fact]
		public async Task FailedReplyThrows()
		{
			// A 502 reply must surface as HttpRequestException rather than be parsed.
			await Assert.ThrowsAsync<HttpRequestException>(() => Client("{}", HttpStatusCode.BadGateway).CreateLeadAsync(3, new()));
		}
	}
}
