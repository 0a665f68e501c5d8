using System;

using EVTARO.API.Remoting.Loading;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Displacement of one node. NodeIndex ties it back to the indices in the request.
    /// </summary>
    public interface INodalDisplacement
    {
        /// <summary>
        /// Index of the node
        /// </summary>
        int NodeIndex { get; }
        /// <summary>
        /// Displacement of the node
        /// </summary>
        IDisplacement Displacement { get; }
    }
}
