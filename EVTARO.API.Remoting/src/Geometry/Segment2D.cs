/*
 * A straight planar segment. Its length is the distance from Start to End and its midpoint is the
 * average of the two ends; for example, (0,0) to (4,2) gives length √20 ≈ 4.47 and midpoint (2,1).
 */
using Ops = EVTARO.Geometry.Operations;

namespace EVTARO.API.Remoting.Geometry
{
    /// <summary>
    /// A straight segment in a plane.
    /// </summary>
    internal sealed class Segment2D : Segment2DBase
    {
        internal Segment2D(Rpc.Geometry.Segment2d segment) : base(segment)
        {
            Magnitude = Ops.Vector.Magnitude(Ops.Vector.Subtract(End.Tuple, Start.Tuple));
            MidPoint = new Point2D(Ops.Vector.Multiply(Ops.Vector.Add(Start.Tuple, End.Tuple), 0.5));
        }

        protected override IPoint2D MidPoint { get; }
        public override SegmentType Type => SegmentType.Line;
        public override double Magnitude { get; }
    }
}
