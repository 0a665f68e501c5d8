/*
 * Base class for per-mode response spectrum result queries. It stores a solver model id, an
 * analysis type and a loading id once, and each protected method builds one gRPC request with
 * result type RsaModal and a caller-given mode, sends it, and maps the reply into API objects.
 * Every method follows the same path: resolve the weakly held client, fill the request, append
 * optional indices, await the call, check the status and convert. A collected client or a
 * non-success status yields an empty sequence instead of an exception.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Grpc.Core;

using EVTARO.Rpc;

using EVTARO.API.Remoting.Geometry;

namespace EVTARO.API.Remoting.Solver
{
    internal class RsaBase
    {
        /// <summary>
        /// Held weakly so these result objects do not keep the client alive; once it has been
        /// collected, every query below returns an empty result.
        /// </summary>
        protected readonly System.WeakReference<EvtaroRpcService.EvtaroRpcServiceClient> _client;
        /// <summary>
        /// These three ids are fixed at construction and sent in every request, so one instance
        /// always targets the same model, analysis and loading.
        /// </summary>
        protected readonly System.Guid _solverModelId;
        protected readonly AnalysisType _analysisType;
        protected readonly System.Guid _loadingId;

        internal RsaBase(EvtaroRpcService.EvtaroRpcServiceClient client, System.Guid solverModelId, AnalysisType analysisType, System.Guid loadingId)
        {
            _client = new System.WeakReference<EvtaroRpcService.EvtaroRpcServiceClient>(client);
            _solverModelId = solverModelId;
            _analysisType = analysisType;
            _loadingId = loadingId;
        }

        /// <summary>
        /// Requests modal displacements of one mode for the given node indices. The result is
        /// materialized with ToList, so it can be enumerated repeatedly without re-running the
        /// mapping.
        /// </summary>
        protected async Task<IEnumerable<INodalDisplacement>> GetNodalDisplacementAsync(IEnumerable<int> indices, int mode)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<INodalDisplacement>();
            }
            
            // LoadingResultType is sent as Undefined, and the result set is named by
            // SolverResultType RsaModal plus Mode; most queries in this class use the same
            // pattern.
            var request = new global::EVTARO.Rpc.Solver.GetNodalDisplacementRequest
            {
                SolverModelId = _solverModelId.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc(),
                LoadingId = _loadingId.ToRpc(),
                LoadingResultType = global::EVTARO.Rpc.Enums.LoadingResultType.Undefined,
                SolverResultType = global::EVTARO.Rpc.Solver.SolverResultType.RsaModal,
                Mode = mode,
            };

            // A null indices argument adds nothing and leaves NodeIndices empty. A non-null
            // sequence is enumerated once here, and its values are sent in order, duplicates
            // included.
            if (indices != null)
            {
                request.NodeIndices.AddRange(indices);
            }

            // Errors thrown by the gRPC call itself are not caught here and propagate to the
            // caller.
            var response = await client.GetNodalDisplacementAsync(request);

            // Any status other than Success is reported as an empty sequence, so callers cannot
            // tell a failed query from one that matched no nodes.
            if (response.Status != global::EVTARO.Rpc.Solver.AnalysisResultsOperationStatus.Success)
            {
                return Enumerable.Empty<INodalDisplacement>();
            }

            return response
                .NodeDisplacements
                .Select(displacement => new NodalDisplacement(displacement))
                .ToList();
        }

        /// <summary>
        /// Same flow as the displacement query, but asks for Absolute nodal forces.
        /// </summary>
        protected async Task<IEnumerable<INodalForce>> GetNodalForcesAsync(IEnumerable<int> indices, int mode)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<INodalForce>();
            }

            var request = new global::EVTARO.Rpc.Solver.GetNodalForceRequest()
            { 
                SolverModelId = _solverModelId.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc(),
                NodalForceType = global::EVTARO.Rpc.Solver.NodalForceType.Absolute,
                LoadingId = _loadingId.ToRpc(),
                LoadingResultType = global::EVTARO.Rpc.Enums.LoadingResultType.Undefined,
                SolverResultType = global::EVTARO.Rpc.Solver.SolverResultType.RsaModal,
                Mode = mode,
            };

            if(indices != null)
            {
                request.NodeIndices.AddRange(indices);
            }

            var response = await client.GetNodalForceAsync(request);

            if (response.Status != global::EVTARO.Rpc.Solver.AnalysisResultsOperationStatus.Success)
            {
                return Enumerable.Empty<INodalForce>();
            }

            return response
                .NodeForces
                .Select(force => new NodalForce(force))
                .ToList();
        }

        /// <summary>
        /// Requests element end forces with PositionAtElement set to Start. Each reply item
        /// supplies both StartForce and EndForce, which are paired into one ElementEndForces.
        /// </summary>
        protected async Task<IEnumerable<IElementEndForces>> GetEndForcesAsync(IEnumerable<int> indices, int mode)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IElementEndForces>();
            }

            var request = new global::EVTARO.Rpc.Solver.GetElementForcesRequest
            {
                SolverModelId = _solverModelId.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc(),
                PositionAtElement = global::EVTARO.Rpc.Solver.PositionAtElement.Start,
                LoadingId = _loadingId.ToRpc(),
                LoadingResultType = global::EVTARO.Rpc.Enums.LoadingResultType.Undefined,
                SolverResultType = global::EVTARO.Rpc.Solver.SolverResultType.RsaModal,
                Mode = mode,
            };

            if (indices != null)
            {
                request.ElementIndices.AddRange(indices);
            }

            var response = await client.GetElementForcesAsync(request);

            if (response.Status != global::EVTARO.Rpc.Solver.AnalysisResultsOperationStatus.Success)
            {
                return Enumerable.Empty<IElementEndForces>();
            }

            // This result is not copied to a list, so the Select runs again, creating new
            // ElementEndForces objects, each time the sequence is enumerated.
            return response
                .ElementForces
                .Select(force => new ElementEndForces(force.StartForce, force.EndForce));
        }

        /// <summary>
        /// Fetches mesh forces per node. This request sets no LoadingResultType, so that field
        /// keeps its message default.
        /// </summary>
        protected async Task<IEnumerable<INodalMeshForces>> GetNodalMeshForcesAsync(IEnumerable<int> indices, int mode)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<INodalMeshForces>();
            }

            var request = new global::EVTARO.Rpc.Solver.GetNodalMeshForcesRequest()
            {
                SolverModelId = _solverModelId.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc(),
                LoadingId = _loadingId.ToRpc(),
                SolverResultType = global::EVTARO.Rpc.Solver.SolverResultType.RsaModal,
                Mode = mode,
            };

            if (indices != null)
            {
                request.NodeIndices.AddRange(indices);
            }

            var response = await client.GetNodalMeshForcesAsync(request);

            if (response.Status != global::EVTARO.Rpc.Solver.AnalysisResultsOperationStatus.Success)
            {
                return Enumerable.Empty<INodalMeshForces>();
            }

            return response
                .MeshNodeForces
                .Select(meshNodeForces => new NodalMeshForces(meshNodeForces))
                .ToList();
        }

        /// <summary>
        /// Fetches forces along result lines, filtering by ResultLineIndices when indices are
        /// given.
        /// </summary>
        protected async Task<IEnumerable<IResultLineForces>> GetResultLineForcesAsync(IEnumerable<int> indices, int mode)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IResultLineForces>();
            }
            var request = new global::EVTARO.Rpc.Solver.GetResultLineForcesRequest()
            {
                SolverModelId = _solverModelId.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc(),
                LoadingId = _loadingId.ToRpc(),
                LoadingResultType = global::EVTARO.Rpc.Enums.LoadingResultType.Undefined,
                SolverResultType = global::EVTARO.Rpc.Solver.SolverResultType.RsaModal,
                Mode = mode,
            };

            if (indices != null)
            {
                request.ResultLineIndices.AddRange(indices);
            }

            var response = await client.GetResultLineForcesAsync(request);

            if (response.Status != global::EVTARO.Rpc.Solver.AnalysisResultsOperationStatus.Success)
            {
                return Enumerable.Empty<IResultLineForces>();
            }

            return response
                .ResultLineForces
                .Select(resultLineForces => new ResultLineForces(resultLineForces))
                .ToList();
        }

        /// <summary>
        /// The reply is a flat list of station forces, each tagged with a WallLineIndex, and this
        /// method regroups them into one WallLineForces per wall line.
        /// </summary>
        protected async Task<IEnumerable<IWallLineForces>> GetWallLineForcesAsync(IEnumerable<int> indices, int mode)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IWallLineForces>();
            }
            var request = new global::EVTARO.Rpc.Solver.GetWallLineForcesRequest()
            {
                SolverModelId = _solverModelId.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc(),
                LoadingId = _loadingId.ToRpc(),
                LoadingResultType = global::EVTARO.Rpc.Enums.LoadingResultType.Undefined,
                SolverResultType = global::EVTARO.Rpc.Solver.SolverResultType.RsaModal,
                Mode = mode,
            };

            if (indices != null)
            {
                request.WallLineIndices.AddRange(indices);
            }

            var response = await client.GetWallLineForcesAsync(request);

            if (response.Status != global::EVTARO.Rpc.Solver.AnalysisResultsOperationStatus.Success)
            {
                return Enumerable.Empty<IWallLineForces>();
            }

            var wallLineIndices = response.WallLineStationForces.Select(item => item.WallLineIndex).Distinct().ToList();

            var wallLineForces = new List<WallLineForces>();
            foreach (var wallLineIndex in wallLineIndices)
            {
                // Each group is found by scanning the whole station list again, so the cost grows
                // with the number of stations times the number of distinct wall lines. The Where
                // is handed to WallLineForces as a deferred query.
                wallLineForces.Add(new WallLineForces(wallLineIndex, response.WallLineStationForces.Where(item => item.WallLineIndex == wallLineIndex)));
            }

            return wallLineForces;
        }

        /// <summary>
        /// Requests element displacements and pairs each item's StartDisplacement and
        /// EndDisplacement into one ElementOffsetDisplacements.
        /// </summary>
        protected async Task<IEnumerable<IElementOffsetDisplacements>> GetOffsetDisplacementsAsync(IEnumerable<int> indices, int mode)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IElementOffsetDisplacements>();
            }
            var request = new global::EVTARO.Rpc.Solver.GetElementDisplacementsRequest()
            {
                SolverModelId = _solverModelId.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc(),
                LoadingId = _loadingId.ToRpc(),
                LoadingResultType = global::EVTARO.Rpc.Enums.LoadingResultType.Undefined,
                SolverResultType = global::EVTARO.Rpc.Solver.SolverResultType.RsaModal,
                Mode = mode,
            };

            if (indices != null)
            {
                request.ElementIndices.AddRange(indices);
            }

            var response = await client.GetElementDisplacementsAsync(request);

            if (response.Status != global::EVTARO.Rpc.Solver.AnalysisResultsOperationStatus.Success)
            {
                return Enumerable.Empty<IElementOffsetDisplacements>();
            }

            return response
                .ElementDisplacements
                .Select(displacement => new ElementOffsetDisplacements(displacement.StartDisplacement, displacement.EndDisplacement))
                .ToList();
        }
    }
}
