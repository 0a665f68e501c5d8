/*
 * Wraps one construction point group message in the same way. The index comes from the caller and
 * the id is converted. The coordinates are wrapped in a Point3D, and the Points indices are copied
 * into a new list, so Points does not follow later changes to the message. Size and
 * ShortDescription are taken as they are.
 */
using System.Collections.Generic;
using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;
using EVTARO.Rpc;

namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Read-only construction point group copied from its message.
    /// </summary>
    internal sealed class ConstructionPointGroup : IdentifiableAndIndexed, IConstructionPointGroup
    {
        public ConstructionPointGroup(int index, Rpc.Structure.ConstructionPointGroup group)
            : base(index, group.Id.ToApi())
        {
            Coordinates = new Point3D(group.Coordinates);
            Points = new List<int>(group.Points);
            Size = group.Size;
            ShortDescription = group.ShortDescription;
        }

        public EntityType EntityType => EntityType.ConstructionPointGroup;
        public IPoint3D Coordinates { get; }
        public IReadOnlyList<int> Points { get; }
        public double Size { get; }
        public string ShortDescription { get; }
    }
}
