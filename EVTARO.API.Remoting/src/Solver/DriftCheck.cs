/*
 * Turns a drift check reply into a read-only object. The status is converted once, and the two
 * per-direction messages are stored in a dictionary keyed by building direction, so each getter
 * does one lookup and then reads one field of that direction's message.
 */
using System;
using System.Collections.Generic;

using EVTARO.Rpc;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// The reply's per-direction values, by building direction; a direction other than Direction1
    /// or Direction2 has no entry.
    /// </summary>
    internal sealed class DriftCheck : IDriftCheck
    {
        private readonly Dictionary<BuildingDirection, Rpc.Solver.DriftCheckDirection> _directions;

        internal DriftCheck(Rpc.Solver.DriftCheck driftCheck)
        {
            _directions = new Dictionary<BuildingDirection, Rpc.Solver.DriftCheckDirection>
            {
                [BuildingDirection.Direction1] = driftCheck.Direction1,
                [BuildingDirection.Direction2] = driftCheck.Direction2
            };
            // The status is converted with ToApi once here, not on each read.
            CheckStatus = driftCheck.CheckStatus.ToApi();
        }

        public CheckStatus CheckStatus { get; }

        /// <summary>
        /// A direction with no entry makes the dictionary throw KeyNotFoundException in this and
        /// every other getter; here the critical combination id is also converted from its message
        /// form to a Guid.
        /// </summary>
        public Guid GetCriticalCombination(BuildingDirection direction)
        {
            return _directions[direction].CriticalCombinationId.ToApi();
        }

        public double GetCriticalValue(BuildingDirection direction)
        {
            return _directions[direction].CriticalValue;
        }

        public double GetFirstOrderDrift(BuildingDirection direction)
        {
            return _directions[direction].FirstOrderDrift;
        }

        public double GetSecondOrderDrift(BuildingDirection direction)
        {
            return _directions[direction].SecondOrderDrift;
        }

        public string GetCriticalSpanInfo(BuildingDirection direction)
        {
            return _directions[direction].CriticalSpanInfo;
        }
    }
}
