using System.Collections.Generic;
using System.Linq;

namespace EVTARO.API.Remoting.Solver
{
    internal sealed class NodalMeshForces : INodalMeshForces
    {
        private readonly Dictionary<int, IMeshForces> _panelForces;

        internal NodalMeshForces(Rpc.Solver.MeshNodeForces meshNodeForces)
        {
            NodeIndex = meshNodeForces.NodeIndex;
            _panelForces = meshNodeForces.PanelForces.ToDictionary(item => item.Key, item => (IMeshForces)new MeshForces(item.Value));
        }

        public int NodeIndex { get; }

        /// <summary>
        /// This is a live view of the dictionary keys, and its order is not guaranteed.
        /// </summary>
        public IEnumerable<int> PanelIndices => _panelForces.Keys;

        public IMeshForces GetPanelForces(int panelIndex)
        {
            // The indexer throws KeyNotFoundException for a panel that is not in PanelIndices.
            return _panelForces[panelIndex];
        }
    }
}
