using System;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Represents a result line - 1D element pairing.
    /// </summary>
    public interface IResultLineElement1DInfo
    {
        /// <summary>
        /// Index of the 1D element which intersects the result line
        /// </summary>
        int Element1DIndex { get; }

        /// <summary>
        /// Apply 50% length of an 1D element to the result line calculations
        /// </summary>
        /// <param name="side">Results line side, left or right</param>
        double GetLength(ResultLineSide side);
    }
}
