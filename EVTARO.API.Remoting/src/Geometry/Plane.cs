using Ops = EVTARO.Geometry.Operations;
using Point = System.ValueTuple<double, double, double>;

namespace EVTARO.API.Remoting.Geometry
{
    internal sealed class Plane : IPlane
    {
        private readonly Point _origin;
        private readonly Point _xAxis;
        private readonly Point _yAxis;

        /// <summary>
        /// The local x axis is horizontal where possible, turned by the message's rotation about the
        /// normal; local z is the unit normal.
        /// </summary>
        internal Plane(Rpc.Geometry.Plane plane)
        {
            var origin = new Point3D(plane.Origin);
            var normal = new Vector3D(plane.Normal);
            _origin = origin.Tuple;
            (_xAxis, _yAxis) = Ops.Plane.GetPlaneLocalAxis(Ops.Vector.GetNormalized(normal.Tuple), plane.Rotation);
            Origin = origin;
            Normal = normal;
            LCS = new LocalCoordSystem3D(origin, new AxisTriad([_xAxis, _yAxis, Ops.Vector.CrossProduct(_xAxis, _yAxis)]));
        }

        public IPoint3D Origin { get; }
        public IVector3D Normal { get; }
        public ILocalCoordSystem3D LCS { get; }

        public IPoint3D Local2Global(IPoint2D point)
        {
            return new Point3D(Ops.Plane.PointLocal2Global((point.X, point.Y), _origin, _xAxis, _yAxis));
        }
    }
}
