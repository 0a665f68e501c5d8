namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of the vibration mode
    /// </summary>
    public interface IVibrationMode
    {
        /// <summary>
        /// Frequency
        /// </summary>
        double Frequency { get; }
        /// <summary>
        /// Error
        /// </summary>
        double Error { get; }
        /// <summary>
        /// Mass participation due to this mode
        /// </summary>
        IVibrationMass MassParticipation { get; }
        /// <summary>
        /// Modal mass of this mode
        /// </summary>
        IVibrationMass ModalMass { get; }
    }
}
