/*
 * Pile data returned by IModel.GetPilesAsync: placement by Position and Direction, flags for mat
 * or pile-cap piles, and a type giving name, length, dimension and shape.
 */
using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;

namespace EVTARO.API.Remoting.Structure
{
	public interface IPile : IEntity, IIndexed, IIdentifiable
	{
		bool IsMatPile { get; }
		bool IsPileCapPile { get; }
		IVector3D Direction { get; }
		IPoint3D Position { get; }
		IPileType PileType { get; }
	}

	public enum PileTypeShape
	{
		Unknown,
		Circular,
		Square
	}

	public interface IPileType
	{
		string Name { get; }
		double Length { get; }
		double Dimension { get; }
		PileTypeShape Shape { get; }
	}
}
