/*
 * Evaluates points and local axes along a straight segment from pt0 to pt1, with localX as an
 * absolute distance from pt0.
 */
using static EVTARO.Geometry.Operations.Vector;
using Point = System.ValueTuple<double, double, double>;
using Point2D = System.ValueTuple<double, double>;

namespace EVTARO.Geometry.Operations;

internal static class Line
{
    internal static Point PointOnLineAbs(double localX, Point pt0, Point pt1)
    {
        var directionVector = Subtract(pt1, pt0);
        var lengthAbs = Magnitude(directionVector);
        if (lengthAbs < 1e-06)
        {
            return pt0;
        }

        // localX is not clamped, so values beyond the length extrapolate: pt0 at the origin, pt1
        // (3,4,0) and localX 2.5 give fraction 0.5 and (1.5,2,0).
        var fraction = localX / lengthAbs;
        return (pt0.Item1 + directionVector.Item1 * fraction, pt0.Item2 + directionVector.Item2 * fraction, pt0.Item3 + directionVector.Item3 * fraction);
    }

    internal static Point[] GetAxisAtPointAbs(double rotationAroundX, bool forceVertical, Point pt0, Point pt1)
    {
        var directionVector = Subtract(pt1, pt0);
        if (forceVertical)
        {
            // Replaces the direction by global Z or its inverse according to the sign of its z
            // component; a z of exactly zero gives downward.
            directionVector = directionVector.Item3 > 0 ? GlobalZ : Vector.Inverse(GlobalZ);
        }

        return AxisTriad.CreateInclined(directionVector, rotationAroundX);
    }
}
