/*
 * Builds right-handed local axis triads, as arrays of X, Y and Z unit vectors, from a direction
 * and an optional roll about it.
 */
using static EVTARO.Geometry.Operations.Vector;
using Point = System.ValueTuple<double, double, double>;

namespace EVTARO.Geometry.Operations;

internal static class AxisTriad
{
    internal static Point[] CreateDefault(Point directionX)
    {
        // A direction shorter than 1e-06 has no usable orientation, so the global axes are
        // returned.
        if (Magnitude(directionX) < 1e-06)
        {
            return [GlobalX, GlobalY, GlobalZ];
        }

        directionX = GetNormalized(directionX);

        // Local Y is the normalized cross of X with global Z, and local Z completes the set; for X
        // = (1,0,0) this gives Y = (0,-1,0) and Z = (0,0,-1).
        var rotationPlaneNormal = CrossProduct(directionX, GlobalZ);
        if (Magnitude(rotationPlaneNormal) < 1e-06)
        {
            // X parallel to global Z makes the cross product vanish, so fixed triads are used:
            // upward X gives (Z, X, Y) and downward gives (-Z, X, -Y), both right-handed.
            return directionX.Item3 > 0 ? [GlobalZ, GlobalX, GlobalY] : [Vector.Inverse(GlobalZ), GlobalX, Vector.Inverse(GlobalY)];
        }

        var directionY = GetNormalized(rotationPlaneNormal);
        var directionZ = CrossProduct(directionX, directionY);
        return [directionX, directionY, directionZ];
    }

    internal static Point[] CreateInclined(Point directionX, double rotationAroundX)
    {
        var triad = AxisTriad.CreateDefault(directionX);
        if (Math.Abs(rotationAroundX) < 1e-06)
        {
            return triad;
        }

        return GetRotated(triad, 0, rotationAroundX);
    }

    internal static Point[] GetRotated(Point[] triad, int axisRotateAround, double angle)
    {
        var cosAngle = Math.Cos(angle);
        var sinAngle = Math.Sin(angle);

        // Copies the array so the caller's triad is unchanged. The axis at axisRotateAround stays
        // fixed, and the next two, taken cyclically, rotate in their plane: axis 0 turned by π/2
        // makes Y the old Z and Z the old -Y.
        Point[] rotatedTriad = [triad[0], triad[1], triad[2]];
        rotatedTriad[(axisRotateAround + 1) % 3] = Add(Multiply(triad[(axisRotateAround + 1) % 3], cosAngle), Multiply(triad[(axisRotateAround + 2) % 3], sinAngle));
        rotatedTriad[(axisRotateAround + 2) % 3] = Add(Multiply(triad[(axisRotateAround + 2) % 3], cosAngle), Multiply(triad[(axisRotateAround + 1) % 3], -sinAngle));
        return rotatedTriad;
    }
}
