/*
 * Compares doubles with an absolute tolerance, so Greater(1.0000005, 1, 1e-06) is false because
 * the values count as equal.
 */
namespace EVTARO.Geometry.Operations;

internal static class Compare
{
    public static bool NotEqual(double val1, double val2, double epsilon)
    {
        double d = val1 - val2;
        return -epsilon > d || d > epsilon;
    }

    public static bool Greater(double val1, double val2, double epsilon)
    {
        return val1 > val2 && Compare.NotEqual(val1, val2, epsilon);
    }
}
