/*
 * Wraps an RPC slab opening as a read-only API object. The index and converted Id go to the
 * IdentifiableAndIndexed base, and the constructor copies the type, centre and four dimensions
 * once, so later changes to the RPC object do not show here.
 */
using System;
using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;
using static EVTARO.Rpc.Helpers;

namespace EVTARO.API.Remoting.Structure
{
  internal sealed class SlabOpening : IdentifiableAndIndexed, ISlabOpening
  {
    public SlabOpening(int index,EVTARO.Rpc.Structure.SlabOpening slabOpening) 
      : base(index, slabOpening.Id.ToApi())
    {
      OpeningType = slabOpening.Type.ToApi();
      Centre = new Point2D(slabOpening.Centre);
      Width = slabOpening.Width;
      Height = slabOpening.Height;
      Angle = slabOpening.Angle;
      Radius = slabOpening.Radius;
    }
    public EntityType EntityType => EntityType.SlabOpening;
    /// <summary>
    /// Reading this always throws NotSupportedException, because an opening stores no plane index
    /// and callers using the shared interface must not ask for one.
    /// </summary>
    public int ConstructionPlaneIndex => throw new NotSupportedException();
    public SlabOpeningType OpeningType { get; }
    public IPoint2D Centre { get; }
    public double Width { get; }
    public double Height { get; }
    public double Angle { get; }
    public double Radius { get; }
  }
}
