/*
 * Wraps one gRPC channel to a running application. The constructor starts a background listener
 * that first checks the remote RPC version, then subscribes to the server's event stream and turns
 * document open and close messages into .NET events. InitializationTask resolves to false if the
 * version check fails or throws, and to true once the subscription is in place; Connected is true
 * from then until the stream ends. The document methods pass the shared client to Document.
 * Dispose asks the server to unsubscribe, waits for the listener to finish and then shuts the
 * channel down.
 */
using Grpc.Core;
using EVTARO.API.Remoting.Document;
using EVTARO.Rpc;
using EVTARO.Rpc.Document;

namespace EVTARO.API.Remoting;

public sealed class Application : IDisposable
{
    public event EventHandler<ModelEventArgs>? ModelOpened;
    public event EventHandler<ModelEventArgs>? ModelClosed;
    public event EventHandler<EventArgs>? Disconnected;

    private readonly EvtaroRpcService.EvtaroRpcServiceClient _client;
    private readonly Channel _channel;
    private readonly Task _eventListenerTask;
    private readonly TaskCompletionSource<bool> _initializationTaskSource;

    public Task<bool> InitializationTask => _initializationTaskSource.Task;
    public bool Connected { get; private set; }

    internal Application(Channel channel)
    {
        _channel = channel;
        _client = new EvtaroRpcService.EvtaroRpcServiceClient(_channel);
        // RunContinuationsAsynchronously keeps code awaiting InitializationTask from running
        // inline on the listener thread when SetResult is called, so a caller cannot hold up the
        // loop before it starts reading events.
        _initializationTaskSource = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        // Runs on the thread pool, so ModelOpened, ModelClosed and Disconnected are raised on that
        // thread, not on the caller's.
        _eventListenerTask = Task.Run(EventReceiver);
    }

    public async Task<string> GetVersionStringAsync()
    {
        return (await _client.GetApplicationInfoAsync(new ApplicationInfoRequest())).ApplicationVersion;
    }

    public async Task<string> GetApplicationTitleAsync()
    {
        return (await _client.GetApplicationInfoAsync(new ApplicationInfoRequest())).ApplicationTitle;
    }

    private async Task EventReceiver()
    {
        try
        {
            // Uses the blocking call; any failure here, such as an unreachable server, is reported
            // as false through InitializationTask rather than thrown.
            if (!RpcVersion.IsCompatible(_client.GetApplicationInfo(new ApplicationInfoRequest()).RpcVersion))
            {
                _initializationTaskSource.SetResult(false);
                return;
            }
        }
        catch
        {
            _initializationTaskSource.SetResult(false);
            return;
        }

        Connected = true;
        using (var call = _client.SubscribeToEvents(new SubscribeEventRequest()))
        {
            Console.WriteLine("Event listening start!");
            _initializationTaskSource.SetResult(true);
            try
            {
                // Reading ends when the server closes the stream, for example after
                // UnsubscribeFromEvents, or when channel shutdown cancels the read, which surfaces
                // as the RpcException swallowed below.
                while (await call.ResponseStream.MoveNext(_channel.ShutdownToken))
                {
                    // Event ids other than document opened and closed are read and ignored.
                    switch (call.ResponseStream.Current.EventId)
                    {
                        case EvtaroEventType.EvtaroDocumentOpened:
                            ModelOpened?.Invoke(this, new ModelEventArgs(call.ResponseStream.Current.ModelArgs));
                            break;
                        case EvtaroEventType.EvtaroDocumentClosed:
                            ModelClosed?.Invoke(this, new ModelEventArgs(call.ResponseStream.Current.ModelArgs));
                            break;
                    }
                }
            }
            catch (RpcException)
            {
            }
            Console.WriteLine($"Event listening stop! {call.GetStatus()}");
        }
        Connected = false;
        Disconnected?.Invoke(this, EventArgs.Empty);
    }

    public async Task<IDocument> GetDocumentAsync()
    {
        var response = await _client.GetDocumentAsync(new GetRequest());
        return new Document.Document(_client, response);
    }

    public async Task<IDocument> OpenDocumentAsync(string uri, bool allowUserInteraction)
    {
        return await Document.Document.OpenDocumentAsync(_client, uri, allowUserInteraction);
    }

    public async Task<IDocument> OpenDocumentAsync(FileStream file, bool allowUserInteraction)
    {
        return await Document.Document.OpenDocumentAsync(_client, file, allowUserInteraction);
    }

    public void Dispose()
    {
        // help stopping the listener task with proper unsubscription
        try
        {
            // Connected is set by the listener once its version check passes: wait for that first.
            Task.WaitAny(InitializationTask, _eventListenerTask);
            // Skipped when the version check failed, since no subscription was made; any exception
            // from the unsubscribe is swallowed so the waits below still run.
            if (Connected)
            {
                _client.UnsubscribeFromEvents(new UnsubscribeEventRequest());
            }
        }
        catch { }
        _eventListenerTask.Wait();
        // The channel is shut down only after the listener task has ended.
        _channel.ShutdownAsync().Wait();
    }
}
