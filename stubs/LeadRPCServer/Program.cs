// Stands in for the Lead RPC service (rpc/cuslead/v1.0/Lead); it keeps each tenant's leads in memory.
using Tellalio.App.Lead.RPC.Dto;

var app = WebApplication.Create(args);
var leads = new List<(long Tenant, long Group, KVLead Lead)>();
KVLead Create(long tenantId, CreateLeadRPCInput input)
{
	leads.Add((tenantId, input.GroupId, new KVLead { LeadId = leads.Count + 1, Fields = input.Fields ?? [] }));
	return leads[^1].Lead;
}
IEnumerable<KVLead> Group(long tenantId, long groupId) => leads.Where(l => l.Tenant == tenantId && l.Group == groupId).Select(l => l.Lead);

var lead = app.MapGroup("/rpc/cuslead/v1.0/Lead");
lead.MapPost("", (long tenantId, CreateLeadRPCInput input) => new CreateLeadRPCOutput { LeadId = Create(tenantId, input).LeadId });
lead.MapGet("/leadsWithFields", (long tenantId, long[] leadIds, string[] fieldNames) => leads
	.Where(l => l.Tenant == tenantId && leadIds.Contains(l.Lead.LeadId))
	.Select(l => new KVLead { LeadId = l.Lead.LeadId, Fields = l.Lead.Fields.Where(f => fieldNames.Contains(f.Key)).ToDictionary() }));
lead.MapPost("/getOrCreate", (long tenantId, GetOrCreateLeadRPCInput input) =>
{
	var found = Group(tenantId, input.GroupId).Where(l => input.Fields.All(l.Fields.Contains)).ToList();
	return found.Count > 0 ? found : [Create(tenantId, input)];
});
lead.MapGet("/grouplead", (long tenantId, long groupId, int index, int size, bool desc) =>
	(desc ? Group(tenantId, groupId).Reverse() : Group(tenantId, groupId)).Skip((index - 1) * size).Take(size)
		.Select(l => new GroupLead { LeadId = l.LeadId, GroupId = groupId }));
app.Run();
