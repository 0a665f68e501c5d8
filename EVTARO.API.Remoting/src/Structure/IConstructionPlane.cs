using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;

namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Construction plane in structure
    /// </summary>
    public interface IConstructionPlane: IIndexed, IIdentifiable, IEntity
    {
        /// <summary>
        /// Name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Plane
        /// </summary>
        IPlane Plane { get; }
    }
}
