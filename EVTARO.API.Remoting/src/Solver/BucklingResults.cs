/*
 * Fetches buckling results for one solver model and analysis type over gRPC. The constructor keeps
 * the client only as a weak reference, so each call first has to recover it. GetSolvedLoadingAsync
 * passes that reference to AnalysisResults.GetSolvedLoadingAsync, tagged with
 * SolverResultType.Buckling. GetLoadingBucklingAsync builds a request, awaits the RPC and wraps
 * the returned payload in LoadingBuckling.
 */
using System;
using System.Threading.Tasks;
using Grpc.Core;
using EVTARO.Rpc;
using EVTARO.Rpc.Solver;
using System.Collections.Generic;

namespace EVTARO.API.Remoting.Solver
{
    internal sealed class BucklingResults : IBucklingResults
    {
        private readonly global::System.WeakReference<EVTARO.Rpc.EvtaroRpcService.EvtaroRpcServiceClient> _client;
        private readonly System.Guid _solverModelId;
        private readonly AnalysisType _analysisType;      

        internal BucklingResults(EVTARO.Rpc.EvtaroRpcService.EvtaroRpcServiceClient client, Guid solverModelId, AnalysisType analysisType)
        {
            _client = new global::System.WeakReference<EVTARO.Rpc.EvtaroRpcService.EvtaroRpcServiceClient>(client);
            _solverModelId = solverModelId;
            _analysisType = analysisType;
        }

        public async Task<IEnumerable<Guid>> GetSolvedLoadingAsync()
        {
            return await AnalysisResults.GetSolvedLoadingAsync(_client, _solverModelId, _analysisType, SolverResultType.Buckling);
        }

        public async Task<ILoadingBuckling> GetLoadingBucklingAsync(Guid id)
        {
            EVTARO.Rpc.EvtaroRpcService.EvtaroRpcServiceClient client;
            // If the client has already been garbage-collected, no request is sent and the caller
            // gets null rather than an exception.
            if (!_client.TryGetTarget(out client))
                return null;

            // The call to ToRpc on the analysis type throws InvalidEnumArgumentException for a
            // value that has no case there, before any RPC is made.
            GetLoadingBucklingRequest request = new GetLoadingBucklingRequest
            {
                SolverModelId = Helpers.ToRpc(_solverModelId),
                LoadingId = Helpers.ToRpc(id),
                RequestedAnalysis = _analysisType.ToRpc()
            };

            GetLoadingBucklingResponse response = await client.GetLoadingBucklingAsync(request);

            // Any status other than Success also yields null, so callers cannot tell a failed
            // lookup apart from a collected client.
            if (response.Status != Rpc.Solver.AnalysisResultsOperationStatus.Success)
                return null;

            return new LoadingBuckling(response.LoadingBuckling);
        }
    }
}
