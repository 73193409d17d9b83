/*
 * Declares the asynchronous lead operations callers use against the remote lead service; each call
 * takes a tenant id plus an input DTO and returns an output DTO.
 */
using Tellalio.App.Lead.RPC.Dto;
using System.Threading.Tasks;

namespace Tellalio.App.Lead.RPCClient
{
	public interface ILeadRPCClient
	{
		Task<CreateLeadRPCOutput> CreateLeadAsync(long tenantId, CreateLeadRPCInput input);

		Task<GetLeadsWithFieldsRPCOutput> GetLeadsWithFieldsAsync(long tenantId, GetLeadsWithFieldsRPCInput input);
    

		Task<GetOrCreateLeadRPCOutput> GetOrCreateLeadAsync(long tenantId, GetOrCreateLeadRPCInput input);
        
        
		Task<GetGroupLeadsRPCOutput> GetGroupLeadsAsync(long tenantId,GetGroupLeadsRPCInput input);
                
	}
}
