/*
 * Converts one node's vibration result. Each displacement message becomes a Loading.Displacement
 * in a list kept in message order, and the active and total masses are each wrapped in a
 * VibrationMass.
 */
using System.Collections.Generic;
using System.Linq;

namespace EVTARO.API.Remoting.Solver
{
    internal sealed class NodeVibration : INodeVibration
    {
        internal NodeVibration(Rpc.Solver.NodeVibration nodeVibration)
        {
            Displacements = nodeVibration.Displacements.Select(displacement => (Loading.IDisplacement)new Loading.Displacement(displacement)).ToList();
            ActiveMass = new VibrationMass(nodeVibration.ActiveMass);
            TotalMass = new VibrationMass(nodeVibration.TotalMass);
        }

        public IReadOnlyList<Loading.IDisplacement> Displacements { get; }

        public IVibrationMass ActiveMass { get; }

        public IVibrationMass TotalMass { get; }
    }
}
