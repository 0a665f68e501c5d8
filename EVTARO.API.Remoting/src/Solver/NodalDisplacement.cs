namespace EVTARO.API.Remoting.Solver
{
    internal sealed class NodalDisplacement : INodalDisplacement
    {
        /// <summary>
        /// The node index is copied as sent and is not checked against any model.
        /// </summary>
        internal NodalDisplacement(Rpc.Solver.NodeDisplacement nodeDisplacement)
        {
            NodeIndex = nodeDisplacement.NodeIndex;
            Displacement = new Loading.Displacement(nodeDisplacement.Displacement);
        }

        public int NodeIndex { get; }

        public Loading.IDisplacement Displacement { get; }
    }
}
