using System.Collections.Generic;

using EVTARO.API.Remoting.Loading;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of the buckling value of a node
    /// </summary>
    public interface INodeBuckling
    {
        /// <summary>
        /// Displacements at this node
        /// </summary>
        IReadOnlyList<IDisplacement> Displacements { get; }
    }
}
