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
	/// Read-only view of a structural model held by a remote service; every fetch is asynchronous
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
	}
}
