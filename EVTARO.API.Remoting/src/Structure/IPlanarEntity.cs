/*
 * Lets a planar entity report the int index of its construction plane.
 */
namespace EVTARO.API.Remoting.Structure
{
	public interface IPlanarEntity
	{
		int ConstructionPlaneIndex { get; }
	}
}
