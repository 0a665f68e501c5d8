using System.Collections.Generic;

namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Entity collection
    /// </summary>
    public interface IEntityCollection
    {
        /// <summary>
        /// Gets the type of entities
        /// </summary>
        EntityType Type { get; }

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
