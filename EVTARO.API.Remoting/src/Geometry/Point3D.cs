/*
 * An immutable point in space. The wire constructor copies X, Y and Z into a tuple and chains to
 * the tuple constructor, and Tuple gives the point to the geometry helpers.
 */
namespace EVTARO.API.Remoting.Geometry
{
    internal sealed class Point3D : IPoint3D
    {
        internal Point3D(Rpc.Geometry.Point3d point) : this((point.X, point.Y, point.Z))
        {
        }

        internal Point3D((double X, double Y, double Z) point)
        {
            X = point.X;
            Y = point.Y;
            Z = point.Z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        internal (double, double, double) Tuple => (X, Y, Z);
    }
}
