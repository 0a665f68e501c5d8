using System.Collections.Generic;
using System.Linq;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// The station forces of one wall line, keyed by station id.
    /// </summary>
    internal sealed class WallLineForces : IWallLineForces
    {
        internal WallLineForces(int wallLineIndex, IEnumerable<Rpc.Solver.WallLineStationForces> stationForces)
        {
            WallLineIndex = wallLineIndex;
            StationForces = stationForces.ToDictionary(item => item.StationId, item => (IWallLineStationForces)new WallLineStationForces(item));
        }

        public int WallLineIndex { get; }

        public IReadOnlyDictionary<int, IWallLineStationForces> StationForces { get; }
    }
}
