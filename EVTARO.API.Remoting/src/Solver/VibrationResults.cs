/*
 * Gives access to vibration results of one solver model and analysis type. The solved-loading list
 * comes from the shared AnalysisResults helper with VibrationModal as the result type, and a
 * single loading's data is fetched by one gRPC request and wrapped in LoadingVibration.
 */
using Grpc.Core;

using System.Threading.Tasks;

using EVTARO.Rpc;

namespace EVTARO.API.Remoting.Solver
{
    internal sealed class VibrationResults : IVibrationResults
    {
        /// <summary>
        /// Held by weak reference, so this object does not keep the client alive; once the client
        /// is collected, GetLoadingVibrationAsync returns null.
        /// </summary>
        private readonly System.WeakReference<EvtaroRpcService.EvtaroRpcServiceClient> _client;
        private readonly System.Guid _solverModelId;
        private readonly AnalysisType _analysisType;

        internal VibrationResults(EvtaroRpcService.EvtaroRpcServiceClient client, System.Guid solverModelId, AnalysisType analysisType)
        {
            _client = new System.WeakReference<EvtaroRpcService.EvtaroRpcServiceClient>(client);
            _solverModelId = solverModelId;
            _analysisType = analysisType;
        }

        public async Task<System.Collections.Generic.IEnumerable<System.Guid>> GetSolvedLoadingAsync()
        {
            return await AnalysisResults.GetSolvedLoadingAsync(_client, _solverModelId, _analysisType, global::EVTARO.Rpc.Solver.SolverResultType.VibrationModal);
        }

        public async Task<ILoadingVibration> GetLoadingVibrationAsync(System.Guid id)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }
            var request = new global::EVTARO.Rpc.Solver.GetLoadingVibrationRequest()
            {
                SolverModelId = _solverModelId.ToRpc(),
                LoadingId = id.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc(),
            };

            var response = await client.GetLoadingVibrationAsync(request);

            // Any non-success status also gives null, so a null result does not tell the caller
            // which case occurred.
            if (response.Status != global::EVTARO.Rpc.Solver.AnalysisResultsOperationStatus.Success)
            {
                return null;
            }

            return new LoadingVibration(response.LoadingVibration);
        }
    }
}
