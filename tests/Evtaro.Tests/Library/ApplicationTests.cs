using System.Net;
using System.Net.Sockets;
using Google.Protobuf;
using Grpc.Core;
using EVTARO.API.Remoting;
using EVTARO.API.Remoting.Document;
using EVTARO.API.Remoting.Solver;
using EVTARO.Rpc;

namespace Evtaro.Tests.Library;

/// <summary>
/// The stand-in started with an empty document, and a folder for the documents the tests write.
/// Each test connects its own application: the stand-in tells subscribers apart by their
/// connection, which the applications of one process share, so two at once would mix them up.
/// </summary>
public sealed class ApplicationFixture : IDisposable
{
    public string Folder { get; } = Directory.CreateTempSubdirectory("evtaro-application-").FullName;

    public StandIn StandIn { get; }

    public ApplicationFixture()
    {
        StandIn = new StandIn(Write(Guid.NewGuid()));
    }

    /// <summary>Writes a document with the model id and the further JSON fields given; returns its path.</summary>
    public string Write(Guid modelId, string fields = "")
    {
        var path = Path.Combine(Folder, $"{modelId}.json");
        File.WriteAllText(path, $$"""{"modelId": {"value": "{{modelId}}"}{{fields}}}""");
        return path;
    }

    public void Dispose()
    {
        StandIn.Dispose();
        Directory.Delete(Folder, true);
    }
}

public class ApplicationTests(ApplicationFixture fixture) : IClassFixture<ApplicationFixture>
{
    private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

    [Fact]
    public async Task Connects_and_reports_title_and_version()
    {
        using var application = await fixture.StandIn.ConnectAsync();
        Assert.True(application.Connected);
        Assert.Equal(("EVTARO stand-in", "0.1"), (await application.GetApplicationTitleAsync(), await application.GetVersionStringAsync()));
    }

    [Fact]
    public async Task Raises_opened_and_closed_and_disconnects_on_dispose()
    {
        var id = Guid.NewGuid();
        var path = fixture.Write(id);
        var application = await fixture.StandIn.ConnectAsync();
        // The events come on the application's listener thread, which Dispose waits for: the test
        // must not go on on that thread.
        var opened = new TaskCompletionSource<ModelEventArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
        var closed = new TaskCompletionSource<ModelEventArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
        var disconnected = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        application.ModelOpened += (_, e) => opened.TrySetResult(e);
        application.Disconnected += (_, _) => disconnected.TrySetResult();

        // The stream may reach the program just after the first open: open again until it is seen.
        IDocument document;
        do
        {
            document = await application.OpenDocumentAsync(path, false);
        }
        while (!opened.Task.Wait(500));
        Assert.Equal((id, path), (opened.Task.Result.ModelId, opened.Task.Result.Path));

        application.ModelClosed += (_, e) => closed.TrySetResult(e);
        Assert.True(await document.CloseAsync(false));
        Assert.Equal(id, (await closed.Task.WaitAsync(Timeout)).ModelId);

        application.Dispose();
        await disconnected.Task.WaitAsync(Timeout);
        Assert.False(application.Connected);
    }

    [Fact]
    public async Task Dispose_right_after_connecting_unsubscribes_and_returns()
    {
        // Disposed before the listener's version check has passed. Shutting down the process's last
        // channel takes Grpc.Core up to about 10 s.
        await Task.Run(async () => (await ApplicationFactory.ConnectToRunningApplicationAsync(fixture.StandIn.Port))!.Dispose()).WaitAsync(3 * Timeout);
    }

    [Fact]
    public async Task Opens_by_path_saves_closes_and_opens_from_a_file()
    {
        using var application = await fixture.StandIn.ConnectAsync();
        var id = Guid.NewGuid();
        var path = fixture.Write(id, """, "loadcases": [{"id": {"value": "5a3c0f52-0000-4000-8000-000000000001"}, "name": "Dead"}]""");
        var document = await application.OpenDocumentAsync(path, false);
        Assert.Equal((id, path), (document.ModelId, document.Path));
        Assert.Equal(id, (await application.GetDocumentAsync()).ModelId);

        var saved = Path.Combine(fixture.Folder, "saved.json");
        Assert.True(await document.SaveToAsync(saved, false));
        Assert.True(await document.CloseAsync(false));
        Assert.NotEqual(id, (await application.GetDocumentAsync()).ModelId);

        using var file = File.OpenRead(saved);
        var reopened = await application.OpenDocumentAsync(file, false);
        Assert.Equal((id, "saved.json"), (reopened.ModelId, reopened.Path));
        var model = await reopened.GetModelAsync();
        Assert.Equal(id, model.Id);
        Assert.Equal("Dead", Assert.Single(await model.GetLoadcaseAsync()).Name);
    }

    [Fact]
    public async Task Connecting_gives_false_for_another_rpc_version_and_null_where_nothing_listens()
    {
        var method = new Method<ApplicationInfoRequest, ApplicationInfoResponse>(MethodType.Unary, EvtaroRpcService.Descriptor.FullName, "GetApplicationInfo",
            Marshallers.Create<ApplicationInfoRequest>(message => message.ToByteArray(), ApplicationInfoRequest.Parser.ParseFrom),
            Marshallers.Create<ApplicationInfoResponse>(message => message.ToByteArray(), ApplicationInfoResponse.Parser.ParseFrom));
        var server = new Server
        {
            Services = { ServerServiceDefinition.CreateBuilder().AddMethod(method, (ApplicationInfoRequest _, ServerCallContext _) => Task.FromResult(new ApplicationInfoResponse { RpcVersion = "0.9" })).Build() },
            Ports = { new ServerPort("127.0.0.1", 0, ServerCredentials.Insecure) },
        };
        server.Start();
        using (var application = (await ApplicationFactory.ConnectToRunningApplicationAsync(server.Ports.First().BoundPort))!)
        {
            Assert.False(await application.InitializationTask);
            Assert.False(application.Connected);
        }
        await server.ShutdownAsync();

        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        Assert.Null(await ApplicationFactory.ConnectToRunningApplicationAsync(port));
    }

    [Fact]
    public async Task A_failed_status_gives_null_or_an_empty_sequence()
    {
        using var application = await fixture.StandIn.ConnectAsync();
        var document = await application.OpenDocumentAsync(fixture.Write(Guid.NewGuid(), """
            , "solverModels": [{"model": {"id": {"value": "5a3c0f52-0000-4000-8000-000000000301"}, "analysisType": "ANALYSIS_TYPE_FIRST_ORDER_LINEAR"}}]
            """), false);
        var solverModel = Assert.Single(await (await document.GetModelAsync()).GetSolverModelsAsync([AnalysisType.FirstOrderLinear]));
        // No static results stored for it.
        Assert.Null(await (await solverModel.GetResultsAsync()).GetAnalysis3DAsync());
        // Its document closed, the program no longer knows the solver model.
        Assert.True(await document.CloseAsync(false));
        Assert.Empty(await solverModel.GetNodeAsync([]));
    }
}
