/*
 * Adds only a definition segment to the ConstructionPlane base, converting it through the same
 * static Segment3DBase.ToApi used for wall panels. The index and base plane go to the base
 * constructor.
 */
using EVTARO.API.Remoting.Common;

namespace EVTARO.API.Remoting.Structure
{
  internal sealed class VerticalConstructionPlane : ConstructionPlane, IVerticalConstructionPlane
  {
    public VerticalConstructionPlane(int index,EVTARO.Rpc.Structure.VerticalConstructionPlane verticalConstructionPlane)
      : base(index, verticalConstructionPlane.BasePlane)
    {
      DefinitionSegment = Geometry.Segment3DBase.ToApi(verticalConstructionPlane.DefinitionSegment);
    }
    public override EntityType EntityType => EntityType.VerticalConstructionPlane;
    public Geometry.ISegment3D DefinitionSegment { get; }
  }
}
