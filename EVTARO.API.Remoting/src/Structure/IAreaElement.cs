using System.Collections.Generic;

using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;

namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Area element in structure
    /// </summary>
    public interface IAreaElement: IIndexed, IIdentifiable, IEntity, IPlanarEntity
    {
        /// <summary>
        /// Definition construction point indices
        /// </summary>
        IReadOnlyList<int> DefinitionConstructionPointIndices { get; }

        /// <summary>
        /// Element plane
        /// </summary>
        IPlane ElementPlane { get; }
        /// <summary>
        /// Rotation angle
        /// </summary>
        double RotationAngle { get; }
    }
}
