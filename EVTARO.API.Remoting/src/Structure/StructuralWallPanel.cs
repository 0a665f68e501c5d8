/*
 * Maps an RPC wall panel into a read-only API object that has no index or entity type. Planes,
 * segments and the material are wrapped in Remoting types, enums pass through ToApi, and numbers
 * are copied unchanged, all in the constructor.
 */
using System;
using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;
using EVTARO.API.Remoting.Materials;
using Segment3DBase = EVTARO.API.Remoting.Geometry.Segment3DBase;
using static EVTARO.Rpc.Helpers;


namespace EVTARO.API.Remoting.Structure
{
  internal sealed class StructuralWallPanel : IStructuralWallPanel
  {
    public StructuralWallPanel(EVTARO.Rpc.Structure.StructuralWallPanel wallPanel)
    {
      Id = wallPanel.Id.ToApi();
      Thickness = wallPanel.Thickness;
      Alignment = wallPanel.Alignment.ToApi();
      AlignmentOffset = wallPanel.AlignmentOffset;
      // Each surface plane gets its own Plane wrapper and is taken exactly as sent. The
      // constructor derives neither plane from Thickness or AlignmentOffset.
      FrontSurfacePlane = new Plane(wallPanel.FrontSurfacePlane);
      BackSurfacePlane = new Plane(wallPanel.BackSurfacePlane);
      TopSegment = Segment3DBase.ToApi(wallPanel.TopSegment);
      BottomSegment = Segment3DBase.ToApi(wallPanel.BottomSegment);
      ConcreteType = wallPanel.ConcreteType.ToApi();
      ConcreteDensityClass = wallPanel.ConcreteDensityClass.ToApi();
      // The class name is written out in full so that the Remoting Material class is built here,
      // wrapping the RPC material.
      Material = new EVTARO.API.Remoting.Materials.Material(wallPanel.Material);
      AssumeCracked = wallPanel.AssumeCracked.ToApi();
      ExtensionLeftEnd = wallPanel.ExtensionLeftEnd;
      ExtensionRightEnd = wallPanel.ExtensionRightEnd;
      // The layer count is a plain int, copied with no conversion or range check.
      ReinforcementLayers = wallPanel.ReinforcementLayers;
      BottomMinorRelease = wallPanel.BottomMinorRelease.ToApi();
      TopMinorRelease = wallPanel.TopMinorRelease.ToApi();
      NominalCover = wallPanel.NominalCover;
    }
    public Guid Id { get; }
    public IMaterial Material { get; }
    public double Thickness { get; }
    public WallPanelAlignment Alignment { get; }
    public double AlignmentOffset { get; }
    public IPlane FrontSurfacePlane { get; }
    public IPlane BackSurfacePlane { get; }
    public ISegment3D TopSegment { get; }
    public ISegment3D BottomSegment { get; }
    public ConcreteType ConcreteType { get; }
    public ConcreteDensityClass ConcreteDensityClass { get; }
    public CrackedOption AssumeCracked { get; }
    public double ExtensionLeftEnd { get; }
    public double ExtensionRightEnd { get; }
    public int ReinforcementLayers { get; }
    public WallPanelReleaseType BottomMinorRelease { get; }
    public WallPanelReleaseType TopMinorRelease { get; }
    public double NominalCover { get; }
  }
}
