/*
 * Structural wall from IModel.GetStructuralWallsAsync: a planar area element made of panels, with
 * wall kind, material type, fabrication, support data and mesh settings. The wall itself has no
 * thickness or material, so those values are read from each IStructuralWallPanel in Panels.
 */
using System.Collections.Generic;
using EVTARO.API.Remoting.Materials;
using EVTARO.API.Remoting.Reinforcement;
using EVTARO.API.Remoting.Solver;

namespace EVTARO.API.Remoting.Structure
{
	public enum StructuralWallType
	{
		Unknown,
		MeshedShearWall,
		MidPierShearWall,
		BearingWall,
		ShearOnlyWall
	}

	public enum MeshType
	{
		Unknown,
		QuadDominant,
		QuadOnly,
		Triangular
	}

	public interface IStructuralWall : IAreaElement, IEntity, IPlanarEntity
	{
		string Name { get; }
		StructuralWallType Type { get; }
		IReadOnlyList<IStructuralWallPanel> Panels { get; }
		ISupportData SupportData { get; }
		MaterialType MaterialType { get; }
		MeshType MeshType { get; }
		MemberFabrication Fabrication { get; }
		bool ReinforcementApplicable { get; }
		double MeshHorizontalSize { get; }
		double MeshVerticalSize { get; }
		bool GenerateSupport { get; }
	}
}
