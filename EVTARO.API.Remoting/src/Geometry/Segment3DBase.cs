/*
 * Shared base for the segment kinds read from the server: ToApi picks the concrete class by the
 * converted segment type, the constructor copies the two end points, and GetPoint by Location
 * returns the stored end points directly but finds the centre through the subclass's
 * distance-based GetPoint.
 */
using System.ComponentModel;

namespace EVTARO.API.Remoting.Geometry
{
    internal abstract class Segment3DBase : ISegment3D
    {
        /// <summary>
        /// An arc message gives an ArcSegment3D; any other type is read as a straight line.
        /// </summary>
        internal static ISegment3D ToApi(Rpc.Geometry.Segment3d segment)
        {
            switch (segment.Type.ToApi())
            {
                case SegmentType.Arc:
                    return new ArcSegment3D(segment);
                default:
                    return new Segment3D(segment);
            }
        }

        protected Segment3DBase(Rpc.Geometry.Segment3d segment)
        {
            Start = new Point3D(segment.Start);
            End = new Point3D(segment.End);
        }

        protected Point3D Start { get; }
        protected Point3D End { get; }

        public abstract SegmentType Type { get; }
        public abstract double Magnitude { get; }

        public IPoint3D GetPoint(Location loc)
        {
            switch (loc)
            {
                case Location.Start:
                    return Start;
                case Location.End:
                    return End;
                case Location.Centre:
                    // The centre is half the length from Start: a segment of magnitude 10 asks for
                    // the point at 5.
                    return GetPoint(Magnitude / 2);
                default:
                    // Any Location other than Start, End or Centre throws.
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// localX is the distance along the segment from Start.
        /// </summary>
        public abstract IPoint3D GetPoint(double localX);

        public abstract ILocalCoordSystem3D GetLCS(double localX);
    }
}
