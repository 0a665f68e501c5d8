/*
 * Copies the six force and moment components of one solver reply, read in an element's local axes,
 * into read-only properties, the same way Force3DGlobal does.
 */
namespace EVTARO.API.Remoting.Loading
{
    internal sealed class Force3DLocal : IForce3DLocal
    {
        internal Force3DLocal(Rpc.Solver.Force3d force)
        {
            Fx = force.Fx;
            Fy = force.Fy;
            Fz = force.Fz;
            Mx = force.Mx;
            My = force.My;
            Mz = force.Mz;
        }

        public double Fx { get; }

        public double Fy { get; }

        public double Fz { get; }

        public double Mx { get; }

        public double My { get; }

        public double Mz { get; }
    }
}
