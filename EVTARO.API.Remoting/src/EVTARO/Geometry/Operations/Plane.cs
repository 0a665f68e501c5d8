/*
 * Builds local coordinate systems on planes given by a normal, and maps plane coordinates to
 * global points.
 */
using static EVTARO.Geometry.Operations.Vector;
using Point = System.ValueTuple<double, double, double>;

namespace EVTARO.Geometry.Operations;

internal static class Plane
{
    internal static Point PointLocal2Global((double x, double y) point, Point origin, Point xAxis, Point yAxis)
    {
        return (origin.Item1 + xAxis.Item1 * point.x + yAxis.Item1 * point.y,
                    origin.Item2 + xAxis.Item2 * point.x + yAxis.Item2 * point.y,
                    origin.Item3 + xAxis.Item3 * point.x + yAxis.Item3 * point.y);
    }

    internal static (Point xDir, Point yDir) GetPlaneLocalAxis(Point normal, double rotation)
    {
        // Local x is horizontal, the normalized cross of global Z with the normal, and y is normal
        // × x; normal (1,0,0) gives x = (0,1,0) and y = (0,0,1). A normal along global Z instead
        // uses global X and ±global Y by the sign of its z.
        var unnormalizedXDir = CrossProduct(GlobalZ, normal);
        Point xdir, ydir;

        if (Magnitude(unnormalizedXDir) < 1e-06)
        {
            xdir = GlobalX;
            ydir = Multiply(GlobalY, Math.Sign(normal.Item3));
        }
        else
        {
            xdir = GetNormalized(unnormalizedXDir);
            ydir = CrossProduct(normal, xdir);
        }

        var sinA = Math.Sin(rotation);
        var cosA = Math.Cos(rotation);
        // Both axes are then turned by rotation radians within the plane, x towards y.
        return (Add(Multiply(xdir, cosA), Multiply(ydir, sinA)), Add(Multiply(ydir, cosA), Multiply(xdir, -sinA)));
    }

    internal static (Point origin, Point xAxis, Point yAxis) GetCirclePlaneLcs(Point centrePoint, Point normal)
    {
        var (xAxis, yAxis) = GetPlaneLocalAxis(normal, 0);
        return (centrePoint, xAxis, yAxis);
    }
}
