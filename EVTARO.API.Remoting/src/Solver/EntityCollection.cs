/*
 * Holds the entity count and valid indices that the server reported for one entity type of a
 * model. All values are read from the response once, in the constructor. A response whose status
 * is not Success becomes an empty collection rather than an error, so callers always get a usable
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTARO.Rpc;

namespace EVTARO.API.Remoting.Solver
{
    internal class EntityCollection : IEntityCollection
    {
        private readonly global::System.WeakReference<EVTARO.Rpc.EvtaroRpcService.EvtaroRpcServiceClient> _client;
        private readonly Model _model;
        private readonly ModelEntityType _entityType;

        private readonly List<int> _validIndices;

        internal EntityCollection(EVTARO.Rpc.EvtaroRpcService.EvtaroRpcServiceClient client, Model model,
            ModelEntityType entityType, Rpc.Solver.GetModelEntityCollectionResponse response)
        {
            _client = new global::System.WeakReference<EVTARO.Rpc.EvtaroRpcService.EvtaroRpcServiceClient>(client);
            _model = model;
            _entityType = entityType;

            // On failure the response's count and indices are ignored entirely, which leaves Count
            // at 0 and ValidIndices empty.
            if (response.Status != Rpc.Solver.ModelOperationStatus.Success)
            {
                Count = 0;
                _validIndices = new List<int>();
            }
            else
            {
                Count = response.EntityCount;
                // ToList copies the indices into a new list, so later changes to the response
                // message do not reach this collection.
                _validIndices = response.ValidIndices.ToList();
            }
        }

        public int Count { get; }

        public IEnumerable<int> ValidIndices => _validIndices;
    }
}
