/*
 * Reinforcement patch on a slab surface, from IModel.GetSlabPatchesAsync: a rectangle placed by
 * centre, size and angle, with cover and reinforcement settings. Bars come as strips in X and Y,
 * each a 2D outline with bar geometry, size and spacing. Slab items are linked here by Guid, while
 * ISlab lists its items by int index, so the two cannot be matched directly by value.
 */
using System.Collections.Generic;
using EVTARO.API.Remoting.Geometry;
using EVTARO.API.Remoting.Reinforcement;

namespace EVTARO.API.Remoting.Structure
{
	public enum SlabSurface
	{
		Unknown,
		Bottom,
		Top
	}

	public interface IStrip
	{
		IReadOnlyList<IPoint2D> Outline { get; }
		ReinforcementGeometry ReinforcementGeometry { get; }
		IReinforcementSize ReinforcementSize { get; }
		double BarDistance { get; }
	}

	public interface ISlabPatch : IEntity, IPlanarEntity
	{
		IPoint2D Centre { get; }
		double SizeX { get; }
		double SizeY { get; }
		SlabSurface Surface { get; }
		double SlabDepth { get; }
		IReadOnlyList<System.Guid> AssociatedSlabItemIds { get; }
		bool CombineWithPanelReinforcement { get; }
		double Angle { get; }
		bool UsePanelCover { get; }
		double Cover { get; }
		bool HasOuterBarsInDirectionX { get; }
		UsedReinforcement ReinforcementType { get; }
		bool HasMainMeshInDirectionX { get; }
		IReadOnlyList<IStrip> StripsInDirectionX { get; }
		IReadOnlyList<IStrip> StripsInDirectionY { get; }
		IReadOnlyList<IPolygonWithHoles2D> SlabIntersections { get; }
	}
}
