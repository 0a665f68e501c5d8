/*
 * Positions points and local axes on circular arcs, where a location is given as an arc length
 * rather than as an angle. LocalX2Angle turns that length into radians. The 3D point is built in
 * the plane coordinate system from Plane.GetCirclePlaneLcs, so angle zero lies along that plane's
 * local x axis. The tangent and axis helpers take the direction of travel from the clockwise flag.
 */
using static EVTARO.Geometry.Operations.Plane;
using static EVTARO.Geometry.Operations.Vector;
using Point = System.ValueTuple<double, double, double>;
using Point2D = System.ValueTuple<double, double>;

namespace EVTARO.Geometry.Operations;

internal static class Circle
{
    /// <summary>
    /// The angle is arc length divided by radius, negated for clockwise travel: localX 1, offset
    /// 0.5 and radius 2 give 0.75 rad, or -0.75 when clockwise.
    /// </summary>
    internal static double LocalX2Angle(double localX, double radius, double localXOffset, bool clockwise)
    {
        localX = localX + localXOffset;
        return clockwise ? -localX / radius : localX / radius;
    }

    internal static Point2D GetPointOnCirclePlane(double angle, double radius)
    {
        return (radius * Math.Cos(angle), radius * Math.Sin(angle));
    }

    internal static Point GetPointOnCircle(double localX, Point centre, Point normal, double radius, double localXOffset, bool clockwise)
    {
        var angle = Circle.LocalX2Angle(localX, radius, localXOffset, clockwise);
        var (origin, xAxis, yAxis) = GetCirclePlaneLcs(centre, normal);
        var localPoint = Circle.GetPointOnCirclePlane(angle, radius);
        return PointLocal2Global(localPoint, origin, xAxis, yAxis);
    }

    internal static Point2D GetPointOnCircle(double localX, Point2D centre, double radius, double localXOffset, bool clockwise)
    {
        var angle = Circle.LocalX2Angle(localX, radius, localXOffset, clockwise);
        // The 2D form skips the plane transform and measures the angle from the +x direction
        // around centre.
        return (centre.Item1 + radius * Math.Cos(angle), centre.Item2 + radius * Math.Sin(angle));
    }

    internal static Point GetCircleTangentAtPoint(Point point, Point centre, Point normal, bool clockwise)
    {
        var centreToPointVector = GetNormalized(Subtract(point, centre));
        // For normal (0,0,1) and a point at +x from the centre, counter-clockwise gives normal ×
        // radial = (0,1,0) and clockwise gives (0,-1,0); the result has unit length only when
        // normal is a unit vector perpendicular to the radius.
        return clockwise ? CrossProduct(centreToPointVector, normal) : CrossProduct(normal, centreToPointVector);
    }

    internal static Point[] GetAxisAtCirclePoint(Point point, Point centre, Point normal, bool clockwise, int axisPointingToCentre, bool invertAxisPointingToCentre)
    {
        var centreToPointVector = GetNormalized(Subtract(point, centre));
        var tangent = GetCircleTangentAtPoint(point, centre, normal, clockwise);

        // Local x is always the tangent. axisPointingToCentre picks whether y (1) or z (2) is
        // radial, pointing at the centre unless inverted, and the remaining axis is the cross
        // product that keeps the triad right-handed; other values throw NotImplementedException.
        switch (axisPointingToCentre)
        {
            case 1:
                if (invertAxisPointingToCentre)
                {
                    return [tangent, centreToPointVector, CrossProduct(tangent, centreToPointVector)];
                }
                else
                {
                    return [tangent, Inverse(centreToPointVector), CrossProduct(centreToPointVector, tangent)];
                }
            case 2:
                if (invertAxisPointingToCentre)
                {
                    return [tangent, CrossProduct(centreToPointVector, tangent), centreToPointVector];
                }
                else
                {
                    return [tangent, CrossProduct(tangent, centreToPointVector), Inverse(centreToPointVector)];
                }
            default:
                throw new NotImplementedException();
        }
    }
}
