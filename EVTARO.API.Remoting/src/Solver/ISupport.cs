using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of the support
    /// </summary>
    public interface ISupport : IEntity, IIndexed, IIdentifiable
    {
        /// <summary>
        /// Coordinates in global axis system
        /// </summary>
        IPoint3D Coordinates { get; }

        /// <summary>
        /// Inclination in degree
        /// </summary>
        double Inclination { get; }

        /// <summary>
        /// Azimuth in degree
        /// </summary>
        double Azimuth { get; }

        /// <summary>
        /// Rotation in degree
        /// </summary>
        double Rotation { get; }

        /// <summary>
        /// Ground support
        /// </summary>
        ISupportData Data { get; }
    }
}
