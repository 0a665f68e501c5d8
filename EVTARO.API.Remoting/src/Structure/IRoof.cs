/*
 * Roof data from IModel.GetRoofsAsync: a planar area element with thickness, elastic and thermal
 * properties, and a roof shape.
 */
namespace EVTARO.API.Remoting.Structure
{
	public enum RoofType
	{
		Unknown,
		Auto,
		Flat,
		MonoPitch,
		DuoPitch,
		HipGable,
		HipMain,
		Mansard
	}

	public interface IRoof : IAreaElement, IEntity, IPlanarEntity
	{
		double Thickness { get; }
		double YoungModulus { get; }
		double ShearModulus { get; }
		double ThermalExpansionCoefficient { get; }
		RoofType Type { get; }
	}
}
