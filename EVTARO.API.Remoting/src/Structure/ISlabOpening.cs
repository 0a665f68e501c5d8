/*
 * Opening in a slab, either circular or rectangular, placed by a 2D centre with width, height,
 * angle and radius.
 */
using EVTARO.API.Remoting.Geometry;

namespace EVTARO.API.Remoting.Structure
{
	public enum SlabOpeningType
	{
		Unknown,
		Circular,
		Rectangular
	}

	public interface ISlabOpening : IEntity, IPlanarEntity
	{
		SlabOpeningType OpeningType { get; }
		IPoint2D Centre { get; }
		double Width { get; }
		double Height { get; }
		double Angle { get; }
		double Radius { get; }
	}
}
