using System;

using EVTARO.API.Remoting.Loading;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Displacements at the rigid offsets of both ends of one 1D element. ElementIndex matches the
    /// index asked for in the request.
    /// </summary>
    public interface IElementOffsetDisplacements
    {
        /// <summary>
        /// Index of the 1D-element
        /// </summary>
        int ElementIndex { get; }
        /// <summary>
        /// Offset displacement at the start of the element
        /// </summary>
        IDisplacement StartOffsetDisplacement { get; }
        /// <summary>
        /// Offset displacement at the end of the element
        /// </summary>
        IDisplacement EndOffsetDisplacement { get; }
    }
}
