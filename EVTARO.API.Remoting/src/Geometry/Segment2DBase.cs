/*
 * A common base for planar segments. ToApi picks the concrete class from the message's segment
 * type, and the base constructor copies Start and End from the message. GetPoint then returns
 * Start, End or the subclass's MidPoint.
 */
using System.ComponentModel;

namespace EVTARO.API.Remoting.Geometry
{
    internal abstract class Segment2DBase : ISegment2D
    {
        /// <summary>
        /// An arc message gives an ArcSegment2D; any other type is read as a straight line.
        /// </summary>
        internal static ISegment2D ToApi(Rpc.Geometry.Segment2d segment)
        {
            // Only Arc gets its own class; every other converted type, Line included, builds a
            // straight segment from the same ends.
            switch (segment.Type.ToApi())
            {
                case SegmentType.Arc:
                    return new ArcSegment2D(segment);
                default:
                    return new Segment2D(segment);
            }
        }

        protected Segment2DBase(Rpc.Geometry.Segment2d segment)
        {
            Start = new Point2D(segment.Start);
            End = new Point2D(segment.End);
        }

        protected Point2D Start { get; }
        protected Point2D End { get; }

        /// <summary>
        /// The point halfway along the segment.
        /// </summary>
        protected abstract IPoint2D MidPoint { get; }

        public abstract SegmentType Type { get; }
        public abstract double Magnitude { get; }

        /// <summary>
        /// Centre means the point halfway along the path. For an arc it lies on the curve itself,
        /// not at the arc's centre point.
        /// </summary>
        public IPoint2D GetPoint(Location loc)
        {
            switch (loc)
            {
                case Location.Start:
                    return Start;
                case Location.End:
                    return End;
                case Location.Centre:
                    return MidPoint;
                default:
                    // Any Location other than the three listed throws.
                    throw new InvalidEnumArgumentException();
            }
        }
    }
}
