using System.Collections.Generic;

using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;

namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Construction point group in structure
    /// </summary>
    public interface IConstructionPointGroup : IEntity, IIndexed, IIdentifiable
    {
        /// <summary>
        /// Coordinates of grouped construction point group in the referenced construction plane
        /// </summary>
        IPoint3D Coordinates { get; }

        /// <summary>
        /// List of construction point indices
        /// </summary>
        IReadOnlyList<int> Points { get; }

        /// <summary>
        /// Size of construction point group
        /// </summary>
        double Size { get; }

        /// <summary>
        /// Short descriptive information of construction point group
        /// </summary>
        string ShortDescription { get; }
    }
}
