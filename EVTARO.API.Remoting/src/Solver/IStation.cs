using System.Collections.Generic;

using EVTARO.API.Remoting.Geometry;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Point on a wall line where forces are reported. Id is positive and unique only within one
    /// line, so results must be keyed by line and Id together. A station may cut several result
    /// lines.
    /// </summary>
    public interface IStation
    {
        /// <summary>
        /// Station identifier, must be a positive integer
        /// </summary>
        /// <remarks>
        /// Must be unique integer within a result line
        /// </remarks>
        int Id { get; }

        /// <summary>
        /// Station coordinates
        /// </summary>
        IPoint3D Coordinates { get; }

        /// <summary>
        /// Cut result lines
        /// </summary>
        /// <returns>Indices of the intersected result lines</returns>
        IReadOnlyList<int> ResultLineIndices { get; }
    }
}
