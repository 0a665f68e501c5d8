using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using EVTARO.Rpc;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Response-spectrum results of one loading. Its own queries ask for mode -1, the combination
    /// of the modes; each of Modes queries its own mode.
    /// </summary>
    internal sealed class LoadingRsaSeismic : RsaBase, ILoadingRsaSeismic
    {
        /// <summary>
        /// Shared by every query below, so they all ask for the same combined result.
        /// </summary>
        private const int CombinedModes = -1;

        /// <summary>
        /// Holds the response-spectrum results of one loading. The two scale factors are copied
        /// from the reply, and each reply mode becomes an RsaMode that shares this loading's
        /// client, model id, analysis type and loading id. Every result query here takes indices of
        /// nodes, elements or lines and passes them, together with CombinedModes, to the base class
        /// overload that takes a mode.
        /// </summary>
        internal LoadingRsaSeismic(EvtaroRpcService.EvtaroRpcServiceClient client, System.Guid solverModelId, AnalysisType analysisType, System.Guid loadingId, Rpc.Solver.LoadingRsaSeismic loadingRsaSeismic) :
            base(client, solverModelId, analysisType, loadingId)
        {
            // Modes keeps the reply's order, so a position in the list is the mode's position in
            // the reply.
            Modes = loadingRsaSeismic.Modes.Select(mode => (IRsaMode)new RsaMode(client, solverModelId, analysisType, loadingId, mode)).ToList();
            ForcesScaleFactor = loadingRsaSeismic.ForcesScaleFactor;
            DisplacementsScaleFactor = loadingRsaSeismic.DisplacementsScaleFactor;
        }

        public IReadOnlyList<IRsaMode> Modes { get; }

        public double ForcesScaleFactor { get; }

        public double DisplacementsScaleFactor { get; }

        public async Task<IEnumerable<INodalDisplacement>> GetNodalDisplacementAsync(IEnumerable<int> indices)
        {
            // Only the mode argument is added; the indices go through as given, so whatever the
            // base overload does with null or empty indices holds here too.
            return await GetNodalDisplacementAsync(indices, CombinedModes);
        }

        public async Task<IEnumerable<INodalForce>> GetNodalForcesAsync(IEnumerable<int> indices)
        {
            return await GetNodalForcesAsync(indices, CombinedModes);
        }

        public async Task<IEnumerable<IElementEndForces>> GetEndForcesAsync(IEnumerable<int> indices)
        {
            return await GetEndForcesAsync(indices, CombinedModes);
        }

        public async Task<IEnumerable<INodalMeshForces>> GetNodalMeshForcesAsync(IEnumerable<int> indices)
        {
            return await GetNodalMeshForcesAsync(indices, CombinedModes);
        }

        public async Task<IEnumerable<IResultLineForces>> GetResultLineForcesAsync(IEnumerable<int> indices)
        {
            return await GetResultLineForcesAsync(indices, CombinedModes);
        }

        public async Task<IEnumerable<IWallLineForces>> GetWallLineForcesAsync(IEnumerable<int> indices)
        {
            return await GetWallLineForcesAsync(indices, CombinedModes);
        }

        public async Task<IEnumerable<IElementOffsetDisplacements>> GetOffsetDisplacementsAsync(IEnumerable<int> indices)
        {
            return await GetOffsetDisplacementsAsync(indices, CombinedModes);
        }
    }
}
