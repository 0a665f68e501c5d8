using System;

using EVTARO.API.Remoting.Common;

namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Horizontal Construction plane
    /// </summary>
    public interface IHorizontalConstructionPlane : IConstructionPlane
    {
        /// <summary>
        /// Short reference
        /// </summary>
        string ShortReference { get; }
        /// <summary>
        /// Long reference
        /// </summary>
        string LongReference { get; }
        /// <summary>
        /// Level of the plane
        /// </summary>
        double Level { get; }
        /// <summary>
        /// Z index of the plane
        /// </summary>
        int ZIndex { get; }
        /// <summary>
        /// Floor plane state
        /// </summary>
        bool Floor { get; }
        /// <summary>
        /// Plane type
        /// </summary>
        PlaneType Type { get; }
        /// <summary>
        /// Slab thickness
        /// </summary>
        double SlabThickness { get; }
        /// <summary>
        /// Unique source id of the plane
        /// </summary>
        Guid SourcePlaneId { get; }
    }
}
