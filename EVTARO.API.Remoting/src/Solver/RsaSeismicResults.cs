using System.Collections.Generic;
using System.Threading.Tasks;

using EVTARO.Rpc;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Entry point for response-spectrum seismic results of one model and analysis; the client is
    /// held weakly like the other result objects.
    /// </summary>
    internal sealed class RsaSeismicResults : IRsaSeismicResults
    {
        private readonly System.WeakReference<EvtaroRpcService.EvtaroRpcServiceClient> _client;
        private readonly System.Guid _solverModelId;
        private readonly AnalysisType _analysisType;

        internal RsaSeismicResults(EvtaroRpcService.EvtaroRpcServiceClient client, System.Guid solverModelId, AnalysisType analysisType, Rpc.Enums.ModalCombinationMethod modalCombinationMethod)
        {
            _client = new System.WeakReference<EvtaroRpcService.EvtaroRpcServiceClient>(client);
            _solverModelId = solverModelId;
            _analysisType = analysisType;
            CombinationMethod = modalCombinationMethod.ToApi();
        }

        public ModalCombinationMethod CombinationMethod { get; }

        /// <summary>
        /// Lists loadings that have RsaModal results, the result type the mode queries ask for.
        /// </summary>
        public async Task<IEnumerable<System.Guid>> GetSolvedLoadingAsync()
        {
            return await AnalysisResults.GetSolvedLoadingAsync(_client, _solverModelId, _analysisType, Rpc.Solver.SolverResultType.RsaModal);
        }

        /// <summary>
        /// Returns null when the client has been collected or on any non-Success status.
        /// </summary>
        public async Task<ILoadingRsaSeismic> GetLoadingRsaAsync(System.Guid id)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }
            var request = new Rpc.Solver.GetLoadingRsaSeismicRequest()
            {
                SolverModelId = _solverModelId.ToRpc(),
                LoadingId = id.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc(),
            };

            var response = await client.GetLoadingRsaSeismicAsync(request);

            if (response.Status != Rpc.Solver.AnalysisResultsOperationStatus.Success)
            {
                return null;
            }

            return new LoadingRsaSeismic(client, _solverModelId, _analysisType, id, response.LoadingRsaSeismic);
        }
    }
}
