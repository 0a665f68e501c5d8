using System;

using EVTARO.API.Remoting.Loading;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of the result line forces
    /// </summary>
    public interface IResultLineForces
    {
        /// <summary>
        /// Index of the result line
        /// </summary>
        int ResultLineIndex { get; }
        /// <summary>
        /// Left force of the result line
        /// </summary>
        IForce3DGlobal LeftForce { get; }
        /// <summary>
        /// Right force of the result line
        /// </summary>
        IForce3DGlobal RightForce { get; }
        /// <summary>
        /// Wall axial reduce by on left face of the wall
        /// </summary>
        double LeftWallAxialReduceBy { get; }
        /// <summary>
        /// Wall axial reduce by on right face of the wall
        /// </summary>
        double RightWallAxialReduceBy { get; }
    }
}
