/*
 * Wraps one construction point message. The base class receives the index given by the caller,
 * which Model takes from the message's own Index, and the id converted to the API form. Name,
 * coordinates and group index are copied once, and EntityType is fixed.
 */
using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;
using EVTARO.Rpc;

namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Read-only construction point copied from its message.
    /// </summary>
    internal sealed class ConstructionPoint : IdentifiableAndIndexed, IConstructionPoint
    {
        public ConstructionPoint(int index, Rpc.Structure.ConstructionPoint constructionPoint)
            : base(index, constructionPoint.Id.ToApi())
        {
            Name = constructionPoint.Name;
            Coordinates = new Point3D(constructionPoint.Coordinates);
            GroupIndex = constructionPoint.GroupIndex;
        }

        public EntityType EntityType => EntityType.ConstructionPoint;
        public string Name { get; }
        public IPoint3D Coordinates { get; }
        public int GroupIndex { get; }
    }
}
