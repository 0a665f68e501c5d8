using System;
using Ops = EVTARO.Geometry.Operations;
using Point = System.ValueTuple<double, double, double>;

namespace EVTARO.API.Remoting.Geometry
{
    /// <summary>
    /// An arc in space from Start to End about Centre, counterclockwise about Normal unless the
    /// message says clockwise.
    /// </summary>
    internal sealed class ArcSegment3D : Segment3DBase, IArcSegment3D
    {
        private readonly Point _centre;
        private readonly Point _unitNormal;
        private readonly bool _clockwise;
        private readonly double _startOffset;

        internal ArcSegment3D(Rpc.Geometry.Segment3d segment) : base(segment)
        {
            var centre = new Point3D(segment.Centre);
            var normal = new Vector3D(segment.Normal);
            Centre = centre;
            Radius = segment.Radius;
            Normal = normal;
            Orientation = segment.Orientation.ToApi();
            _centre = centre.Tuple;
            _unitNormal = Ops.Vector.GetNormalized(normal.Tuple);
            _clockwise = Orientation == Orientation.Clockwise;
            // Angles are measured in the circle plane's axes, the ones the circle helpers use.
            var (_, xAxis, yAxis) = Ops.Plane.GetCirclePlaneLcs(_centre, _unitNormal);
            double AngleOf(Point point)
            {
                var radial = Ops.Vector.Subtract(point, _centre);
                return Math.Atan2(Ops.Vector.DotProduct(radial, yAxis), Ops.Vector.DotProduct(radial, xAxis));
            }
            var startAngle = AngleOf(Start.Tuple);
            Magnitude = Radius * ArcSegment2D.Sweep(startAngle, AngleOf(End.Tuple), _clockwise);
            _startOffset = _clockwise ? -startAngle * Radius : startAngle * Radius;
        }

        public override SegmentType Type => SegmentType.Arc;
        public override double Magnitude { get; }
        public IPoint3D Centre { get; }
        public double Radius { get; }
        public IVector3D Normal { get; }
        public Orientation Orientation { get; }

        public override IPoint3D GetPoint(double localX)
        {
            return new Point3D(Ops.Circle.GetPointOnCircle(localX, _centre, _unitNormal, Radius, _startOffset, _clockwise));
        }

        /// <summary>
        /// Local x is the tangent and local y lies in the arc's plane, turned so that local z is
        /// opposite the normal, as a straight segment's default triad has z down when horizontal.
        /// </summary>
        public override ILocalCoordSystem3D GetLCS(double localX)
        {
            var point = Ops.Circle.GetPointOnCircle(localX, _centre, _unitNormal, Radius, _startOffset, _clockwise);
            var axes = Ops.Circle.GetAxisAtCirclePoint(point, _centre, _unitNormal, _clockwise, 1, !_clockwise);
            return new LocalCoordSystem3D(new Point3D(point), new AxisTriad(axes));
        }
    }
}
