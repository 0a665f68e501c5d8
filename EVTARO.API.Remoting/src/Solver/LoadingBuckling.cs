/*
 * Converts one loading's buckling reply. The modes become a list in reply order, and the per-node
 * results become a dictionary keyed by the message's integer keys, each wrapped in its API type.
 */
using System.Collections.Generic;
using System.Linq;

namespace EVTARO.API.Remoting.Solver
{
    internal sealed class LoadingBuckling : ILoadingBuckling
    {
        internal LoadingBuckling(Rpc.Solver.LoadingBuckling loadingBuckling)
        {
            Modes = loadingBuckling.Modes.Select(mode => (IBucklingMode)new BucklingMode(mode)).ToList();
            NodeBucklings = loadingBuckling.NodeBucklings.ToDictionary(item => item.Key, item => (INodeBuckling)new NodeBuckling(item.Value));
        }

        public IReadOnlyCollection<IBucklingMode> Modes { get; }

        public IReadOnlyDictionary<int, INodeBuckling> NodeBucklings { get; }
    }
}
