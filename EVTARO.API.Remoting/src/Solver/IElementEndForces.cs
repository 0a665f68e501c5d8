using System;

using EVTARO.API.Remoting.Loading;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// End forces of one 1D element in its local axes. ElementIndex matches the index asked for in
    /// the request.
    /// </summary>
    public interface IElementEndForces
    {
        /// <summary>
        /// Index of the 1D-element
        /// </summary>
        int ElementIndex { get; }
        /// <summary>
        /// Internal force at the start of the element
        /// </summary>
        IForce3DLocal StartForce { get; }
        /// <summary>
        /// Internal force at the end of the element
        /// </summary>
        IForce3DLocal EndForce { get; }
    }
}
