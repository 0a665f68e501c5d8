/*
 * Copies one displacement reply into six scalars and two vectors, the vectors built from the
 * already copied values.
 */
namespace EVTARO.API.Remoting.Loading
{
    /// <summary>
    /// Translations (Mx, My, Mz; Mov) and rotations (Rx, Ry, Rz; Rot) copied from the reply.
    /// </summary>
    internal sealed class Displacement : IDisplacement
    {
        internal Displacement(Rpc.Solver.Displacement displacement)
        {
            // The reply's Dx, Dy and Dz become Mx, My and Mz.
            Mx = displacement.Dx;
            My = displacement.Dy;
            Mz = displacement.Dz;
            Rx = displacement.Rx;
            Ry = displacement.Ry;
            Rz = displacement.Rz;
            // These lines must follow the assignments above; placed earlier, the vectors would be
            // built from zeros.
            Mov = new Geometry.Vector3D((Mx, My, Mz));
            Rot = new Geometry.Vector3D((Rx, Ry, Rz));
        }

        public double Mx { get; }

        public double My { get; }

        public double Mz { get; }

        public double Rx { get; }

        public double Ry { get; }

        public double Rz { get; }

        public Geometry.IVector3D Mov { get; }

        public Geometry.IVector3D Rot { get; }
    }
}
