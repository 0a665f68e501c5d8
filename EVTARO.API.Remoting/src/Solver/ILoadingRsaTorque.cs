using System;
using System.Collections.Generic;

using EVTARO.API.Remoting.Loading;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of the results of a loading (rsa torque)
    /// </summary>
    public interface ILoadingRsaTorque
    {
        /// <summary>
        /// Node loads per index
        /// </summary>
        IReadOnlyDictionary<int, IForce3DGlobal> NodeLoad { get; }
        /// <summary>
        /// Level amplification per reference id
        /// </summary>
        IReadOnlyDictionary<Guid, IRsaAmplification> LevelAmplification { get; }
    }
}
