using System;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Pairs a result line with an element it crosses. The area is given per side, so left and
    /// right each get their own share.
    /// </summary>
    public interface IResultLineElement2DInfo
    {
        /// <summary>
        /// Index of the panel which intersects the result line
        /// </summary>
        int Element2DIndex { get; }

        /// <summary>
        /// Apply panel covered significance to the result line calculations
        /// </summary>
        /// <param name="side">Results line side, left or right</param>
        double GetArea(ResultLineSide side);

    }
}
