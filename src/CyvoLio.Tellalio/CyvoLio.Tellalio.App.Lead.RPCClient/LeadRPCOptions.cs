/*
 * Holds the service base address and the AppName header value, and Value returns the instance
 * itself.
 */
using Microsoft.Extensions.Options;

namespace Tellalio.App.Lead.RPCClient
{
	public class LeadRPCOptions : IOptions<LeadRPCOptions>
	{
		public string URI { get; set; }
		public string AppName { get; set; }
		public LeadRPCOptions Value => this;
	}
}
