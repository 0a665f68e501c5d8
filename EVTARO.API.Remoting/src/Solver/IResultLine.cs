using System.Collections.Generic;

using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface of result line
    /// </summary>
    public interface IResultLine : IIndexed
    {
        /// <summary>
        /// Line segment
        /// </summary>
        ISegment3D Segment { get; }

        /// <summary>
        /// Get 1D-elements info
        /// </summary>
        /// <param name="side">Side, left or right</param>
        IEnumerable<IResultLineElement1DInfo> GetElement1DInfo(ResultLineSide side);

        /// <summary>
        /// Get 2D-elements info
        /// </summary>
        /// <param name="side">Side, left or right</param>
        IEnumerable<IResultLineElement2DInfo> GetElement2DInfo(ResultLineSide side);
    }
}
