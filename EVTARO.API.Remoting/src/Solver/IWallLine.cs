using System.Collections.Generic;

using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of wall line
    /// </summary>
    public interface IWallLine : IIndexed
    {
        /// <summary>
        /// Source segment
        /// </summary>
        ISegment3D Segment { get; }

        /// <summary>
        /// Stations along the line
        /// </summary>
        IReadOnlyList<IStation> Stations { get; }

        /// <summary>
        /// Source entity type
        /// </summary>
        EntityType SourceEntityType { get; }

        /// <summary>
        /// Source entity index
        /// </summary>
        int SourceEntityIndex { get; }

        /// <summary>
        /// Source entity span
        /// </summary>
        int SourceEntitySpanIndex { get; }
    }
}
