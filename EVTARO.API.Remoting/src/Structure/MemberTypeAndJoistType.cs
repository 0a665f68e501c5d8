/*
 * Member kinds, as passed to IModel.CreateMemberAsync, and joist kinds; Unknown comes first in
 * each, so it is their default value.
 */
namespace EVTARO.API.Remoting.Structure
{
	public enum MemberType
	{
		Unknown,
		Beam,
		Column,
		Brace,
		SteelJoist,
		GablePost,
		ParapetPost,
		Tie,
		EavesBeam,
		Purlin,
		Rail,
		TrussMemberTop,
		TrussMemberBottom,
		TrussMemberSide,
		TrussInternal,
		AnalysisElement,
		WallBeamElement,
		WallColumnElement,
		WallMeshBeamElement,
		BearingWallBeam,
		BearingWallColumn
	}

	public enum JoistType
	{
		Unknown,
		Standard,
		Special,
		Girder
	}
}
