/*
 * Converts the displacement messages of one node's buckling result into a read-only list of
 * Loading.Displacement, in message order.
 */
using System.Collections.Generic;
using System.Linq;

namespace EVTARO.API.Remoting.Solver
{
    internal sealed class NodeBuckling : INodeBuckling
    {
        internal NodeBuckling(Rpc.Solver.NodeBuckling nodeBuckling)
        {
            Displacements = nodeBuckling.Displacements.Select(displacement => (Loading.IDisplacement)new Loading.Displacement(displacement)).ToList();
        }

        public IReadOnlyList<Loading.IDisplacement> Displacements { get; }
    }
}
