/*
 * Gives access to the result sets of one solver model and analysis type, each gated by a check
 * that the server holds results of a given solver result type. Each accessor resolves the weakly
 * held client and asks GetAnalysisResults about its type. Only on Success does it build the
 * matching results object and pass the live client on. Seismic vibration, RSA torque and RSA
 * seismic make a second request whose reply supplies data for that object. A collected client or
 * any non-success status returns null, and the static GetSolvedLoadingAsync is reused by
 * Analysis3DResults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EVTARO.Rpc;
using EVTARO.Rpc.Solver;

namespace EVTARO.API.Remoting.Solver
{
    internal sealed class AnalysisResults : IAnalysisResults
    {
        /// <summary>
        /// Weak so this object does not keep the client alive; the result objects it creates
        /// receive the strong client, and Analysis3DResults, for one, wraps it in its own weak
        /// reference.
        /// </summary>
        private readonly WeakReference<Rpc.EvtaroRpcService.EvtaroRpcServiceClient> _client;
        private readonly Guid _solverModelId;
        private readonly AnalysisType _analysisType;

        internal AnalysisResults(Rpc.EvtaroRpcService.EvtaroRpcServiceClient client, Guid solverModelId, AnalysisType analysisType)
        {
            _client = new WeakReference<Rpc.EvtaroRpcService.EvtaroRpcServiceClient>(client);
            _solverModelId = solverModelId;
            _analysisType = analysisType;
        }

        /// <summary>
        /// Static so other result classes can reuse it with their own weak reference and solver
        /// result type. The ids come back as a deferred Select converted with ToApi on each
        /// enumeration, and a collected client or failed status gives an empty sequence.
        /// </summary>
        internal static async Task<IEnumerable<Guid>> GetSolvedLoadingAsync(WeakReference<Rpc.EvtaroRpcService.EvtaroRpcServiceClient> rpcClient, Guid solverModelId, AnalysisType analysisType, SolverResultType solverResultType)
        {
            if (!rpcClient.TryGetTarget(out var client))
            {
                return Enumerable.Empty<Guid>();
            }

            var request = new GetSolvedLoadingRequest
            {
                SolverModelId = solverModelId.ToRpc(),
                RequestedAnalysis = analysisType.ToRpc(),
                SolverResultType = solverResultType
            };

            var response = await client.GetSolvedLoadingAsync(request);
            if (response.Status != AnalysisResultsOperationStatus.Success)
            {
                return Enumerable.Empty<Guid>();
            }

            return response.SolvedLoadingIds.Select(id => id.ToApi());
        }

        /// <summary>
        /// Takes an already resolved client, so callers must check the weak reference first; it
        /// returns the raw response and leaves the status check to them.
        /// </summary>
        private async Task<GetAnalysisResultsResponse> GetAnalysisResults(Rpc.EvtaroRpcService.EvtaroRpcServiceClient client, SolverResultType solverResultType)
        {
            var request = new GetAnalysisResultsRequest
            {
                SolverModelId = _solverModelId.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc(),
                SolverResultType = solverResultType
            };

            return await client.GetAnalysisResultsAsync(request);
        }

        /// <summary>
        /// The statics check only gates construction; the returned Analysis3DResults sends its own
        /// requests later and does not reuse this response.
        /// </summary>
        public async Task<IAnalysis3DResults> GetAnalysis3DAsync()
        {
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }

            var response = await GetAnalysisResults(client, SolverResultType.Statics);
            return response.Status != AnalysisResultsOperationStatus.Success ? null : new Analysis3DResults(client, _solverModelId, _analysisType);
        }

        /// <summary>
        /// Same pattern as GetAnalysis3DAsync, gated on the Dynamics result type.
        /// </summary>
        public async Task<IVibrationResults> GetVibrationAsync()
        {
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }

            var response = await GetAnalysisResults(client, SolverResultType.Dynamics);
            return response.Status != AnalysisResultsOperationStatus.Success ? null : new VibrationResults(client, _solverModelId, _analysisType);
        }

        public async Task<ISeismicVibrationResults> GetSeismicVibrationAsync()
        {
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }

            // The seismic vibration request is sent only if the Objective result type check
            // succeeds.
            var analysisResultsResponse = await GetAnalysisResults(client, SolverResultType.Objective);
            if (analysisResultsResponse.Status != AnalysisResultsOperationStatus.Success)
            {
                return null;
            }

            var request = new GetSeismicVibrationRequest
            {
                SolverModelId = _solverModelId.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc()
            };
            var response = await client.GetSeismicVibrationAsync(request);
            // Unlike the other accessors here, this result object is built from the reply's data
            // rather than from the client and ids.
            return response.Status != AnalysisResultsOperationStatus.Success ? null : new SeismicVibrationResults(response.SeismicVibration);
        }

        public async Task<IBucklingResults> GetBucklingAsync()
        {
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }

            // Stability is the result type that gates BucklingResults.
            var response = await GetAnalysisResults(client, SolverResultType.Stability);
            return response.Status != AnalysisResultsOperationStatus.Success ? null : new BucklingResults(client, _solverModelId, _analysisType);
        }

        public async Task<IRsaTorqueResults> GetRsaTorqueAsync()
        {
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }

            var analysisResultsResponse = await GetAnalysisResults(client, SolverResultType.RsaTorsion);
            if (analysisResultsResponse.Status != AnalysisResultsOperationStatus.Success)
            {
                return null;
            }

            var request = new GetRsaTorqueRequest
            {
                SolverModelId = _solverModelId.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc()
            };
            var response = await client.GetRsaTorqueAsync(request);
            // The Amplified value from the second reply is handed to RsaTorqueResults together
            // with the client and ids.
            return response.Status != AnalysisResultsOperationStatus.Success ? null : new RsaTorqueResults(client, _solverModelId, _analysisType, response.Amplified);
        }

        public async Task<IRsaSeismicResults> GetRsaSeismicAsync()
        {
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }

            // Gated on the RsaSeismic result type; the follow-up reply provides the modal
            // combination method passed to RsaSeismicResults.
            var analysisResultsResponse = await GetAnalysisResults(client, SolverResultType.RsaSeismic);
            if (analysisResultsResponse.Status != AnalysisResultsOperationStatus.Success)
            {
                return null;
            }

            var request = new GetRsaSeismicRequest
            {
                SolverModelId = _solverModelId.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc()
            };
            var response = await client.GetRsaSeismicAsync(request);
            return response.Status != AnalysisResultsOperationStatus.Success ? null : new RsaSeismicResults(client, _solverModelId, _analysisType, response.ModalCombinationMethod);
        }
    }
}
