using Google.Protobuf;
using Grpc.Core;
using EVTARO.Rpc;
using EVTARO.Rpc.Document;

namespace EvtaroStandIn;

/// <summary>
/// Serves the RPC contract from the open document: application information, the event stream
/// and the documents here; the model's reads in the other parts of this class.
/// </summary>
internal partial class StandInService : EvtaroRpcService.EvtaroRpcServiceBase
{
    // The version the library's RpcVersion accepts.
    private const string RpcVersion = "1.0";

    private readonly object _lock = new();
    // By peer: applications in one process may share a connection, and so a peer.
    private readonly Dictionary<string, List<System.Threading.Channels.Channel<EventResponse>>> _subscribers = new();
    // Peers that unsubscribed before their stream arrived: that stream ends as soon as it does.
    private readonly HashSet<string> _unsubscribedEarly = new();
    private StandInDocument _document = NewDocument();
    private string _path = "";

    public StandInService(string? documentPath)
    {
        if (documentPath != null)
        {
            OpenPath(documentPath);
        }
    }

    private StandInDocument Document
    {
        get { lock (_lock) return _document; }
    }

    public override Task<ApplicationInfoResponse> GetApplicationInfo(ApplicationInfoRequest request, ServerCallContext context)
    {
        return Task.FromResult(new ApplicationInfoResponse
        {
            ApplicationTitle = "EVTARO stand-in",
            ApplicationVersion = "0.1",
            RpcVersion = RpcVersion,
        });
    }

    public override async Task SubscribeToEvents(SubscribeEventRequest request, IServerStreamWriter<EventResponse> responseStream, ServerCallContext context)
    {
        var events = System.Threading.Channels.Channel.CreateUnbounded<EventResponse>();
        lock (_lock)
        {
            if (_unsubscribedEarly.Remove(context.Peer))
            {
                return;
            }
            if (!_subscribers.TryGetValue(context.Peer, out var streams))
            {
                _subscribers[context.Peer] = streams = new();
            }
            streams.Add(events);
        }
        try
        {
            await foreach (var item in events.Reader.ReadAllAsync(context.CancellationToken))
            {
                await responseStream.WriteAsync(item);
            }
        }
        catch (OperationCanceledException)
        {
        }
        finally
        {
            lock (_lock)
            {
                if (_subscribers.TryGetValue(context.Peer, out var streams) && streams.Remove(events) && streams.Count == 0)
                {
                    _subscribers.Remove(context.Peer);
                }
            }
        }
    }

    public override Task<UnsubscribeEventResponse> UnsubscribeFromEvents(UnsubscribeEventRequest request, ServerCallContext context)
    {
        lock (_lock)
        {
            // The request names no stream: every stream of the peer ends.
            if (_subscribers.Remove(context.Peer, out var streams))
            {
                streams.ForEach(events => events.Writer.TryComplete());
            }
            else
            {
                _unsubscribedEarly.Add(context.Peer);
            }
        }
        return Task.FromResult(new UnsubscribeEventResponse());
    }

    /// <summary>Ends every subscriber's stream, as the program does when it closes.</summary>
    public void EndAllStreams()
    {
        lock (_lock)
        {
            foreach (var events in _subscribers.Values.SelectMany(streams => streams))
            {
                events.Writer.TryComplete();
            }
            _subscribers.Clear();
        }
    }

    public override Task<GetDocumentResponse> GetDocument(GetRequest request, ServerCallContext context)
    {
        lock (_lock)
        {
            return Task.FromResult(DocumentResponse());
        }
    }

    public override Task<GetDocumentResponse> OpenDocument(OpenDocumentRequest request, ServerCallContext context)
    {
        return Task.FromResult(OpenPath(request.Uri));
    }

    private GetDocumentResponse OpenPath(string path) => Open(Read(File.ReadAllText(path)), Path.GetFullPath(path));

    public override Task<GetDocumentResponse> OpenDocumentFromFile(OpenDocumentFromFileRequest request, ServerCallContext context)
    {
        var document = Read(request.Content.ToStringUtf8());
        return Task.FromResult(Open(document, request.FileName));
    }

    public override Task<CloseDocumentResponse> CloseDocument(CloseDocumentRequest request, ServerCallContext context)
    {
        lock (_lock)
        {
            if (!request.ModelId.Equals(_document.ModelId))
            {
                return Task.FromResult(new CloseDocumentResponse { Success = false });
            }
            Publish(EvtaroEventType.EvtaroDocumentClosed);
            _document = NewDocument();
            _path = "";
            return Task.FromResult(new CloseDocumentResponse { Success = true });
        }
    }

    public override Task<SaveDocumentResponse> SaveDocument(SaveDocumentRequest request, ServerCallContext context)
    {
        lock (_lock)
        {
            if (!request.ModelId.Equals(_document.ModelId))
            {
                return Task.FromResult(new SaveDocumentResponse { Success = false });
            }
            File.WriteAllText(request.Path, JsonFormatter.Default.Format(_document));
            return Task.FromResult(new SaveDocumentResponse { Success = true });
        }
    }

    public override Task<GetDocumentModelResponse> GetDocumentModel(GetDocumentModelRequest request, ServerCallContext context)
    {
        return Task.FromResult(new GetDocumentModelResponse { ModelId = Document.ModelId });
    }

    private static StandInDocument Read(string json)
    {
        var document = JsonParser.Default.Parse<StandInDocument>(json);
        document.ModelId ??= NewId();
        return document;
    }

    private static StandInDocument NewDocument() => new() { ModelId = NewId() };

    private static Uuid NewId() => new() { Value = Guid.NewGuid().ToString() };

    private GetDocumentResponse Open(StandInDocument document, string path)
    {
        lock (_lock)
        {
            Publish(EvtaroEventType.EvtaroDocumentClosed);
            _document = document;
            _path = path;
            Publish(EvtaroEventType.EvtaroDocumentOpened);
            return DocumentResponse();
        }
    }

    private GetDocumentResponse DocumentResponse() => new() { ModelId = _document.ModelId, Path = _path };

    // Called under the lock.
    private void Publish(EvtaroEventType eventType)
    {
        var item = new EventResponse
        {
            EventId = eventType,
            ModelArgs = new ModelArgs { ModelId = _document.ModelId, Path = _path },
        };
        foreach (var events in _subscribers.Values.SelectMany(streams => streams))
        {
            events.Writer.TryWrite(item);
        }
    }
}
