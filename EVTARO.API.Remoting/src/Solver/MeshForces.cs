/*
 * Copies the twelve numbers of a mesh force message, one to one, into read-only properties with
 * the same names. No value is derived, scaled or checked, so each reads back exactly as the
 * message held it. NodalMeshForces builds one of these for each panel entry of a node.
 */
namespace EVTARO.API.Remoting.Solver
{
    internal sealed class MeshForces : IMeshForces
    {
        internal MeshForces(Rpc.Solver.MeshForce meshForce)
        {
            Fx = meshForce.Fx;
            Fy = meshForce.Fy;
            Fxy = meshForce.Fxy;
            Fxz = meshForce.Fxz;
            Fyz = meshForce.Fyz;
            Mx = meshForce.Mx;
            My = meshForce.My;
            Mxy = meshForce.Mxy;
            MdxTop = meshForce.MdxTop;
            MdxBottom = meshForce.MdxBottom;
            MdyTop = meshForce.MdyTop;
            MdyBottom = meshForce.MdyBottom;
        }

        public double Fx { get; }

        public double Fy { get; }

        public double Fxy { get; }

        public double Fxz { get; }

        public double Fyz { get; }

        public double Mx { get; }

        public double My { get; }

        public double Mxy { get; }

        public double MdxTop { get; }

        public double MdxBottom { get; }

        public double MdyTop { get; }

        public double MdyBottom { get; }
    }
}
