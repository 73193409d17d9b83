/*
 * Creates two leads whose returned IDs feed the field lookup that follows, so the calls must run
 * in this order. Every call uses tenant 1 and group 9.
 */
#:project ../src/CyvoLio.Tellalio/CyvoLio.Tellalio.App.Lead.RPCClient/CyvoLio.Tellalio.App.Lead.RPCClient.csproj
// Calls each job of the Lead RPC client at args[0] and prints each output as JSON.
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Tellalio.App.Lead.RPCClient;

var client = new ServiceCollection().AddLeadRPC(new LeadRPCOptions { URI = args[0], AppName = "Example" })
	.BuildServiceProvider().GetRequiredService<ILeadRPCClient>();
void Print(object output) => Console.WriteLine(JsonConvert.SerializeObject(output));

var ann = await client.CreateLeadAsync(1, new() { GroupId = 9, Fields = new() { ["name"] = "Ann", ["city"] = "Oslo" } });
var bob = await client.CreateLeadAsync(1, new() { GroupId = 9, Fields = new() { ["name"] = "Bob", ["city"] = "Rome" } });
Print(ann);
Print(bob);
// Only the name field is requested, so the city values set above are not asked for.
Print(await client.GetLeadsWithFieldsAsync(1, new() { LeadIds = [ann.LeadId, bob.LeadId], FieldNames = ["name"] }));
Print(await client.GetOrCreateLeadAsync(1, new() { GroupId = 9, Fields = new() { ["city"] = "Rome" } }));
// The in-memory server skips (index - 1) * size leads, so Index 1 asks for the first ten, last
// created first.
Print(await client.GetGroupLeadsAsync(1, new() { GroupId = 9, Index = 1, Size = 10, Desc = true }));
