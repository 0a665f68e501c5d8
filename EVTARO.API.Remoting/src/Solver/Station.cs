/*
 * Copies a station message into a read-only API object. It holds the id, the coordinates wrapped
 * in Point3D, and the result line indices copied into a new list that does not share storage with
 * the message.
 */
using System.Collections.Generic;

using EVTARO.Rpc;
using Grpc.Core;

using EVTARO.API.Remoting;
using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;

namespace EVTARO.API.Remoting.Solver
{
    internal sealed class Station : IStation
    {
        internal Station(global::EVTARO.Rpc.Solver.Station station)
        {
            Id = station.Id;
            Coordinates = new Point3D(station.Coordinates);
            ResultLineIndices = new List<int>(station.ResultLineIndices);
        }

        public int Id { get; }

        public IPoint3D Coordinates { get; }

        public IReadOnlyList<int> ResultLineIndices { get; }

    }
}
