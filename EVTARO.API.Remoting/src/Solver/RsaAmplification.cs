/*
 * Wraps an RPC RsaAmplification message in a read-only object implementing IRsaAmplification. The
 * constructor copies its seven values once, so later reads never touch the message again.
 */
using EVTARO.Rpc;

using EVTARO.API.Remoting.Geometry;

namespace EVTARO.API.Remoting.Solver
{
    internal sealed class RsaAmplification : IRsaAmplification
    {
        internal RsaAmplification(EVTARO.Rpc.Solver.RsaAmplification rsaAmplification)
        {
            SeismicFactor = rsaAmplification.SeismicFactor;
            TorsionFactor = rsaAmplification.TorsionFactor;
            // The message's DeltaMin, DeltaMax, DeltaAvg and AxCalc fields are exposed under
            // longer property names, and their values are copied unchanged.
            DeltaMinimum = rsaAmplification.DeltaMin;
            DeltaMaximum = rsaAmplification.DeltaMax;
            DeltaAverage = rsaAmplification.DeltaAvg;
            AxCalculated = rsaAmplification.AxCalc;
            AxUsed = rsaAmplification.AxUsed;
        }

        public int SeismicFactor { get; }

        public int TorsionFactor { get; }

        public double DeltaMinimum { get; }

        public double DeltaMaximum { get; }

        public double DeltaAverage { get; }

        public double AxCalculated { get; }

        public double AxUsed { get; }

    }
}
