using System;

using EVTARO.API.Remoting.Loading;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Force at one node in global axes. NodeIndex ties it back to the indices in the request.
    /// </summary>
    public interface INodalForce
    {
        /// <summary>
        /// Index of the node
        /// </summary>
        int NodeIndex { get; }
        /// <summary>
        /// Load of the node
        /// </summary>
        IForce3DGlobal Force { get; }
    }
}
