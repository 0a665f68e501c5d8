/*
 * Stores the fundamental and unconstrained fundamental periods of a seismic vibration reply in two
 * dictionaries keyed by building direction, so each getter is one lookup. The four values are
 * copied at construction, and nothing is fetched or derived later.
 */
using System.Collections.Generic;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Periods copied from the reply, by building direction; a direction other than Direction1 or
    /// Direction2 has no entry.
    /// </summary>
    internal sealed class SeismicVibrationResults : ISeismicVibrationResults
    {
        private readonly Dictionary<BuildingDirection, double> _fundamentalPeriod;
        private readonly Dictionary<BuildingDirection, double> _unconstrainedFundamentalPeriod;

        internal SeismicVibrationResults(Rpc.Solver.SeismicVibration seismicVibration)
        {
            // Both dictionaries get the same two keys, so both getters accept and reject the same
            // directions.
            _fundamentalPeriod = new Dictionary<BuildingDirection, double>
            {
                [BuildingDirection.Direction1] = seismicVibration.FundamentalPeriodDirection1,
                [BuildingDirection.Direction2] = seismicVibration.FundamentalPeriodDirection2
            };
            _unconstrainedFundamentalPeriod = new Dictionary<BuildingDirection, double>
            {
                [BuildingDirection.Direction1] = seismicVibration.UnconstrainedFundamentalPeriodDirection1,
                [BuildingDirection.Direction2] = seismicVibration.UnconstrainedFundamentalPeriodDirection2
            };
        }

        /// <summary>
        /// A direction with no entry throws KeyNotFoundException rather than returning a default
        /// such as zero.
        /// </summary>
        public double GetFundamentalPeriod(BuildingDirection direction)
        {
            return _fundamentalPeriod[direction];
        }

        public double GetUnconstrainedFundamentalPeriod(BuildingDirection direction)
        {
            return _unconstrainedFundamentalPeriod[direction];
        }
    }
}
