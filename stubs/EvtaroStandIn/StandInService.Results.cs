using Grpc.Core;
using EVTARO.Rpc;
using EVTARO.Rpc.Enums;
using EVTARO.Rpc.Solver;

namespace EvtaroStandIn;

/// <summary>
/// The analysis results stored for the open document's solver models: a result set answers a
/// request of its loading, result type, loading result type and mode; the indices requested filter it.
/// </summary>
internal partial class StandInService
{
    public override Task<GetSolvedLoadingResponse> GetSolvedLoading(GetSolvedLoadingRequest request, ServerCallContext context)
    {
        var response = new GetSolvedLoadingResponse();
        var stored = FindSolverModel(request.SolverModelId);
        if (stored != null)
        {
            response.Status = AnalysisResultsOperationStatus.Success;
            response.SolvedLoadingIds.AddRange(stored.Results.Where(results => results.SolverResultType == request.SolverResultType).Select(results => results.LoadingId).Distinct());
        }
        return Task.FromResult(response);
    }

    public override Task<GetAnalysisResultsResponse> GetAnalysisResults(GetAnalysisResultsRequest request, ServerCallContext context)
    {
        var present = FindSolverModel(request.SolverModelId)?.ResultTypes.Contains(request.SolverResultType) == true;
        return Task.FromResult(new GetAnalysisResultsResponse { Status = Status(present) });
    }

    public override Task<GetSeismicVibrationResponse> GetSeismicVibration(GetSeismicVibrationRequest request, ServerCallContext context)
    {
        var vibration = FindSolverModel(request.SolverModelId)?.SeismicVibration;
        return Task.FromResult(new GetSeismicVibrationResponse { Status = Status(vibration != null), SeismicVibration = vibration });
    }

    public override Task<GetRsaTorqueResponse> GetRsaTorque(GetRsaTorqueRequest request, ServerCallContext context)
    {
        var stored = FindSolverModel(request.SolverModelId);
        return Task.FromResult(new GetRsaTorqueResponse { Status = Status(stored != null), Amplified = stored?.RsaTorqueAmplified ?? false });
    }

    public override Task<GetRsaSeismicResponse> GetRsaSeismic(GetRsaSeismicRequest request, ServerCallContext context)
    {
        var stored = FindSolverModel(request.SolverModelId);
        return Task.FromResult(new GetRsaSeismicResponse { Status = Status(stored != null), ModalCombinationMethod = stored?.ModalCombinationMethod ?? ModalCombinationMethod.Unknown });
    }

    public override Task<GetLoadingBucklingResponse> GetLoadingBuckling(GetLoadingBucklingRequest request, ServerCallContext context)
    {
        var buckling = LoadingResults(request.SolverModelId, request.LoadingId).Select(results => results.LoadingBuckling).FirstOrDefault(item => item != null);
        return Task.FromResult(new GetLoadingBucklingResponse { Status = Status(buckling != null), LoadingBuckling = buckling });
    }

    public override Task<GetLoadingVibrationResponse> GetLoadingVibration(GetLoadingVibrationRequest request, ServerCallContext context)
    {
        var vibration = LoadingResults(request.SolverModelId, request.LoadingId).Select(results => results.LoadingVibration).FirstOrDefault(item => item != null);
        return Task.FromResult(new GetLoadingVibrationResponse { Status = Status(vibration != null), LoadingVibration = vibration });
    }

    public override Task<GetLoadingRsaTorqueResponse> GetLoadingRsaTorque(GetLoadingRsaTorqueRequest request, ServerCallContext context)
    {
        var torque = LoadingResults(request.SolverModelId, request.LoadingId).Select(results => results.LoadingRsaTorque).FirstOrDefault(item => item != null);
        return Task.FromResult(new GetLoadingRsaTorqueResponse { Status = Status(torque != null), LoadingRsaTorque = torque });
    }

    public override Task<GetLoadingRsaSeismicResponse> GetLoadingRsaSeismic(GetLoadingRsaSeismicRequest request, ServerCallContext context)
    {
        var seismic = LoadingResults(request.SolverModelId, request.LoadingId).Select(results => results.LoadingRsaSeismic).FirstOrDefault(item => item != null);
        return Task.FromResult(new GetLoadingRsaSeismicResponse { Status = Status(seismic != null), LoadingRsaSeismic = seismic });
    }

    public override Task<GetNodalDisplacementResponse> GetNodalDisplacement(GetNodalDisplacementRequest request, ServerCallContext context)
    {
        var sets = Results(request.SolverModelId, request.LoadingId, request.SolverResultType, request.LoadingResultType, request.Mode);
        var response = new GetNodalDisplacementResponse { Status = Status(sets.Count > 0) };
        response.NodeDisplacements.AddRange(sets.SelectMany(results => results.NodeDisplacements).Where(item => Wanted(request.NodeIndices, item.NodeIndex)));
        return Task.FromResult(response);
    }

    public override Task<GetNodalForceResponse> GetNodalForce(GetNodalForceRequest request, ServerCallContext context)
    {
        var sets = Results(request.SolverModelId, request.LoadingId, request.SolverResultType, request.LoadingResultType, request.Mode);
        var response = new GetNodalForceResponse { Status = Status(sets.Count > 0) };
        response.NodeForces.AddRange(sets.SelectMany(results => results.NodalForces).Where(forces => forces.Type == request.NodalForceType)
            .SelectMany(forces => forces.Forces).Where(item => Wanted(request.NodeIndices, item.NodeIndex)));
        return Task.FromResult(response);
    }

    public override Task<GetElementForcesResponse> GetElementForces(GetElementForcesRequest request, ServerCallContext context)
    {
        var sets = Results(request.SolverModelId, request.LoadingId, request.SolverResultType, request.LoadingResultType, request.Mode);
        var response = new GetElementForcesResponse { Status = Status(sets.Count > 0) };
        response.ElementForces.AddRange(sets.SelectMany(results => results.ElementForces).Where(forces => forces.Position == request.PositionAtElement)
            .SelectMany(forces => forces.Forces).Where(item => Wanted(request.ElementIndices, item.StartForce.ElementIndex)));
        return Task.FromResult(response);
    }

    public override Task<GetElementDisplacementsResponse> GetElementDisplacements(GetElementDisplacementsRequest request, ServerCallContext context)
    {
        var sets = Results(request.SolverModelId, request.LoadingId, request.SolverResultType, request.LoadingResultType, request.Mode);
        var response = new GetElementDisplacementsResponse { Status = Status(sets.Count > 0) };
        response.ElementDisplacements.AddRange(sets.SelectMany(results => results.ElementDisplacements).Where(item => Wanted(request.ElementIndices, item.StartDisplacement.ElementIndex)));
        return Task.FromResult(response);
    }

    public override Task<GetNodalMeshForcesResponse> GetNodalMeshForces(GetNodalMeshForcesRequest request, ServerCallContext context)
    {
        // Mesh force requests carry no loading result type.
        var sets = Results(request.SolverModelId, request.LoadingId, request.SolverResultType, null, request.Mode);
        var response = new GetNodalMeshForcesResponse { Status = Status(sets.Count > 0) };
        response.MeshNodeForces.AddRange(sets.SelectMany(results => results.MeshNodeForces).Where(item => Wanted(request.NodeIndices, item.NodeIndex)));
        return Task.FromResult(response);
    }

    public override Task<GetResultLineForcesResponse> GetResultLineForces(GetResultLineForcesRequest request, ServerCallContext context)
    {
        var sets = Results(request.SolverModelId, request.LoadingId, request.SolverResultType, request.LoadingResultType, request.Mode);
        var response = new GetResultLineForcesResponse { Status = Status(sets.Count > 0) };
        response.ResultLineForces.AddRange(sets.SelectMany(results => results.ResultLineForces).Where(item => Wanted(request.ResultLineIndices, item.ResultLineIndex)));
        return Task.FromResult(response);
    }

    public override Task<GetWallLineForcesResponse> GetWallLineForces(GetWallLineForcesRequest request, ServerCallContext context)
    {
        var sets = Results(request.SolverModelId, request.LoadingId, request.SolverResultType, request.LoadingResultType, request.Mode);
        var response = new GetWallLineForcesResponse { Status = Status(sets.Count > 0) };
        response.WallLineStationForces.AddRange(sets.SelectMany(results => results.WallLineStationForces).Where(item => Wanted(request.WallLineIndices, item.WallLineIndex)));
        return Task.FromResult(response);
    }

    public override Task<GetExtremeMeshForcesResponse> GetExtremeMeshForces(GetExtremeMeshForcesRequest request, ServerCallContext context)
    {
        var results = LoadingResults(request.SolverModelId, request.LoadingId).FirstOrDefault(item => item.MinMeshForce != null && item.MaxMeshForce != null);
        return Task.FromResult(new GetExtremeMeshForcesResponse { Status = Status(results != null), MinMeshForce = results?.MinMeshForce, MaxMeshForce = results?.MaxMeshForce });
    }

    public override Task<GetDriftCheckResponse> GetDriftCheck(GetDriftCheckRequest request, ServerCallContext context)
    {
        var drift = FindSolverModel(request.SolverModelId)?.DriftChecks.FirstOrDefault(item => item.EntityType == request.EntityType && item.EntityIndex == request.EntityIndex);
        return Task.FromResult(new GetDriftCheckResponse { Status = Status(drift != null), DriftCheck = drift?.DriftCheck });
    }

    private static AnalysisResultsOperationStatus Status(bool success) => success ? AnalysisResultsOperationStatus.Success : AnalysisResultsOperationStatus.Unknown;

    private static bool Wanted(IList<int> indices, int index) => indices.Count == 0 || indices.Contains(index);

    private IEnumerable<StoredResults> LoadingResults(Uuid solverModelId, Uuid loadingId)
    {
        return FindSolverModel(solverModelId)?.Results.Where(results => results.LoadingId.Equals(loadingId)) ?? Enumerable.Empty<StoredResults>();
    }

    // The result sets of the request; a null loading result type matches any.
    private List<StoredResults> Results(Uuid solverModelId, Uuid loadingId, SolverResultType solverResultType, LoadingResultType? loadingResultType, int mode)
    {
        return LoadingResults(solverModelId, loadingId)
            .Where(results => results.SolverResultType == solverResultType && results.Mode == mode && (loadingResultType == null || results.LoadingResultType == loadingResultType))
            .ToList();
    }
}
