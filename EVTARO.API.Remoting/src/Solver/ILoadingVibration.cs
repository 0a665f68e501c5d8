using System.Collections.Generic;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of the results of a loading vibration
    /// </summary>
    public interface ILoadingVibration
    {
        /// <summary>
        /// Vibration modes
        /// </summary>
        IReadOnlyCollection<IVibrationMode> Modes { get; }
        /// <summary>
        /// Dictionary of node vibrations per index
        /// </summary>
        IReadOnlyDictionary<int, INodeVibration> NodeVibrations { get; }
        /// <summary>
        /// Summed active mass
        /// </summary>
        IVibrationMass SummedActiveMass { get; }
        /// <summary>
        /// Summed total mass
        /// </summary>
        IVibrationMass SummedTotalMass { get; }
    }
}
