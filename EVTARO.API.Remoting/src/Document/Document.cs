/*
 * Wraps a document open in the remote application. Two static factories send an open request,
 * either with a path the server resolves or with a file's name and bytes, and build a Document
 * from the reply. The instance keeps the client and the reply's model id. Close, save and
 * get-model each send that id as the document's key, so every call is one round trip with nothing
 * cached. Close and save return the server's Success flag as it stands.
 */
using System;
using System.IO;
using System.Threading.Tasks;

using Google.Protobuf;

using EVTARO.Rpc;
using EVTARO.Rpc.Document;

using EVTARO.API.Remoting.Structure;

namespace EVTARO.API.Remoting.Document
{
    /// <summary>
    /// A document open in the application, built from the server's reply; it keeps the client it
    /// was made with for its own calls.
    /// </summary>
    internal sealed class Document : IDocument
    {
        private readonly EvtaroRpcService.EvtaroRpcServiceClient _client;

        internal Document(EvtaroRpcService.EvtaroRpcServiceClient client, GetDocumentResponse response)
        {
            _client = client;
            // The document is identified only by this model id; every later request sends it back
            // through ToRpc.
            ModelId = response.ModelId.ToApi();
            Path = response.Path;
        }

        public Guid ModelId { get; }

        public string Path { get; }

        internal static async Task<IDocument> OpenDocumentAsync(EvtaroRpcService.EvtaroRpcServiceClient client, string uri, bool allowUserInteraction)
        {
            var response = await client.OpenDocumentAsync(new OpenDocumentRequest()
            {
                Uri = uri,
                AllowUserInteraction = allowUserInteraction,
            });
            // The new document shares the same client, so its later calls go to the same
            // connection.
            return new Document(client, response);
        }

        /// <summary>
        /// Sends the file's name and its bytes, read from the stream's current position.
        /// </summary>
        internal static async Task<IDocument> OpenDocumentAsync(EvtaroRpcService.EvtaroRpcServiceClient client, FileStream file, bool allowUserInteraction)
        {
            // ByteString.FromStreamAsync reads from the current position to the end, so a stream
            // already read to its end sends no content. This method never disposes the stream, so
            // it stays with the caller.
            var response = await client.OpenDocumentFromFileAsync(new OpenDocumentFromFileRequest()
            {
                FileName = System.IO.Path.GetFileName(file.Name),
                Content = await ByteString.FromStreamAsync(file),
                AllowUserInteraction = allowUserInteraction,
            });
            return new Document(client, response);
        }

        public async Task<bool> CloseAsync(bool force)
        {
            // Force is passed straight through, and the result is only the reply's Success flag;
            // no local state changes either way.
            var response = await _client.CloseDocumentAsync(new CloseDocumentRequest()
            {
                ModelId = ModelId.ToRpc(),
                Force = force,
            });
            return response.Success;
        }

        public async Task<bool> SaveToAsync(string path, bool coreOnly)
        {
            var response = await _client.SaveDocumentAsync(new SaveDocumentRequest()
            {
                ModelId = ModelId.ToRpc(),
                Path = path,
                CoreOnly = coreOnly,
            });
            return response.Success;
        }

        public async Task<IModel> GetModelAsync()
        {
            var response = await _client.GetDocumentModelAsync(new GetDocumentModelRequest()
            {
                ModelId = ModelId.ToRpc(),
            });
            // The model takes the id from this reply, not this document's ModelId, and gets the
            // same client for its own calls.
            return new Structure.Model(_client, response.ModelId.ToApi());
        }
    }
}
