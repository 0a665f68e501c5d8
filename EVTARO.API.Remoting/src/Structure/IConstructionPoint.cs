using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;

namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Construction point in structure
    /// </summary>
    public interface IConstructionPoint : IEntity, IIndexed, IIdentifiable
    {
        /// <summary>
        /// Name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Coordinates of construction point in the referenced construction plane
        /// </summary>
        IPoint3D Coordinates { get; }

        /// <summary>
        /// Index of element group to which this point belongs. It is assigned either after the model is 'meshed'
        /// or through pre-defined configuration. In case of latter, this grouping indication is overridden after model is 'meshed'
        /// </summary>
        int GroupIndex { get; }
    }
}
