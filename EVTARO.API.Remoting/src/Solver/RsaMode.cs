/*
 * Represents one mode of a response spectrum result. The constructor copies the mode's base shear,
 * vibration mode number, frequency and participation mass from the RPC message, and the public
 * query methods forward to the RsaBase helpers with the stored mode number. The client, model,
 * analysis and loading ids go to the base class, so every query inherits its weak-client and
 * empty-on-failure behaviour.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Grpc.Core;

using EVTARO.Rpc;

using EVTARO.API.Remoting.Geometry;

namespace EVTARO.API.Remoting.Solver
{
    internal sealed class RsaMode : RsaBase, IRsaMode
    {
        /// <summary>
        /// Taken from rsaMode.Mode, not from VibrationMode; this value is what every query sends as
        /// the request's Mode.
        /// </summary>
        private readonly int _mode;
        internal RsaMode(EvtaroRpcService.EvtaroRpcServiceClient client, System.Guid solverModelId, AnalysisType analysisType, System.Guid loadingId, global::EVTARO.Rpc.Solver.RsaMode rsaMode) : 
            base(client, solverModelId, analysisType, loadingId)
        {
            _mode = rsaMode.Mode;
            BaseShear = rsaMode.BaseShear;
            VibrationMode = rsaMode.VibrationMode;
            Frequency = rsaMode.Frequency;
            ParticipationMass = new VibrationMass(rsaMode.ParticipationMass);
        }

        public double BaseShear { get; }

        public int VibrationMode { get; }

        public double Frequency { get; }

        public IVibrationMass ParticipationMass { get; }

        /// <summary>
        /// Each public overload hides the mode argument, so callers can query only the mode this
        /// instance was built for.
        /// </summary>
        public async Task<IEnumerable<INodalDisplacement>> GetNodalDisplacementAsync(IEnumerable<int> indices)
        {
            return await GetNodalDisplacementAsync(indices, _mode);
        }

        public async Task<IEnumerable<INodalForce>> GetNodalForcesAsync(IEnumerable<int> indices)
        {
            return await GetNodalForcesAsync(indices, _mode);
        }

        public async Task<IEnumerable<IElementEndForces>> GetEndForcesAsync(IEnumerable<int> indices)
        {
            return await GetEndForcesAsync(indices, _mode);
        }

        public async Task<IEnumerable<INodalMeshForces>> GetNodalMeshForcesAsync(IEnumerable<int> indices)
        {
            return await GetNodalMeshForcesAsync(indices, _mode);
        }

        public async Task<IEnumerable<IResultLineForces>> GetResultLineForcesAsync(IEnumerable<int> indices)
        {
            return await GetResultLineForcesAsync(indices, _mode);
        }

        public async Task<IEnumerable<IWallLineForces>> GetWallLineForcesAsync(IEnumerable<int> indices)
        {
            return await GetWallLineForcesAsync(indices, _mode);
        }

        public async Task<IEnumerable<IElementOffsetDisplacements>> GetOffsetDisplacementsAsync(IEnumerable<int> indices)
        {
            return await GetOffsetDisplacementsAsync(indices, _mode);
        }
    }
}
