/*
 * Computes a straight segment's length once, as the magnitude of End minus Start, and finds points
 * and axes by absolute distance from Start along the line.
 */
using Ops = EVTARO.Geometry.Operations;

namespace EVTARO.API.Remoting.Geometry
{
    /// <summary>
    /// A straight segment in space; its local axes are the default triad along it.
    /// </summary>
    internal sealed class Segment3D : Segment3DBase
    {
        internal Segment3D(Rpc.Geometry.Segment3d segment) : base(segment)
        {
            Magnitude = Ops.Vector.Magnitude(Ops.Vector.Subtract(End.Tuple, Start.Tuple));
        }

        public override SegmentType Type => SegmentType.Line;
        public override double Magnitude { get; }

        public override IPoint3D GetPoint(double localX)
        {
            return new Point3D(Ops.Line.PointOnLineAbs(localX, Start.Tuple, End.Tuple));
        }

        public override ILocalCoordSystem3D GetLCS(double localX)
        {
            // The axes are always taken at distance 0, so every localX gets the same triad and
            // only the origin moves.
            return new LocalCoordSystem3D(GetPoint(localX), new AxisTriad(Ops.Line.GetAxisAtPointAbs(0, false, Start.Tuple, End.Tuple)));
        }
    }
}
