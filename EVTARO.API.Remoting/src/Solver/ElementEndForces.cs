namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Both ends carry the element index; it is read from the start.
    /// </summary>
    internal sealed class ElementEndForces : IElementEndForces
    {
        internal ElementEndForces(Rpc.Solver.ElementEndForce startForce, Rpc.Solver.ElementEndForce endForce)
        {
            ElementIndex = startForce.ElementIndex;
            StartForce = new Loading.Force3DLocal(startForce.Force);
            EndForce = new Loading.Force3DLocal(endForce.Force);
        }

        public int ElementIndex { get; }

        public Loading.IForce3DLocal StartForce { get; }

        public Loading.IForce3DLocal EndForce { get; }
    }
}
