/*
 * Converts one loading's vibration reply into read-only API objects: the modes as a list in reply
 * order, the per-node results keyed by the message's integer key, and the summed active and total
 * masses each wrapped in a VibrationMass. All values are taken at construction and nothing is
 * fetched later.
 */
using System.Collections.Generic;
using System.Linq;

namespace EVTARO.API.Remoting.Solver
{
    internal sealed class LoadingVibration : ILoadingVibration
    {
        internal LoadingVibration(Rpc.Solver.LoadingVibration loadingVibration)
        {
            Modes = loadingVibration.Modes.Select(mode => (IVibrationMode)new VibrationMode(mode)).ToList();
            NodeVibrations = loadingVibration.NodeVibrations.ToDictionary(item => item.Key, item => (INodeVibration)new NodeVibration(item.Value));
            SummedActiveMass = new VibrationMass(loadingVibration.SummedActiveMass);
            SummedTotalMass = new VibrationMass(loadingVibration.SummedTotalMass);
        }

        public IReadOnlyCollection<IVibrationMode> Modes { get; }

        public IReadOnlyDictionary<int, INodeVibration> NodeVibrations { get; }

        public IVibrationMass SummedActiveMass { get; }

        public IVibrationMass SummedTotalMass { get; }
    }
}
