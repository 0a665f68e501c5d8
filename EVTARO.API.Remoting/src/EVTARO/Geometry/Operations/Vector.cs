/*
 * Provides the vector arithmetic shared by the geometry helpers, on value tuples of three doubles,
 * with 2D overloads for some operations. Every method returns a new tuple, and the class keeps no
 * state besides the three global unit axes.
 */
using Point = System.ValueTuple<double, double, double>;

namespace EVTARO.Geometry.Operations;

internal static class Vector
{
    internal static double DotProduct(Point v0, Point v1)
    {
        return v0.Item1 * v1.Item1 + v0.Item2 * v1.Item2 + v0.Item3 * v1.Item3;
    }

    internal static Point CrossProduct(Point v0, Point v1)
    {
        // Right-handed: GlobalX × GlobalY gives GlobalZ, and swapping the arguments negates the
        // result.
        return (v0.Item2 * v1.Item3 - v0.Item3 * v1.Item2,
                  v0.Item3 * v1.Item1 - v0.Item1 * v1.Item3,
                  v0.Item1 * v1.Item2 - v0.Item2 * v1.Item1);
    }

    internal static double MagnitudeSquared(Point vector)
    {
        return (vector.Item1 * vector.Item1 + vector.Item2 * vector.Item2 + vector.Item3 * vector.Item3);
    }

    internal static double MagnitudeSquared((double X, double Y) vector)
    {
        return (vector.X * vector.X + vector.Y * vector.Y);
    }

    internal static double Magnitude(Point vector)
    {
        return Math.Sqrt(MagnitudeSquared(vector));
    }

    internal static double Magnitude((double X, double Y) vector)
    {
        return Math.Sqrt(MagnitudeSquared(vector));
    }

    internal static Point GetNormalized(Point vector)
    {
        double magnitude = Magnitude(vector);
        // Vectors shorter than 1e-06 are returned unscaled, so a zero vector stays zero instead of
        // dividing by zero, and (1e-07,0,0) keeps its length rather than becoming a unit vector.
        double scale = magnitude < 1e-06 ? 1 : 1 / magnitude;
        return (vector.Item1 * scale, vector.Item2 * scale, vector.Item3 * scale);
    }

    internal static Point GlobalX { get; } = (1, 0, 0);
    internal static Point GlobalY { get; } = (0, 1, 0);
    internal static Point GlobalZ { get; } = (0, 0, 1);

    internal static Point Add(Point v0, Point v1)
    {
        return (v0.Item1 + v1.Item1, v0.Item2 + v1.Item2, v0.Item3 + v1.Item3);
    }

    internal static Point Subtract(Point v0, Point v1)
    {
        return (v0.Item1 - v1.Item1, v0.Item2 - v1.Item2, v0.Item3 - v1.Item3);
    }

    internal static Point Multiply(Point v, double factor)
    {
        return (v.Item1 * factor, v.Item2 * factor, v.Item3 * factor);
    }

    internal static Point Inverse(Point vector)
    {
        return (-vector.Item1, -vector.Item2, -vector.Item3);
    }

    internal static (double x, double y) Add((double x, double y) v0, (double x, double y) v1)
    {
        return (v0.x + v1.x, v0.y + v1.y);
    }

    internal static (double x, double y) Subtract((double x, double y) v0, (double x, double y) v1)
    {
        return (v0.x - v1.x, v0.y - v1.y);
    }

    internal static (double x, double y) Multiply((double x, double y) v, double factor)
    {
        return (v.x * factor, v.y * factor);
    }
}
