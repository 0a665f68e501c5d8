/*
 * Copies one vibration mode message into an immutable object: Frequency and Error are taken as
 * they are, and the two nested mass messages are each wrapped in a new VibrationMass.
 */
namespace EVTARO.API.Remoting.Solver
{
    internal sealed class VibrationMode : IVibrationMode
    {
        internal VibrationMode(Rpc.Solver.VibrationMode vibrationMode)
        {
            Frequency = vibrationMode.Frequency;
            Error = vibrationMode.Error;
            MassParticipation = new VibrationMass(vibrationMode.MassParticipation);
            ModalMass = new VibrationMass(vibrationMode.ModalMass);
        }

        public double Frequency { get; }

        public double Error { get; }

        public IVibrationMass MassParticipation { get; }

        public IVibrationMass ModalMass { get; }
    }
}
