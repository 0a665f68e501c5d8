using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of the results of a modal response analysis
    /// </summary>
    public interface IRsaSeismicResults
    {
        /// <summary>
        /// Gets the modal combination method (CQC, SRSS) used in the analysis
        /// </summary>
        ModalCombinationMethod CombinationMethod { get; }

        /// <summary>
        /// Get loading ids for which the results are available
        /// </summary>
        Task<IEnumerable<Guid>> GetSolvedLoadingAsync();

        /// <summary>
        /// Get loading rsa audit
        /// </summary>
        /// <param name="id">Id of the loading</param>
        /// <returns>loading rsa with audit</returns>
        Task<ILoadingRsaSeismic> GetLoadingRsaAsync(Guid id);
    }
    /// <summary>
    /// Modal combination method indicator
    /// </summary>
    public enum ModalCombinationMethod
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Square Root of Sumation of Squares method of modal combination
        /// </summary>
        SquareRootOfSumationOfSquares,
        /// <summary>
        /// Complete Quadratic Combination method of modal combination
        /// </summary>
        CompleteQuadraticCombination
    }
}
