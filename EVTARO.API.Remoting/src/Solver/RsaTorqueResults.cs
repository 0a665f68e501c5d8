/*
 * Gives access to torque-related response spectrum results of one solver model and analysis type.
 * Listing the loadings with solved RsaTorque results goes through the shared AnalysisResults
 * helper, and fetching one loading's data sends a single gRPC request and wraps the reply in
 * LoadingRsaTorque. The client is held weakly.
 */
using Grpc.Core;

using System.Threading.Tasks;

using EVTARO.Rpc;

namespace EVTARO.API.Remoting.Solver
{
    internal sealed class RsaTorqueResults : IRsaTorqueResults
    {
        private readonly System.WeakReference<EvtaroRpcService.EvtaroRpcServiceClient> _client;
        private readonly System.Guid _solverModelId;
        private readonly AnalysisType _analysisType;

        internal RsaTorqueResults(EvtaroRpcService.EvtaroRpcServiceClient client, System.Guid solverModelId, AnalysisType analysisType, bool amplified)
        {
            _client = new System.WeakReference<EvtaroRpcService.EvtaroRpcServiceClient>(client);
            _solverModelId = solverModelId;
            _analysisType = analysisType;
            // Amplified is only stored and exposed; no request in this class sends it.
            Amplified = amplified;
        }

        public bool Amplified { get; }

        public async Task<System.Collections.Generic.IEnumerable<System.Guid>> GetSolvedLoadingAsync()
        {
            return await AnalysisResults.GetSolvedLoadingAsync(_client, _solverModelId, _analysisType, global::EVTARO.Rpc.Solver.SolverResultType.RsaTorque);
        }

        /// <summary>
        /// Returns null both when the client has been collected and when the server reports a
        /// non-success status. The loading id comes from the argument, not from the instance.
        /// </summary>
        public async Task<ILoadingRsaTorque> GetLoadingRsaAsync(System.Guid id)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }
            var request = new global::EVTARO.Rpc.Solver.GetLoadingRsaTorqueRequest()
            {
                SolverModelId = _solverModelId.ToRpc(),
                LoadingId = id.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc(),
            };

            var response = await client.GetLoadingRsaTorqueAsync(request);

            if (response.Status != global::EVTARO.Rpc.Solver.AnalysisResultsOperationStatus.Success)
            {
                return null;
            }

            return new LoadingRsaTorque(response.LoadingRsaTorque);
        }
    }
}
