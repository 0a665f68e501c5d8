using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;
using EVTARO.Rpc;

namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Shared part of the horizontal, vertical and sloped construction planes, built from the
    /// plane message's BasePlane.
    /// </summary>
    internal abstract class ConstructionPlane : IdentifiableAndIndexed, IConstructionPlane
    {
        protected ConstructionPlane(int index, Rpc.Structure.ConstructionPlane basePlane)
            : base(index, basePlane.Id.ToApi())
        {
            Name = basePlane.Name;
            Plane = new Geometry.Plane(basePlane.Plane);
        }

        public abstract EntityType EntityType { get; }
        public string Name { get; }
        public IPlane Plane { get; }
    }
}
