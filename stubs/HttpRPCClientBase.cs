// Stand-in for the base class of Tellalio's RPC client framework, which no registry serves.
using System.Net.Http;
using Microsoft.Extensions.Logging;

namespace Tellalio.Kudmf.RPCClient.Http
{
	public abstract class HttpRPCClientBase
	{
		protected readonly HttpClient _client;

		protected HttpRPCClientBase(HttpClient httpClient, ILogger logger)
		{
			_client = httpClient;
		}
	}
}
