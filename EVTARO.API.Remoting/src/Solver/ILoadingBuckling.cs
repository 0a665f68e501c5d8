using System.Collections.Generic;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of the results of a loading buckling
    /// </summary>
    public interface ILoadingBuckling
    {
        /// <summary>
        /// Buckling modes
        /// </summary>
        IReadOnlyCollection<IBucklingMode> Modes { get; }
        /// <summary>
        /// Dictionary of node buckling per index
        /// </summary>
        IReadOnlyDictionary<int, INodeBuckling> NodeBucklings { get; }
    }
}
