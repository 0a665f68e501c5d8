/*
 * An immutable planar point built from a wire point or a tuple; Tuple gives it to the geometry
 * helpers that take value tuples.
 */
namespace EVTARO.API.Remoting.Geometry
{
    internal sealed class Point2D : IPoint2D
    {
        internal Point2D(Rpc.Geometry.Point2d point) : this((point.X, point.Y))
        {
        }

        internal Point2D((double X, double Y) point)
        {
            X = point.X;
            Y = point.Y;
        }

        public double X { get; }
        public double Y { get; }

        internal (double, double) Tuple => (X, Y);
    }
}
