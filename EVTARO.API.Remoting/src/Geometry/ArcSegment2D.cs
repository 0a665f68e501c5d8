using System;
using Ops = EVTARO.Geometry.Operations;

namespace EVTARO.API.Remoting.Geometry
{
    /// <summary>
    /// An arc in a plane from Start to End about Centre, counterclockwise unless the message says
    /// clockwise.
    /// </summary>
    internal sealed class ArcSegment2D : Segment2DBase, IArcSegment2D
    {
        internal ArcSegment2D(Rpc.Geometry.Segment2d segment) : base(segment)
        {
            var centre = new Point2D(segment.Centre);
            Centre = centre;
            Radius = segment.Radius;
            Orientation = segment.Orientation.ToApi();
            var clockwise = Orientation == Orientation.Clockwise;
            var startAngle = Math.Atan2(Start.Y - centre.Y, Start.X - centre.X);
            var endAngle = Math.Atan2(End.Y - centre.Y, End.X - centre.X);
            Magnitude = Radius * Sweep(startAngle, endAngle, clockwise);
            // The circle helper measures arc length from angle zero, so the start's arc length is
            // the offset.
            var startOffset = clockwise ? -startAngle * Radius : startAngle * Radius;
            MidPoint = new Point2D(Ops.Circle.GetPointOnCircle(Magnitude / 2, centre.Tuple, Radius, startOffset, clockwise));
        }

        /// <summary>
        /// The angle turned from startAngle to endAngle in the arc's sense, in (0, 2π]; equal angles
        /// give a full circle.
        /// </summary>
        internal static double Sweep(double startAngle, double endAngle, bool clockwise)
        {
            var sweep = clockwise ? startAngle - endAngle : endAngle - startAngle;
            return sweep <= 0 ? sweep + 2 * Math.PI : sweep;
        }

        protected override IPoint2D MidPoint { get; }
        public override SegmentType Type => SegmentType.Arc;
        public override double Magnitude { get; }
        public IPoint2D Centre { get; }
        public double Radius { get; }
        public Orientation Orientation { get; }
    }
}
