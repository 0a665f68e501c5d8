/*
 * Wraps one solver 2D element: its node indices are copied into a private list that GetNode reads
 * by position, and the panel index and quality number are kept as read.
 */
using System.Collections.Generic;

using EVTARO.API.Remoting.Common;

namespace EVTARO.API.Remoting.Solver
{
    internal sealed class Element2D : Indexed, IElement2D
    {
        private readonly List<int> _nodes;

        internal Element2D(Rpc.Solver.Element2d element) : base(element.Index)
        {
            _nodes = new List<int>(element.Nodes);
            Panel = element.Panel;
            Quality = element.Quality;
        }

        public int CountOfNodes => _nodes.Count;

        /// <summary>
        /// An index outside 0 to CountOfNodes - 1 throws ArgumentOutOfRangeException.
        /// </summary>
        public int GetNode(int index)
        {
            return _nodes[index];
        }

        public int Panel { get; }

        public double Quality { get; }
    }
}
