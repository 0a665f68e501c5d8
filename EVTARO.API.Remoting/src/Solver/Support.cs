/*
 * Builds a support from its RPC message, passing the index and converted id to
 * IdentifiableAndIndexed and copying the position and orientation angles.
 */
using System.Linq;

using EVTARO.Rpc;

using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;

namespace EVTARO.API.Remoting.Solver
{
    internal class Support : IdentifiableAndIndexed, ISupport
    {
        private readonly SupportData _supportData;

        internal Support(global::EVTARO.Rpc.Solver.Support support) : base(support.Index, support.Id.ToApi())
        {
            Coordinates = new Point3D(support.Coordinates);
            Inclination = support.Inclination;
            Azimuth = support.Azimuth;
            Rotation = support.Rotation;
            // A message without SupportData yields a null Data property rather than an empty
            // SupportData object.
            _supportData = (support.SupportData is null) ? null : new SupportData(support.SupportData);
        }

        /// <summary>
        /// Constant, so every support reports EntityType.Support.
        /// </summary>
        public EntityType EntityType => EntityType.Support;

        public IPoint3D Coordinates { get; }

        public double Inclination { get; }

        public double Azimuth { get; }

        public double Rotation { get; }

        public ISupportData Data => _supportData;
    }
}
