using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;
using EVTARO.API.Remoting.Loading;
using EVTARO.API.Remoting.Materials;
using EVTARO.API.Remoting.Solver;

namespace EVTARO.API.Remoting.Structure
{
	/// <summary>
	/// View of a structural model held by a remote service, with the calls that add to it; every fetch is asynchronous
	/// and returns a fresh sequence per call.
	/// </summary>
	public interface IModel
	{
		Guid Id { get; }

		/// <summary>
		/// Returns the collection of entities of the given type, as the remote side reports it.
		/// </summary>
		Task<IEntityCollection> GetEntityCollectionAsync ( EntityType entityType );

		// Construction points
		Task<IEnumerable <IConstructionPoint>> GetConstructionPointsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default);
		/// <summary>
		/// Indexed fetches take an optional set of indices; the default leaves the indices unset
		/// instead of passing an empty list.
		/// </summary>
		Task<IEnumerable <IConstructionPointGroup>> GetConstructionPointGroupsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default);

		// Construction planes
		Task<IEnumerable <IHorizontalConstructionPlane>> GetLevelsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default);
		Task<IEnumerable <IVerticalConstructionPlane>> GetFramesAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default);
		Task<IEnumerable <ISlopedConstructionPlane>> GetSlopesAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default);

		// Loadcases
		Task<IEnumerable <ILoadcase>> GetLoadcaseAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default);
		/// <summary>
		/// Combinations and envelopes use the same optional index filter as plain loadcases.
		/// </summary>
		Task<IEnumerable <ICombination>> GetCombinationAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default);
		Task<IEnumerable <IEnvelope>> GetEnvelopeAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default);

		// Member
		Task<IEnumerable <IMember>> GetMemberAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default);

		// Slab
		Task<IEnumerable <ISlab>> GetSlabsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default);
		Task<IEnumerable <ISlabItem>> GetSlabItemsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default);
		Task<IEnumerable <ISlabOpening>> GetSlabOpeningsAsync ( IEnumerable<int> indices = default, CancellationToken cancellationToken = default );

		// Roof
		Task<IEnumerable <IRoof>> GetRoofsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default);

		// Walls
		Task<IEnumerable <IStructuralWall>> GetStructuralWallsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default);
		Task<IEnumerable <ISlabPatch>> GetSlabPatchesAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default);
		Task<IEnumerable <IWindWall>> GetWindWallsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default);

		// Solver
		Task<IEnumerable <ISupport>> GetSupportsAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default);
		Task<IEnumerable <IPile>> GetPilesAsync(IEnumerable<int> indices = default, CancellationToken cancellationToken = default);
		/// <summary>
		/// Unlike the other fetches, this one is keyed by analysis type, not index, and takes no
		/// cancellation token, so the call cannot be cancelled from the client.
		/// </summary>
		Task<IEnumerable <EVTARO.API.Remoting.Solver.IModel>> GetSolverModelsAsync ( IEnumerable < AnalysisType > analysis);

		// Catalogs
		Sections.ISectionFactory SectionFactory { get; }
		IMaterialFactory MaterialFactory { get; }

		// Creation: each call adds to the model and returns what the model now holds.
		Task<IConstructionPoint> CreateConstructionPointAsync(double x, double y, double z, CancellationToken cancellationToken = default);
		/// <summary>
		/// A member of one span. Section null and type MemberType.AnalysisElement for a rigid link.
		/// Releases: the DegreeOfFreedom flags released at each end (Free = none).
		/// </summary>
		Task<IMember> CreateMemberAsync(MemberType type, IConstructionPoint start, IConstructionPoint end, Sections.ISection? section, IMaterial? material, double rotationAngle, DegreeOfFreedom startReleases, DegreeOfFreedom endReleases, CancellationToken cancellationToken = default);
		Task<ISupport> CreateSupportAsync(IConstructionPoint point, DegreeOfFreedom restrained, CancellationToken cancellationToken = default);
		Task<ILoadcase> CreateLoadcaseAsync(string name, LoadcaseType type, CancellationToken cancellationToken = default);
		/// <summary>
		/// Strength true: the factors are strength factors; false: service factors.
		/// </summary>
		Task<ICombination> CreateCombinationAsync(string name, IEnumerable<KeyValuePair<ILoadcase, double>> terms, bool strength, CancellationToken cancellationToken = default);
		/// <summary>
		/// A load on a span. load.Type Force: a point load at StartPosition with StartValue; otherwise
		/// distributed from StartPosition to EndPosition (fractions of the span) with StartValue to EndValue.
		/// </summary>
		Task CreateMemberLoadAsync(IMemberSpan span, ILoadcase loadcase, Loading.Create.MemberLoadParams load, CancellationToken cancellationToken = default);
		/// <summary>
		/// A load at a construction point: global forces and moments.
		/// </summary>
		Task CreatePointLoadAsync(IConstructionPoint point, ILoadcase loadcase, double fx, double fy, double fz, double mx, double my, double mz, CancellationToken cancellationToken = default);
		/// <summary>
		/// Runs the analysis; true when it solved.
		/// </summary>
		Task<bool> RunAnalysisAsync(AnalysisType analysisType, CancellationToken cancellationToken = default);
	}
}
