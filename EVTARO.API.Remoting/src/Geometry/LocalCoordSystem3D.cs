/*
 * Holds an origin point and an axis triad, stored unchanged and unchecked, exposed read-only.
 */
namespace EVTARO.API.Remoting.Geometry
{
    internal class LocalCoordSystem3D : ILocalCoordSystem3D
    {
        internal LocalCoordSystem3D(IPoint3D origin, IAxisTriad axis)
        {
            Origin = origin;
            Axis = axis;
        }

        public IPoint3D Origin { get; }
        public IAxisTriad Axis { get; }
    }
}
