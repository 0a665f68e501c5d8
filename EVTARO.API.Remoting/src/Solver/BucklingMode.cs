/*
 * Copies the load factor and error of one buckling mode from its reply message into read-only
 * properties.
 */
namespace EVTARO.API.Remoting.Solver
{
    internal sealed class BucklingMode : IBucklingMode
    {
        internal BucklingMode(Rpc.Solver.BucklingMode bucklingMode)
        {
            LoadFactor = bucklingMode.LoadFactor;
            Error = bucklingMode.Error;
        }

        public double LoadFactor { get; }

        public double Error { get; }
    }
}
