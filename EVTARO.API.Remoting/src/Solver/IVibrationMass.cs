namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of the vibration mass
    /// </summary>
    public interface IVibrationMass
    {
        /// <summary>
        /// Mass in X direction
        /// </summary>
        double Mx { get; }

        /// <summary>
        /// Mass in Y direction
        /// </summary>
        double My { get; }

        /// <summary>
        /// Mass in Z direction
        /// </summary>
        double Mz { get; }

        /// <summary>
        /// Rotational mass in X direction
        /// </summary>
        double Rx { get; }

        /// <summary>
        /// Rotational mass in Y direction
        /// </summary>
        double Ry { get; }

        /// <summary>
        /// Rotational mass in Z direction
        /// </summary>
        double Rz { get; }
    }
}
