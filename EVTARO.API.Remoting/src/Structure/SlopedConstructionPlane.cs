/*
 * Adds the slope, plane type, slab thickness and defining point indices on top of the
 * ConstructionPlane base, which receives the index and the RPC base plane.
 */
using System.Collections.Generic;
using EVTARO.API.Remoting.Common;

namespace EVTARO.API.Remoting.Structure
{
  internal sealed class SlopedConstructionPlane : ConstructionPlane, ISlopedConstructionPlane
  {
    public SlopedConstructionPlane(int index,EVTARO.Rpc.Structure.SlopedConstructionPlane slopedConstructionPlane)
      : base(index, slopedConstructionPlane.BasePlane)
    {
      Slope = slopedConstructionPlane.Slope;
      Type = slopedConstructionPlane.PlaneType.ToApi();
      // The indices are copied into a new list, so the exposed read-only view does not follow the
      // RPC collection. They stay plain ints and are not resolved to objects.
      DefinitionConstructionPointIndices = 
        new List<int>(slopedConstructionPlane.DefinitionConstructionPointIndices);
      SlabThickness = slopedConstructionPlane.SlabThickness;
    }
    public override EntityType EntityType => EntityType.SlopedConstructionPlane;
    public double Slope { get; }
    public PlaneType Type { get; }
    public IReadOnlyList<int> DefinitionConstructionPointIndices { get; }
    public double SlabThickness { get; }
  }
}
