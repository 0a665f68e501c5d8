// The EVTARO stand-in: a plain replacement for the EVTARO structural-design desktop program, which
// these machines lack. It serves the library's RPC contract (EVTARO.API.Remoting/protos) on
// 127.0.0.1 from one document held in memory and kept as JSON (standin.proto). It is no structural
// analysis program: it stores what it is given and answers reads from it.
//
// dotnet run --project stubs/EvtaroStandIn -- [--port N] [document.json]
using Grpc.Core;
using EVTARO.Rpc;
using EvtaroStandIn;

var port = 0;
string? documentPath = null;
for (var i = 0; i < args.Length; i++)
{
    if (args[i] == "--port")
    {
        port = int.Parse(args[++i]);
    }
    else
    {
        documentPath = args[i];
    }
}

var service = new StandInService(documentPath);
var server = new Server
{
    Services = { EvtaroRpcService.BindService(service) },
    Ports = { new ServerPort("127.0.0.1", port, ServerCredentials.Insecure) },
};
server.Start();
Console.WriteLine($"listening on 127.0.0.1:{server.Ports.First().BoundPort}");

var stopped = new TaskCompletionSource();
Console.CancelKeyPress += (_, e) =>
{
    e.Cancel = true;
    stopped.TrySetResult();
};
AppDomain.CurrentDomain.ProcessExit += (_, _) => stopped.TrySetResult();
await stopped.Task;
service.EndAllStreams();
await server.ShutdownAsync();
