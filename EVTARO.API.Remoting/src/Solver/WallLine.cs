/*
 * Wraps one solver wall line message as an immutable, indexed object. The constructor copies the
 * segment into a Segment3D and turns every station message into a Station, held in a list built
 * once so reading Stations does not redo the conversion. It converts the source entity type to the
 * API enum and keeps both source indices unchanged.
 */
using System.Collections.Generic;
using System.Linq;

using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;

namespace EVTARO.API.Remoting.Solver
{
    internal sealed class WallLine : Indexed, IWallLine
    {
        internal WallLine(Rpc.Solver.WallLine wallLine) : base(wallLine.Index)
        {
            Segment = new Segment3D(wallLine.Segment);
            Stations = wallLine.Stations.Select(station => new Station(station)).ToList();
            SourceEntityType = API.Remoting.EnumExtensions.ToApi(wallLine.SourceEntityType);
            SourceEntityIndex = wallLine.SourceEntityIndex;
            SourceEntitySpanIndex = wallLine.SourceEntitySpanIndex;
        }

        public ISegment3D Segment { get; }

        public IReadOnlyList<IStation> Stations { get; }

        public EntityType SourceEntityType { get; }

        public int SourceEntityIndex { get; }

        public int SourceEntitySpanIndex { get; }
    }
}
