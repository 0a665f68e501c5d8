/*
 * Copies the six double values of one RPC vibration mass message into an immutable object behind
 * IVibrationMass; each property is set once in the constructor and never changes afterwards.
 */
namespace EVTARO.API.Remoting.Solver
{
    internal sealed class VibrationMass : IVibrationMass
    {
        internal VibrationMass(Rpc.Solver.VibrationMass vibrationMass)
        {
            Mx = vibrationMass.Mx;
            My = vibrationMass.My;
            Mz = vibrationMass.Mz;
            Rx = vibrationMass.Rx;
            Ry = vibrationMass.Ry;
            Rz = vibrationMass.Rz;
        }

        public double Mx { get; }

        public double My { get; }

        public double Mz { get; }

        public double Rx { get; }

        public double Ry { get; }

        public double Rz { get; }
    }
}
