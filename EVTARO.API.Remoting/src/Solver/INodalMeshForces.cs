using System.Collections.Generic;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of the mesh forces at a node
    /// </summary>
    public interface INodalMeshForces
    {
        /// <summary>
        /// Index of the node
        /// </summary>
        int NodeIndex { get; }

        /// <summary>
        /// Indices of the panels attached to the node
        /// </summary>
        IEnumerable<int> PanelIndices { get; }

        /// <summary>
        /// Get the mesh forces of the node for the specified panel
        /// </summary>
        /// <param name="panelIndex">Index of the panel</param>
        IMeshForces GetPanelForces(int panelIndex);
    }
}
