/*
 * Builds read-only API views of a solver result line from RPC messages: its 3D segment, the 1D and
 * 2D elements around it with their left and right lengths or areas, and the forces on each side.
 * `ResultLine` wraps the element info into lists once, in its constructor. It then filters those
 * lists each time a side is requested. 1D elements are chosen by their length on that side,
 * compared with the line's tolerance, while 2D elements are chosen only by their position value.
 * `ResultLineForces` stands apart and refers to its line only through `ResultLineIndex`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTARO.API.Remoting.Common;

namespace EVTARO.API.Remoting.Solver
{
    internal sealed class ResultLine : Indexed, IResultLine
    {
        private readonly IReadOnlyList<ResultLineElement1DInfo> _elements1d;
        private readonly IReadOnlyList<ResultLineElement2DInfo> _elements2d;
        /// <summary>
        /// Used only as the comparison tolerance when deciding whether a 1D element has length on a
        /// side.
        /// </summary>
        private readonly double _toleranceNodeOnLine;

        internal ResultLine(Rpc.Solver.ResultLine resultLine) : base(resultLine.Index)
        {
            Segment = new Geometry.Segment3D(resultLine.Segment);
            // The wrappers are built once here, so the side queries below enumerate these lists
            // and not the RPC message.
            _elements1d = new List<ResultLineElement1DInfo>(resultLine.Element1DInfo.Select(info => new ResultLineElement1DInfo(info)));
            _elements2d = new List<ResultLineElement2DInfo>(resultLine.Element2DInfo.Select(info => new ResultLineElement2DInfo(info)));
            _toleranceNodeOnLine = resultLine.ToleranceNodeOnLine;
        }

        public Geometry.ISegment3D Segment { get; }

        /// <summary>
        /// Returns a lazy filtered view. An element is listed for a side when `Compare.Greater`
        /// judges its length on that side to be above zero within `_toleranceNodeOnLine`. An
        /// element with length on both sides appears in both results. Any side value other than
        /// `Left` or `Right` gives an empty sequence.
        /// </summary>
        public IEnumerable<IResultLineElement1DInfo> GetElement1DInfo(ResultLineSide side)
        {
            switch (side)
            {
                case ResultLineSide.Left:
                    return _elements1d.Where(info => EVTARO.Geometry.Operations.Compare.Greater(info.GetLength(ResultLineSide.Left), 0, _toleranceNodeOnLine));
                case ResultLineSide.Right:
                    return _elements1d.Where(info => EVTARO.Geometry.Operations.Compare.Greater(info.GetLength(ResultLineSide.Right), 0, _toleranceNodeOnLine));
                default:
                    return Enumerable.Empty<IResultLineElement1DInfo>();
            }
        }

        /// <summary>
        /// The choice rests on `PositionAroundResultLine` alone; the stored areas are not
        /// consulted. An element whose position is in neither the left pair nor the right pair
        /// appears on neither side.
        /// </summary>
        public IEnumerable<IResultLineElement2DInfo> GetElement2DInfo(ResultLineSide side)
        {
            switch (side)
            {
                case ResultLineSide.Left:
                    return _elements2d.Where(info => info.IsLeft());
                case ResultLineSide.Right:
                    return _elements2d.Where(info => info.IsRight());
                default:
                    return Enumerable.Empty<IResultLineElement2DInfo>();
            }
        }
    }

    internal sealed class ResultLineElement1DInfo : IResultLineElement1DInfo
    {
        private readonly double _lengthLeft;
        private readonly double _lengthRight;

        internal ResultLineElement1DInfo(Rpc.Solver.ResultLineElement1dInfo resultLineElement1DInfo)
        {
            Element1DIndex = resultLineElement1DInfo.ElementIndex;
            _lengthLeft = resultLineElement1DInfo.LengthLeft;
            _lengthRight = resultLineElement1DInfo.LengthRight;
        }

        public int Element1DIndex { get; } 

        /// <summary>
        /// `Left` and `Right` return the lengths copied from the message. Any other side value
        /// falls through the switch and returns 0.
        /// </summary>
        public double GetLength(ResultLineSide side)
        {
            switch (side)
            {
                case ResultLineSide.Left:
                    return _lengthLeft;
                case ResultLineSide.Right:
                    return _lengthRight;
            }
            return 0;
        }
    }

    internal sealed class ResultLineElement2DInfo : IResultLineElement2DInfo
    {
        private readonly double _areaLeft;
        private readonly double _areaRight;

        internal ResultLineElement2DInfo(Rpc.Solver.ResultLineElement2dInfo resultLineElement2DInfo)
        {
            Element2DIndex = resultLineElement2DInfo.ElementIndex;
            _areaLeft = resultLineElement2DInfo.AreaLeft;
            _areaRight = resultLineElement2DInfo.AreaRight;
            PositionAroundResultLine = resultLineElement2DInfo.PositionAroundResultLine;
        }

        /// <summary>
        /// Kept as the RPC enum and internal, because only `IsLeft` and `IsRight` read it to place
        /// the element on a side.
        /// </summary>
        internal Rpc.Enums.PositionAroundResultLine PositionAroundResultLine { get; }

        /// <summary>
        /// Both `PositionAroundResultLineLeft` and `PositionAroundResultLineOnLeft` count as left.
        /// `IsRight` below uses the matching right pair, so the two tests never both hold for one
        /// value.
        /// </summary>
        internal bool IsLeft() => PositionAroundResultLine == Rpc.Enums.PositionAroundResultLine.PositionAroundResultLineLeft
                                || PositionAroundResultLine == Rpc.Enums.PositionAroundResultLine.PositionAroundResultLineOnLeft;

        internal bool IsRight() => PositionAroundResultLine == Rpc.Enums.PositionAroundResultLine.PositionAroundResultLineRight
                                || PositionAroundResultLine == Rpc.Enums.PositionAroundResultLine.PositionAroundResultLineOnRight;

        public int Element2DIndex { get; }

        /// <summary>
        /// Like `GetLength`, this returns the stored area for `Left` or `Right` and 0 for any other
        /// side value.
        /// </summary>
        public double GetArea(ResultLineSide side)
        {
            switch (side)
            {
                case ResultLineSide.Left:
                    return _areaLeft;
                case ResultLineSide.Right:
                    return _areaRight;
            }
            return 0;
        }
    }

    /// <summary>
    /// Holds the left and right forces for the result line named by `ResultLineIndex`, each wrapped
    /// as a `Force3DGlobal`. The two wall axial reduction values are copied unchanged.
    /// </summary>
    internal sealed class ResultLineForces : IResultLineForces
    {
        internal ResultLineForces(Rpc.Solver.ResultLineForces resultLineForces)
        {
            ResultLineIndex = resultLineForces.ResultLineIndex;
            LeftForce = new Loading.Force3DGlobal(resultLineForces.LeftForce);
            RightForce = new Loading.Force3DGlobal(resultLineForces.RightForce);
            LeftWallAxialReduceBy = resultLineForces.LeftWallAxialReduceBy;
            RightWallAxialReduceBy = resultLineForces.RightWallAxialReduceBy;
        }

        public int ResultLineIndex { get; }

        public Loading.IForce3DGlobal LeftForce { get; }

        public Loading.IForce3DGlobal RightForce { get; }

        public double LeftWallAxialReduceBy { get; }

        public double RightWallAxialReduceBy { get; }
    }
}
