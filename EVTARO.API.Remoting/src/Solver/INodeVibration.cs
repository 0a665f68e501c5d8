using System.Collections.Generic;

using EVTARO.API.Remoting.Loading;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of the vibration value of a node
    /// </summary>
    public interface INodeVibration
    {
        /// <summary>
        /// Displacements at this node
        /// </summary>
        IReadOnlyList<IDisplacement> Displacements { get; }
        /// <summary>
        /// Nodal active mass
        /// </summary>
        IVibrationMass ActiveMass { get; }
        /// <summary>
        /// Nodal total mass
        /// </summary>
        IVibrationMass TotalMass { get; }
    }
}
