using System.Collections.Generic;
using System.Linq;

namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Count and valid indices of one entity type of the structure model, fixed when built.
    /// </summary>
    internal sealed class EntityCollection : IEntityCollection
    {
        public EntityCollection(EntityType type, Rpc.Structure.GetEntityCollectionResponse response)
        {
            Type = type;
            Count = response.EntityCount;
            ValidIndices = response.ValidIndices.ToList();
        }

        public EntityType Type { get; }
        public int Count { get; }
        public IEnumerable<int> ValidIndices { get; }
    }
}
