/*
 * Calls the remote lead service over HTTP through the client held by the base class, with one
 * endpoint per method under rpc/cuslead/v1.0/Lead and the tenant id in the query string. Each
 * method builds a relative URI, sends the request, throws on a non-success status, then reads the
 * JSON body. Where the body is a list, the method wraps it in the output DTO.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;
using Tellalio.Kudmf.RPCClient.Http;
using Tellalio.App.Lead.RPC.Dto;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Tellalio.App.Lead.RPCClient
{
    public class LeadRPCClient: HttpRPCClientBase, ILeadRPCClient
    {
        public LeadRPCClient(HttpClient httpClient, ILogger<LeadRPCClient> logger) : base(httpClient, logger)
        {
        }

		public async Task<CreateLeadRPCOutput> CreateLeadAsync(
			long tenantId, CreateLeadRPCInput input)
		{
			var queryParam = $"?tenantId={tenantId}";
			var uri = "rpc/cuslead/v1.0/Lead"+queryParam;
			var response = await _client.PostAsJsonAsync(uri, input);
			response.EnsureSuccessStatusCode();
			return await response.Content.ReadAsAsync<CreateLeadRPCOutput>();
		}
	    public async Task<GetLeadsWithFieldsRPCOutput> GetLeadsWithFieldsAsync(long tenantId, GetLeadsWithFieldsRPCInput input)
	    {
		    // Every pair ends in '&' so the loops can append freely, and the last one is cut
		    // below; for example, tenant 5, leads 1 and 2 and field a give
		    // ?tenantid=5&leadIds=1&leadIds=2&fieldNames=a.
		    var queryParam = $"?tenantid={tenantId}&";

			foreach (var id in input.LeadIds)
			{
				queryParam = queryParam +"leadIds=" + $"{id}&";
			}
		    foreach (var fieldName in input.FieldNames)
		    {
			    queryParam = queryParam + "fieldNames=" + $"{fieldName}&";
		    }

		    // Drops the final '&'; with no ids and no fields this leaves just ?tenantid=5.
		    queryParam = queryParam.Substring( 0,queryParam.Length-1);
			var uri = "rpc/cuslead/v1.0/Lead/leadsWithFields"+queryParam;

			
			var response = await _client.GetAsync(uri);
			response.EnsureSuccessStatusCode();
			var kvLeads = await response.Content.ReadAsAsync<List<KVLead>>();
			return new GetLeadsWithFieldsRPCOutput()
			{
				KVLeads = kvLeads
			};

		}

	    public async Task<GetOrCreateLeadRPCOutput> GetOrCreateLeadAsync(long tenantId, GetOrCreateLeadRPCInput input)
	    {
		    var queryParam = $"?tenantId={tenantId}";
		    var uri = "rpc/cuslead/v1.0/Lead/getOrCreate"+queryParam;

		    var response = await _client.PostAsJsonAsync(uri, input);

		    response.EnsureSuccessStatusCode();

		    // The body is read as a list of KVLead rather than as the output type itself.
		    var result = await response.Content.ReadAsAsync<List<KVLead>>();
		    
			return new GetOrCreateLeadRPCOutput()
			{
				KVLeads = result
			};

	    }

	    public async Task<GetGroupLeadsRPCOutput> GetGroupLeadsAsync(long tenantId,
		    GetGroupLeadsRPCInput input)
	    {
		    var queryParam = $"?tenantId={tenantId}";
		    // Paging and ordering values from the input are appended as they are, without
		    // encoding.
		    queryParam += $"&groupId={input.GroupId}&index={input.Index}&size={input.Size}&desc={input.Desc}"  ;
		    
		    var uri = "rpc/cuslead/v1.0/Lead/grouplead"+queryParam;
		    
		    var response = await _client.GetAsync(uri);
		    response.EnsureSuccessStatusCode();
		    
		    var groupLeads = await response.Content.ReadAsAsync<List<GroupLead>>();
		    
		    return new GetGroupLeadsRPCOutput()
		    {
			    GroupLeads = groupLeads
		    };
	    }
	    
    }
}
