/*
 * Sloped construction plane from IModel.GetSlopesAsync, defined by a list of construction point
 * indices, with slope, plane type and slab thickness.
 */
using System.Collections.Generic;

namespace EVTARO.API.Remoting.Structure
{
	public enum PlaneType
	{
		Unknown,
		TopOfSteel,
		StructuralSlab,
		FinishedFoundation
	}

	public interface ISlopedConstructionPlane : IConstructionPlane
	{
		double Slope { get; }
		PlaneType Type { get; }
		IReadOnlyList<int> DefinitionConstructionPointIndices { get; }
		double SlabThickness { get; }
	}
}
