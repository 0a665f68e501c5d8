using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of the results of a buckling analysis
    /// </summary>
    public interface IBucklingResults
    {
        /// <summary>
        /// Get loading ids for which the results are available
        /// </summary>
        Task<IEnumerable<Guid>> GetSolvedLoadingAsync();

        /// <summary>
        /// Get loading buckling
        /// </summary>
        /// <param name="id">Id of the loading</param>
        /// <returns>loading buckling</returns>
        Task<ILoadingBuckling> GetLoadingBucklingAsync(Guid id);
    }
}
