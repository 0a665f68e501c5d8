/*
 * One panel of a structural wall, as listed by IStructuralWall.Panels: thickness, alignment and
 * offset, front and back surface planes, top and bottom segments, concrete and cracking options,
 * end extensions and cover.
 */
using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;
using EVTARO.API.Remoting.Materials;

namespace EVTARO.API.Remoting.Structure
{
	public enum WallPanelAlignment
	{
		Unknown,
		Front,
		Back,
		Middle,
		User
	}

	/// <summary>
	/// Used for both BottomMinorRelease and TopMinorRelease, so each panel end takes one of these
	/// values.
	/// </summary>
	public enum WallPanelReleaseType
	{
		Unknown,
		Fixed,
		Pinned,
		Continuous
	}

	public interface IStructuralWallPanel : IIdentifiable, IHaveMaterial
	{
		double Thickness { get; }
		WallPanelAlignment Alignment { get; }
		double AlignmentOffset { get; }
		IPlane FrontSurfacePlane { get; }
		IPlane BackSurfacePlane { get; }
		ISegment3D TopSegment { get; }
		ISegment3D BottomSegment { get; }
		ConcreteType ConcreteType { get; }
		ConcreteDensityClass ConcreteDensityClass { get; }
		CrackedOption AssumeCracked { get; }
		double ExtensionLeftEnd { get; }
		double ExtensionRightEnd { get; }
		int ReinforcementLayers { get; }
		WallPanelReleaseType BottomMinorRelease { get; }
		WallPanelReleaseType TopMinorRelease { get; }
		double NominalCover { get; }
	}
}
