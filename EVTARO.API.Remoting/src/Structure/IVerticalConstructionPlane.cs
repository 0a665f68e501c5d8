/*
 * Frame plane from IModel.GetFramesAsync, set by one 3D segment.
 */
using EVTARO.API.Remoting.Geometry;

namespace EVTARO.API.Remoting.Structure
{
	public interface IVerticalConstructionPlane : IConstructionPlane
	{
		ISegment3D DefinitionSegment { get; }
	}
}
