/*
 * Lists the solver models of a structure model and reads their entities from the server. GetAsync
 * sends one request and wraps each returned solver model in a Model that holds the client weakly.
 * Each entity getter builds a request from the model id and the wanted indices, sends it, and
 * wraps each returned message in its API type, materializing the result with ToList.
 * GetResultsAsync only builds an AnalysisResults object around the client, model id and analysis
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EVTARO.Rpc;
using EVTARO.Rpc.Solver;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// One solver model of a structure model. Its entities are read on each call; with the client
    /// collected, the reads return an empty sequence or null.
    /// </summary>
    internal sealed class Model : IModel
    {
        /// <summary>
        /// Because this is a weak reference, a Model does not keep the client alive by itself;
        /// every instance method checks it before use.
        /// </summary>
        private readonly WeakReference<Rpc.EvtaroRpcService.EvtaroRpcServiceClient> _client;

        internal Model(Rpc.EvtaroRpcService.EvtaroRpcServiceClient client, Rpc.Solver.SolverModel model)
        {
            _client = new WeakReference<Rpc.EvtaroRpcService.EvtaroRpcServiceClient>(client);
            Id = model.Id.ToApi();
            AnalysisType = model.AnalysisType.ToApi();
        }

        /// <summary>
        /// The solver models of a structure model for the given analysis types; a non-Success
        /// status gives an empty sequence.
        /// </summary>
        internal static async Task<IEnumerable<IModel>> GetAsync(Rpc.EvtaroRpcService.EvtaroRpcServiceClient client, Guid structureModelId, IEnumerable<AnalysisType> analysis)
        {
            var request = new GetSolverModelsRequest
            {
                ModelId = structureModelId.ToRpc()
            };
            // A null analysis leaves AnalysisTypes empty, so null and an empty sequence send the
            // same request.
            if (analysis != null)
            {
                request.AnalysisTypes.AddRange(analysis.Select(type => type.ToRpc()));
            }

            // The client here is the strong reference the caller passed, so it is not checked;
            // each new Model stores it again weakly.
            var response = await client.GetSolverModelsAsync(request);
            if (response.Status != ModelOperationStatus.Success)
            {
                return Enumerable.Empty<IModel>();
            }

            // ToList runs the Select now, so each Model is built once rather than again on every
            // enumeration.
            return response.SolverModels.Select(model => new Model(client, model)).ToList();
        }

        public Guid Id { get; }

        public AnalysisType AnalysisType { get; }

        public async Task<IEntityCollection> GetEntityCollectionAsync(ModelEntityType entityType)
        {
            // This getter returns null, not an empty sequence, when the client is gone, unlike the
            // list getters below.
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }

            var request = new GetModelEntityCollectionRequest
            {
                SolverModelId = Id.ToRpc(),
                EntityType = entityType.ToRpc()
            };
            // The whole response, status included, goes to EntityCollection together with this
            // model and the entity type.
            var response = await client.GetModelEntityCollectionAsync(request);
            return new EntityCollection(client, this, entityType, response);
        }

        /// <summary>
        /// Empty or null indices ask for every entity.
        /// </summary>
        private GetSolverEntitiesRequest CreateRequest(IEnumerable<int> indices)
        {
            var request = new GetSolverEntitiesRequest
            {
                SolverModelId = Id.ToRpc()
            };
            // Null is skipped and an empty sequence adds nothing, so both send a request with no
            // indices.
            if (indices != null)
            {
                // The indices are enumerated once, here, while the request is built and before
                // anything is sent.
                request.Indices.AddRange(indices);
            }

            return request;
        }

        /// <summary>
        /// Every entity getter follows the same steps: a collected client or a non-Success status
        /// gives an empty sequence; otherwise each message is wrapped and the list is materialized.
        /// </summary>
        public async Task<IEnumerable<INode>> GetNodeAsync(IEnumerable<int> indices)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<INode>();
            }

            var response = await client.GetSolverNodesAsync(CreateRequest(indices));
            if (response.Status != ModelOperationStatus.Success)
            {
                return Enumerable.Empty<INode>();
            }

            // Only nodes get the client and model id, which they use later to ask for their
            // support reaction.
            return response.Nodes.Select(node => new Node(client, Id, node)).ToList();
        }

        public async Task<IEnumerable<IElement1D>> GetElement1DAsync(IEnumerable<int> indices)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IElement1D>();
            }

            // The request comes from CreateRequest for every entity type; only the RPC method and
            // the response field differ.
            var response = await client.GetSolverElements1dAsync(CreateRequest(indices));
            if (response.Status != ModelOperationStatus.Success)
            {
                return Enumerable.Empty<IElement1D>();
            }

            return response.Elements.Select(element => new Element1D(element)).ToList();
        }

        public async Task<IEnumerable<IElement2D>> GetElement2DAsync(IEnumerable<int> indices)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IElement2D>();
            }

            var response = await client.GetSolverElements2dAsync(CreateRequest(indices));
            if (response.Status != ModelOperationStatus.Success)
            {
                return Enumerable.Empty<IElement2D>();
            }

            return response.Elements.Select(element => new Element2D(element)).ToList();
        }

        public async Task<IEnumerable<IPanel>> GetPanelAsync(IEnumerable<int> indices)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IPanel>();
            }

            var response = await client.GetSolverPanelsAsync(CreateRequest(indices));
            if (response.Status != ModelOperationStatus.Success)
            {
                return Enumerable.Empty<IPanel>();
            }

            return response.Panels.Select(panel => new Panel(panel)).ToList();
        }

        public async Task<IEnumerable<IDiaphragm>> GetDiaphragmAsync(IEnumerable<int> indices)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IDiaphragm>();
            }

            var response = await client.GetSolverDiaphragmsAsync(CreateRequest(indices));
            if (response.Status != ModelOperationStatus.Success)
            {
                return Enumerable.Empty<IDiaphragm>();
            }

            return response.Diaphragms.Select(diaphragm => new Diaphragm(diaphragm)).ToList();
        }

        public async Task<IEnumerable<IResultLine>> GetResultLineAsync(IEnumerable<int> indices)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IResultLine>();
            }

            var response = await client.GetSolverResultLinesAsync(CreateRequest(indices));
            if (response.Status != ModelOperationStatus.Success)
            {
                return Enumerable.Empty<IResultLine>();
            }

            return response.ResultLines.Select(resultLine => new ResultLine(resultLine)).ToList();
        }

        public async Task<IEnumerable<IWallLine>> GetWallLineAsync(IEnumerable<int> indices)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IWallLine>();
            }

            var response = await client.GetSolverWallLinesAsync(CreateRequest(indices));
            if (response.Status != ModelOperationStatus.Success)
            {
                return Enumerable.Empty<IWallLine>();
            }

            return response.WallLines.Select(wallLine => new WallLine(wallLine)).ToList();
        }

        /// <summary>
        /// No call is made here; the results object checks each result type when it is asked.
        /// </summary>
        public Task<IAnalysisResults> GetResultsAsync()
        {
            // Nothing is awaited, so the value is wrapped with Task.FromResult; null means the
            // client has been collected.
            if (!_client.TryGetTarget(out var client))
            {
                return Task.FromResult<IAnalysisResults>(null);
            }

            return Task.FromResult<IAnalysisResults>(new AnalysisResults(client, Id, AnalysisType));
        }
    }
}
