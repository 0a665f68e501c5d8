namespace EVTARO.API.Remoting.Solver
{
    internal sealed class NodalForce : INodalForce
    {
        internal NodalForce(Rpc.Solver.NodeForce nodeForce)
        {
            NodeIndex = nodeForce.NodeIndex;
            // This force is on global axes, unlike element end forces, which are local.
            Force = new Loading.Force3DGlobal(nodeForce.Force);
        }

        public int NodeIndex { get; }

        public Loading.IForce3DGlobal Force { get; }
    }
}
