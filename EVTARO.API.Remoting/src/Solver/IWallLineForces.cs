using System;
using System.Collections.Generic;

using EVTARO.API.Remoting.Loading;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Forces of one wall line, split by station. StationForces is keyed by the station Id, not by
    /// the station's position in the Stations list.
    /// </summary>
    public interface IWallLineForces
    {
        /// <summary>
        /// Index of wall line
        /// </summary>
        int WallLineIndex { get; }

        /// <summary>
        /// Forces of stations
        /// </summary>
        IReadOnlyDictionary<int, IWallLineStationForces> StationForces { get; }
    }

    /// <summary>
    /// Forces at one station on each face of the wall. The reduce-by values are given per face,
    /// alongside the force on that face.
    /// </summary>
    public interface IWallLineStationForces
    {
        /// <summary>
        /// Index of wall line
        /// </summary>
        int WallLineIndex { get; }

        /// <summary>
        /// Station id
        /// </summary>
        int StationId { get; }

        /// <summary>
        /// Left face Force
        /// </summary>
        IForce3DGlobal LeftForce { get; }

        /// <summary>
        /// Right face Force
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
