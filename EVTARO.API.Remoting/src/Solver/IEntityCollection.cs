using System.Collections.Generic;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Entity collection
    /// </summary>
    public interface IEntityCollection
    {
        /// <summary>
        /// Count of entities
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Indices of entities
        /// </summary>
        IEnumerable<int> ValidIndices { get; }
    }
}
