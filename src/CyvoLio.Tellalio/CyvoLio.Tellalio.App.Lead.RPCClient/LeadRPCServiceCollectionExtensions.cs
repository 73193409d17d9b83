/*
 * Registers the lead client as a typed HttpClient, so each resolved ILeadRPCClient gets a client
 * whose base address and AppName header come from the given options.
 */
using System;
using Tellalio.App.Lead.RPCClient;
using Microsoft.Extensions.DependencyInjection;

namespace Microsoft.Extensions.DependencyInjection
{
    /// <summary>
    /// General service extensions
    /// </summary>
    public static class LeadRPCServiceCollectionExtensions
    {
	    private static string HeaderName = "AppName";
	    public static IServiceCollection AddLeadRPC(this IServiceCollection services, LeadRPCOptions options)
        {
	        services.AddHttpClient<ILeadRPCClient, LeadRPCClient>(cfg =>
	        {
		        // This runs when a client is created, so a null or relative URI fails at that
		        // point, not at registration.
		        cfg.BaseAddress = new Uri(options.Value.URI);
		        cfg.DefaultRequestHeaders.Add(HeaderName,options.Value.AppName);
		        
	        });
	        return services;
        }
    }
}
