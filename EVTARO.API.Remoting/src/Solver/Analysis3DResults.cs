/*
 * Fetches static analysis results for one solver model and analysis type over RPC and wraps each
 * returned item in an API-side result object. Each query resolves the weakly held client and fills
 * a request with the model id and analysis type. For most queries it also sets the loading id,
 * loading result type, the statics solver result type and Mode -1, copies any caller indices in,
 * awaits the call and maps the response. A collected client or a non-success status gives an empty
 * sequence, or null for single-object queries, rather than an exception. Nodal and element force
 * queries go through shared private helpers that differ only in the force type or element position
 * they send.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EVTARO.API.Remoting.Loading;
using EVTARO.Rpc;
using EVTARO.Rpc.Solver;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Holds only identifiers and a weak client reference, so it does no work until a query runs;
    /// AnalysisResults creates it only after the server reports static results for the model.
    /// </summary>
    internal class Analysis3DResults : IAnalysis3DResults
    {
        /// <summary>
        /// Weak so that this object does not keep the RPC client alive; once the client is
        /// collected, every query returns its empty or null result.
        /// </summary>
        private readonly WeakReference<Rpc.EvtaroRpcService.EvtaroRpcServiceClient> _client;
        private readonly Guid _solverModelId;
        private readonly AnalysisType _analysisType;

        /// <summary>
        /// Wraps the client in its own weak reference; the model id and analysis type are fixed
        /// here and stamped on every request this instance sends.
        /// </summary>
        internal Analysis3DResults(Rpc.EvtaroRpcService.EvtaroRpcServiceClient client, Guid solverModelId, AnalysisType analysisType)
        {
            _client = new WeakReference<Rpc.EvtaroRpcService.EvtaroRpcServiceClient>(client);
            _solverModelId = solverModelId;
            _analysisType = analysisType;
        }

        /// <summary>
        /// Reaction, slab and wall force queries share one request shape and differ only in the
        /// NodalForceType passed to GetNodalForceAsync.
        /// </summary>
        public async Task<IEnumerable<INodalForce>> GetNodalReactionAsync(Guid id, Loading.LoadingResultType lrt, IEnumerable<int> indices)
        {
            return await GetNodalForceAsync(id, lrt, NodalForceType.Reaction, indices);
        }

        public async Task<IEnumerable<INodalForce>> GetNodalSlabForceAsync(Guid id, Loading.LoadingResultType lrt, IEnumerable<int> indices)
        {
            return await GetNodalForceAsync(id, lrt, NodalForceType.SlabForce, indices);
        }

        public async Task<IEnumerable<INodalForce>> GetNodalWallForceAsync(Guid id, Loading.LoadingResultType lrt, IEnumerable<int> indices)
        {
            return await GetNodalForceAsync(id, lrt, NodalForceType.WallForce, indices);
        }

        /// <summary>
        /// Asks for PositionAtElement.AtBeginningOfElement, while GetOffsetForcesAsync asks for
        /// AfterPackageDoneOffset; both yield a start and end force pair per element.
        /// </summary>
        public async Task<IEnumerable<IElementEndForces>> GetEndForcesAsync(Guid id, Loading.LoadingResultType lrt, IEnumerable<int> indices)
        {
            return await GetElementEndForcesAsync(id, lrt, PositionAtElement.AtBeginningOfElement, indices);
        }

        public async Task<IEnumerable<IElementEndForces>> GetOffsetForcesAsync(Guid id, Loading.LoadingResultType lrt, IEnumerable<int> indices)
        {
            return await GetElementEndForcesAsync(id, lrt, PositionAtElement.AfterPackageDoneOffset, indices);
        }

        /// <summary>
        /// Returns start and end displacements per element, copied into a list so the response is
        /// mapped once.
        /// </summary>
        public async Task<IEnumerable<IElementOffsetDisplacements>> GetOffsetDisplacementsAsync(Guid id, Loading.LoadingResultType lrt, IEnumerable<int> indices)
        {
            // A collected client ends the call here with an empty sequence and no request is sent.
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IElementOffsetDisplacements>();
            }

            // Mode is sent as -1 and the solver result type as statics, as in the other
            // loading-based queries of this class.
            var request = new GetElementDisplacementsRequest
            {
                SolverModelId = _solverModelId.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc(),
                LoadingId = id.ToRpc(),
                LoadingResultType = lrt.ToRpc(),
                SolverResultType = SolverResultType.Statics,
                Mode = -1
            };

            // A null indices argument leaves ElementIndices empty in the request rather than
            // throwing; duplicate indices are passed through unchanged.
            if (indices != null)
            {
                request.ElementIndices.AddRange(indices);
            }

            var response = await client.GetElementDisplacementsAsync(request);
            // Any status other than Success collapses to an empty result, so callers cannot tell a
            // failed call from a reply with no items.
            if (response.Status != AnalysisResultsOperationStatus.Success)
            {
                return Enumerable.Empty<IElementOffsetDisplacements>();
            }

            return response.ElementDisplacements.Select(displacement => new ElementOffsetDisplacements(displacement.StartDisplacement, displacement.EndDisplacement)).ToList();
        }

        /// <summary>
        /// Shared by GetEndForcesAsync and GetOffsetForcesAsync; positionAtElement is the only
        /// request field that differs between them.
        /// </summary>
        private async Task<IEnumerable<IElementEndForces>> GetElementEndForcesAsync(Guid id, Loading.LoadingResultType lrt, PositionAtElement positionAtElement, IEnumerable<int> indices)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IElementEndForces>();
            }

            var request = new GetElementForcesRequest
            {
                SolverModelId = _solverModelId.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc(),
                PositionAtElement = positionAtElement,
                LoadingId = id.ToRpc(),
                LoadingResultType = lrt.ToRpc(),
                SolverResultType = SolverResultType.Statics,
                Mode = -1
            };

            if (indices != null)
            {
                request.ElementIndices.AddRange(indices);
            }

            var response = await client.GetElementForcesAsync(request);
            if (response.Status != AnalysisResultsOperationStatus.Success)
            {
                return Enumerable.Empty<IElementEndForces>();
            }

            // Unlike the other queries this returns a deferred Select, so ElementEndForces
            // wrappers are created anew each time the result is enumerated.
            return response.ElementForces.Select(force => new ElementEndForces(force.StartForce, force.EndForce));
        }

        /// <summary>
        /// Indices here are node indices, copied into NodeIndices; each returned displacement is
        /// wrapped whole in a NodalDisplacement and collected into a list.
        /// </summary>
        public async Task<IEnumerable<INodalDisplacement>> GetNodalDisplacementAsync(Guid id, Loading.LoadingResultType lrt, IEnumerable<int> indices)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<INodalDisplacement>();
            }

            var request = new GetNodalDisplacementRequest
            {
                SolverModelId = _solverModelId.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc(),
                LoadingId = id.ToRpc(),
                LoadingResultType = lrt.ToRpc(),
                SolverResultType = SolverResultType.Statics,
                Mode = -1
            };

            if (indices != null)
            {
                request.NodeIndices.AddRange(indices);
            }

            var response = await client.GetNodalDisplacementAsync(request);
            if (response.Status != AnalysisResultsOperationStatus.Success)
            {
                return Enumerable.Empty<INodalDisplacement>();
            }

            return response.NodeDisplacements.Select(displacement => new NodalDisplacement(displacement)).ToList();
        }

        /// <summary>
        /// NodalForceType tells the server whether reactions, slab forces or wall forces are
        /// wanted; each item in the reply's NodeForces becomes one NodalForce.
        /// </summary>
        private async Task<IEnumerable<INodalForce>> GetNodalForceAsync(Guid id, Loading.LoadingResultType lrt, NodalForceType nodalForceType, IEnumerable<int> indices)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<INodalForce>();
            }

            var request = new GetNodalForceRequest
            {
                SolverModelId = _solverModelId.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc(),
                NodalForceType = nodalForceType,
                LoadingId = id.ToRpc(),
                LoadingResultType = lrt.ToRpc(),
                SolverResultType = SolverResultType.Statics,
                Mode = -1
            };

            if (indices != null)
            {
                request.NodeIndices.AddRange(indices);
            }

            var response = await client.GetNodalForceAsync(request);
            if (response.Status != AnalysisResultsOperationStatus.Success)
            {
                return Enumerable.Empty<INodalForce>();
            }

            return response.NodeForces.Select(force => new NodalForce(force)).ToList();
        }

        /// <summary>
        /// Unlike the other loading queries this request carries no loading result type, so the
        /// caller supplies only the loading id and node indices.
        /// </summary>
        public async Task<IEnumerable<INodalMeshForces>> GetNodalMeshForcesAsync(Guid id, IEnumerable<int> indices)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<INodalMeshForces>();
            }

            var request = new GetNodalMeshForcesRequest
            {
                SolverModelId = _solverModelId.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc(),
                LoadingId = id.ToRpc(),
                SolverResultType = SolverResultType.Statics,
                Mode = -1
            };

            if (indices != null)
            {
                request.NodeIndices.AddRange(indices);
            }

            var response = await client.GetNodalMeshForcesAsync(request);
            if (response.Status != AnalysisResultsOperationStatus.Success)
            {
                return Enumerable.Empty<INodalMeshForces>();
            }

            return response.MeshNodeForces.Select(meshNodeForces => new NodalMeshForces(meshNodeForces)).ToList();
        }

        /// <summary>
        /// Same request shape as the nodal queries, with caller indices going into
        /// ResultLineIndices instead of node indices.
        /// </summary>
        public async Task<IEnumerable<IResultLineForces>> GetResultLineForcesAsync(Guid id, Loading.LoadingResultType lrt, IEnumerable<int> indices)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IResultLineForces>();
            }

            var request = new GetResultLineForcesRequest
            {
                SolverModelId = _solverModelId.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc(),
                LoadingId = id.ToRpc(),
                LoadingResultType = lrt.ToRpc(),
                SolverResultType = SolverResultType.Statics,
                Mode = -1
            };

            if (indices != null)
            {
                request.ResultLineIndices.AddRange(indices);
            }

            var response = await client.GetResultLineForcesAsync(request);
            if (response.Status != AnalysisResultsOperationStatus.Success)
            {
                return Enumerable.Empty<IResultLineForces>();
            }

            return response.ResultLineForces.Select(resultLineForces => new ResultLineForces(resultLineForces)).ToList();
        }

        /// <summary>
        /// The server returns a flat list of station forces, each tagged with a wall line index;
        /// this method regroups them into one WallLineForces per wall line.
        /// </summary>
        public async Task<IEnumerable<IWallLineForces>> GetWallLineForcesAsync(Guid id, Loading.LoadingResultType lrt, IEnumerable<int> indices)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IWallLineForces>();
            }

            var request = new GetWallLineForcesRequest
            {
                SolverModelId = _solverModelId.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc(),
                LoadingId = id.ToRpc(),
                LoadingResultType = lrt.ToRpc(),
                SolverResultType = SolverResultType.Statics,
                Mode = -1
            };

            if (indices != null)
            {
                request.WallLineIndices.AddRange(indices);
            }

            var response = await client.GetWallLineForcesAsync(request);
            if (response.Status != AnalysisResultsOperationStatus.Success)
            {
                return Enumerable.Empty<IWallLineForces>();
            }

            var wallLinesIndices = response.WallLineStationForces.Select(item => item.WallLineIndex).Distinct().ToList();
            List<WallLineForces> wallLineForces = new List<WallLineForces>();
            foreach (var wallLineIndex in wallLinesIndices)
            {
                // Each Where scans the whole station list, so work grows with the number of wall
                // lines times stations; the filter is passed as a deferred Where query.
                wallLineForces.Add(new WallLineForces(wallLineIndex, response.WallLineStationForces.Where(item => item.WallLineIndex == wallLineIndex)));
            }

            return wallLineForces;
        }

        /// <summary>
        /// One request returns both the minimum and maximum mesh forces for a loading, and minimum
        /// picks which one is wrapped, so the max and min methods each send their own request. No
        /// indices, loading result type, solver result type or Mode are sent.
        /// </summary>
        private async Task<IMeshForces> GetExtremeMeshForcesAsync(Guid id, bool minimum)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }

            var request = new GetExtremeMeshForcesRequest
            {
                SolverModelId = _solverModelId.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc(),
                LoadingId = id.ToRpc()
            };

            var response = await client.GetExtremeMeshForcesAsync(request);
            if (response.Status != AnalysisResultsOperationStatus.Success)
            {
                return null;
            }

            return new MeshForces(minimum ? response.MinMeshForce : response.MaxMeshForce);
        }

        /// <summary>
        /// Delegates to the static AnalysisResults helper with the statics solver result type,
        /// reusing this instance's weak client reference.
        /// </summary>
        public async Task<IEnumerable<Guid>> GetSolvedLoadingAsync()
        {
            return await AnalysisResults.GetSolvedLoadingAsync(_client, _solverModelId, _analysisType, SolverResultType.Statics);
        }

        /// <summary>
        /// Passes false to select the maximum; GetMinMeshForcesAsync passes true for the minimum.
        /// </summary>
        public async Task<IMeshForces> GetMaxMeshForcesAsync(Guid id)
        {
            return await GetExtremeMeshForcesAsync(id, false);
        }

        public async Task<IMeshForces> GetMinMeshForcesAsync(Guid id)
        {
            return await GetExtremeMeshForcesAsync(id, true);
        }

        /// <summary>
        /// Looks up one entity by type and index rather than by loading; a failed status or
        /// collected client gives null.
        /// </summary>
        public async Task<IDriftCheck> GetDriftCheckAsync(EntityType entityType, int entityIndex)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }

            var request = new GetDriftCheckRequest
            {
                SolverModelId = _solverModelId.ToRpc(),
                RequestedAnalysis = _analysisType.ToRpc(),
                EntityType = entityType.ToRpc(),
                EntityIndex = entityIndex
            };
            var response = await client.GetDriftCheckAsync(request);
            if (response.Status != AnalysisResultsOperationStatus.Success)
            {
                return null;
            }

            return new DriftCheck(response.DriftCheck);
        }
    }
}
