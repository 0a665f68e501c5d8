/*
 * One slab item from IModel.GetSlabItemsAsync: an outline of edges, each a 2D segment with a
 * linear flag and a curvature, plus depth, vertical offset, top and bottom cover, and optional
 * column-drop and overhang data.
 */
using System.Collections.Generic;
using EVTARO.API.Remoting.Geometry;

namespace EVTARO.API.Remoting.Structure
{
	public interface ISlabItem : IAreaElement, IEntity, IPlanarEntity
	{
		IReadOnlyList<ISlabItemEdge> Edges { get; }
		bool OverridesSlabDepth { get; }
		double Depth { get; }
		double VerticalOffset { get; }
		bool IsColumnDrop { get; }
		double ColumnDropPlanBreadth { get; }
		double ColumnDropPlanDepth { get; }
		bool IsOverhang { get; }
		ISlabItemOverhangData OverhangData { get; }
		double TopCover { get; }
		double BottomCover { get; }
	}

	public interface ISlabItemEdge
	{
		ISegment2D Segment { get; }
		bool IsLinear { get; }
		double Curvature { get; }
	}

	public interface ISlabItemOverhangData
	{
		bool IsEdgeParallel { get; }
		double Curvature { get; }
		bool IsTapered { get; }
		double Width1 { get; }
		double Width2 { get; }
	}
}
