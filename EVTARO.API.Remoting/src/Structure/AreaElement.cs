/*
 * Holds the part that every area element copies from its message. The base class gets the index
 * passed in and the message id converted to the API form. Each subclass must supply EntityType.
 */
using System.Collections.Generic;
using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;
using EVTARO.Rpc;

namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Shared part of the area elements (roofs, slab items, wind walls, structural walls), built
    /// from the element message's AreaElement.
    /// </summary>
    internal abstract class AreaElement : IdentifiableAndIndexed, IAreaElement
    {
        protected AreaElement(int index, Rpc.Structure.AreaElement areaElement)
            : base(index, areaElement.Id.ToApi())
        {
            ConstructionPlaneIndex = areaElement.ConstructionPlaneIndex;
            // A new list is filled with the message's indices, so later changes to the message's
            // repeated field do not reach DefinitionConstructionPointIndices.
            DefinitionConstructionPointIndices = new List<int>(areaElement.DefinitionConstructionPointIndices);
            ElementPlane = new Plane(areaElement.ElementPlane);
            RotationAngle = areaElement.RotationAngle;
        }

        public abstract EntityType EntityType { get; }
        public int ConstructionPlaneIndex { get; }
        public IReadOnlyList<int> DefinitionConstructionPointIndices { get; }
        public IPlane ElementPlane { get; }
        public double RotationAngle { get; }
    }
}
