using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of the results of a vibration analysis
    /// </summary>
    public interface IVibrationResults
    {
        /// <summary>
        /// Get loading ids for which the results are available
        /// </summary>
        Task<IEnumerable<Guid>> GetSolvedLoadingAsync();

        /// <summary>
        /// Get loading vibration
        /// </summary>
        /// <param name="id">Id of the loading</param>
        /// <returns>loading vibration</returns>
        Task<ILoadingVibration> GetLoadingVibrationAsync(Guid id);
    }
}
