using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of the results of a modal response analysis
    /// </summary>
    public interface IRsaTorqueResults
    {
        /// <summary>
        /// Get a value indicating whether amplification was applied for rsa torques analysis
        /// </summary>
        bool Amplified { get; }

        /// <summary>
        /// Get loading ids for which the results are available
        /// </summary>
        Task<IEnumerable<Guid>> GetSolvedLoadingAsync();

        /// <summary>
        /// Get loading rsa audit
        /// </summary>
        /// <param name="id">Id of the loading</param>
        /// <returns>loading rsa with rsa audit</returns>
        Task<ILoadingRsaTorque> GetLoadingRsaAsync(Guid id);
    }
}
