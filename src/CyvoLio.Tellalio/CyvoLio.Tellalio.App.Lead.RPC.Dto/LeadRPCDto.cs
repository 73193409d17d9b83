/*
 * Data shapes for the Lead RPC calls: an input and an output class per call, with KVLead and
 * GroupLead as list items. GetOrCreateLeadRPCInput adds nothing, so both create calls carry the
 * same group ID and field map.
 */
using System.Collections.Generic;

namespace Tellalio.App.Lead.RPC.Dto
{
	public class CreateLeadRPCInput
	{
		public long GroupId { get; set; }
		public Dictionary<string, string> Fields { get; set; }
	}

	public class CreateLeadRPCOutput
	{
		public long LeadId { get; set; }
	}

	public class GetLeadsWithFieldsRPCInput
	{
		public List<long> LeadIds { get; set; }
		public List<string> FieldNames { get; set; }
	}

	public class GetLeadsWithFieldsRPCOutput
	{
		public List<KVLead> KVLeads { get; set; }
	}

	public class GetOrCreateLeadRPCInput : CreateLeadRPCInput
	{
	}

	public class GetOrCreateLeadRPCOutput
	{
		public List<KVLead> KVLeads { get; set; }
	}

	public class GetGroupLeadsRPCInput
	{
		public long GroupId { get; set; }
		/// <summary>
		/// Page number counted from 1 by the in-memory server, so Index 2 with Size 10 skips ten
		/// leads.
		/// </summary>
		public int Index { get; set; }
		public int Size { get; set; }
		public bool Desc { get; set; }
	}

	public class GetGroupLeadsRPCOutput
	{
		public List<GroupLead> GroupLeads { get; set; }
	}

	public class KVLead
	{
		public long LeadId { get; set; }
		public Dictionary<string, string> Fields { get; set; }
	}

	public class GroupLead
	{
		public long LeadId { get; set; }
		public long GroupId { get; set; }
	}
}
