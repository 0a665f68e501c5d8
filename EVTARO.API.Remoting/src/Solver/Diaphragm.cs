/*
 * Wraps one solver diaphragm: its node indices are copied into a private list that GetNode reads
 * by position, and the master node number is kept as the message gave it.
 */
using System.Collections.Generic;

using EVTARO.API.Remoting.Common;

namespace EVTARO.API.Remoting.Solver
{
    internal sealed class Diaphragm : Indexed, IDiaphragm
    {
        private readonly List<int> _nodes;

        internal Diaphragm(Rpc.Solver.Diaphragm diaphragm) : base(diaphragm.Index)
        {
            _nodes = new List<int>(diaphragm.Nodes);
            MasterNode = diaphragm.MasterNode;
        }

        public int CountOfNodes => _nodes.Count;

        /// <summary>
        /// An index outside 0 to CountOfNodes - 1 throws ArgumentOutOfRangeException from the list.
        /// </summary>
        public int GetNode(int index)
        {
            return _nodes[index];
        }

        public int MasterNode { get; }
    }
}
