/*
 * Immutable three-component vector, built from a wire vector or a tuple; Tuple hands the
 * components back in the form the geometry operations take.
 */
namespace EVTARO.API.Remoting.Geometry
{
    internal sealed class Vector3D : IVector3D
    {
        internal Vector3D(Rpc.Geometry.Vector3d vector) : this((vector.X, vector.Y, vector.Z))
        {
        }

        internal Vector3D((double X, double Y, double Z) vector)
        {
            X = vector.X;
            Y = vector.Y;
            Z = vector.Z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        internal (double, double, double) Tuple => (X, Y, Z);
    }
}
