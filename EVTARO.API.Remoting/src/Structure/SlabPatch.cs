/*
 * Builds a read-only API copy of an RPC slab patch in one constructor pass: scalars are copied,
 * enums and Ids go through ToApi, and the centre, strips and intersection polygons are wrapped in
 * new Remoting objects. Unlike SlabOpening, it keeps its own Index and Id instead of passing them
 * to a base class. All three lists are filled eagerly, so each Strip and PolygonWithHoles2D is
 * built once here, not on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;
using EVTARO.API.Remoting.Reinforcement;
using static EVTARO.Rpc.Helpers;

namespace EVTARO.API.Remoting.Structure
{
  internal sealed class SlabPatch : ISlabPatch
  {
    public SlabPatch(int index, EVTARO.Rpc.Structure.SlabPatch slabPatch)
    {
      Index = index;
      Id = slabPatch.Id.ToApi();
      ConstructionPlaneIndex = slabPatch.ConstructionPlaneIndex;
      Centre = new Point2D(slabPatch.Centre);
      SizeX = slabPatch.SizeX;
      SizeY = slabPatch.SizeY;
      Surface = slabPatch.Surface.ToApi();
      SlabDepth = slabPatch.SlabDepth;
      // ToList runs the Id conversion now, so a null id collection from the RPC side throws
      // ArgumentNullException in the constructor rather than later.
      AssociatedSlabItemIds = slabPatch.AssociatedSlabItemIds.Select(id => id.ToApi()).ToList();
      CombineWithPanelReinforcement = slabPatch.CombineWithPanelReinforcement;
      Angle = slabPatch.Angle;
      UsePanelCover = slabPatch.UsePanelCover;
      Cover = slabPatch.Cover;
      HasOuterBarsInDirectionX = slabPatch.HasOuterBarsInDirectionX;
      ReinforcementType = slabPatch.ReinforcementType.ToApi();
      HasMainMeshInDirectionX = slabPatch.HasMainMeshInDirectionX;
      // Select yields Strip, and IEnumerable covariance lets the List<IStrip> constructor accept
      // it. Strips for X and Y are kept in separate lists, each in source order.
      StripsInDirectionX = new List<IStrip>(slabPatch.StripsInDirectionX
        .Select(strip => new Strip(strip)));
      StripsInDirectionY = new List<IStrip>(slabPatch.StripsInDirectionY
        .Select(strip => new Strip(strip)));
      SlabIntersections = new List<IPolygonWithHoles2D>(slabPatch.SlabIntersections
        .Select(polygonWithHoles2d => new PolygonWithHoles2D(polygonWithHoles2d)));
    }
    public int Index { get; }
    public Guid Id { get; }
    public EntityType EntityType => EntityType.SlabPatch;
    public int ConstructionPlaneIndex { get; }
    public IPoint2D Centre { get; }
    public double SizeX { get; }
    public double SizeY { get; }
    public SlabSurface Surface { get; }
    public double SlabDepth { get; }
    public IReadOnlyList<Guid> AssociatedSlabItemIds { get; }
    public bool CombineWithPanelReinforcement { get; }
    public double Angle { get; }
    public bool UsePanelCover { get; }
    public double Cover { get; }
    public bool HasOuterBarsInDirectionX { get; }
    public UsedReinforcement ReinforcementType { get; }
    public bool HasMainMeshInDirectionX { get; }
    public IReadOnlyList<IStrip> StripsInDirectionX { get; }
    public IReadOnlyList<IStrip> StripsInDirectionY { get; }
    public IReadOnlyList<IPolygonWithHoles2D> SlabIntersections { get; }
  }
}
