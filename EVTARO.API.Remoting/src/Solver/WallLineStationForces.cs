/*
 * Copies the forces at one station of a wall line from its message. The wall line index and
 * station id are taken as they are, the left and right forces are each wrapped in a new
 * Force3DGlobal, and the two AxialReduceBy values are kept unchanged. Nothing changes after
 * construction.
 */
namespace EVTARO.API.Remoting.Solver
{
    internal sealed class WallLineStationForces : IWallLineStationForces
    {
        internal WallLineStationForces(Rpc.Solver.WallLineStationForces stationForces)
        {
            WallLineIndex = stationForces.WallLineIndex;
            StationId = stationForces.StationId;
            LeftForce = new Loading.Force3DGlobal(stationForces.LeftForce);
            RightForce = new Loading.Force3DGlobal(stationForces.RightForce);
            LeftWallAxialReduceBy = stationForces.LeftWallAxialReduceBy;
            RightWallAxialReduceBy = stationForces.RightWallAxialReduceBy;
        }

        public int WallLineIndex { get; }

        public int StationId { get; }

        public Loading.IForce3DGlobal LeftForce { get; }

        public Loading.IForce3DGlobal RightForce { get; }

        public double LeftWallAxialReduceBy { get; }

        public double RightWallAxialReduceBy { get; }
    }
}
