using Grpc.Core;
using EVTARO.Rpc.Enums;
using EVTARO.Rpc.Loading;
using EVTARO.Rpc.Structure;

namespace EvtaroStandIn;

/// <summary>
/// The loading reads: loadcases, combinations and envelopes filtered by the requested indices, and
/// the member loadings stored in the open document with their values and points of interest.
/// </summary>
internal partial class StandInService
{
    public override Task<GetLoadcasesResponse> GetLoadcases(GetEntitiesRequest request, ServerCallContext context) =>
        Task.FromResult(new GetLoadcasesResponse { Loadcases = { Select(Document.Loadcases, request, e => e.Index) } });

    public override Task<GetCombinationsResponse> GetCombinations(GetEntitiesRequest request, ServerCallContext context) =>
        Task.FromResult(new GetCombinationsResponse { Combinations = { Select(Document.Combinations, request, e => e.Index) } });

    public override Task<GetEnvelopesResponse> GetEnvelopes(GetEntitiesRequest request, ServerCallContext context) =>
        Task.FromResult(new GetEnvelopesResponse { Envelopes = { Select(Document.Envelopes, request, e => e.Index) } });

    public override Task<GetMemberLoadingResponse> GetMemberLoading(GetMemberLoadingRequest request, ServerCallContext context) =>
        Task.FromResult(new GetMemberLoadingResponse
        {
            MemberLoading = FindMemberLoading(request.MemberId, request.LoadingId, request.AnalysisType, request.LoadingResultType)?.MemberLoading,
        });

    // The values stored for exactly this kind of value, direction, span and position.
    public override Task<GetMemberLoadingValueResponse> GetMemberLoadingValue(GetMemberLoadingValueRequest request, ServerCallContext context)
    {
        var stored = FindMemberLoading(request.MemberId, request.LoadingId, request.AnalysisType, request.LoadingResultType);
        var values = stored?.Values.FirstOrDefault(v => v.ValueType == request.ValueType && v.SeismicValueType == request.SeismicValueType
            && v.Direction == request.Direction && v.SpanIndex == request.SpanIndex && v.Position == request.Position);
        return Task.FromResult(new GetMemberLoadingValueResponse { Values = { values?.Values ?? [] } });
    }

    // Type Unknown asks for every type.
    public override Task<GetMemberLoadingPointsOfInterestResponse> GetMemberLoadingPointsOfInterest(GetMemberLoadingPointsOfInterestRequest request, ServerCallContext context)
    {
        var stored = FindMemberLoading(request.MemberId, request.LoadingId, request.AnalysisType, request.LoadingResultType);
        var points = (stored?.PointsOfInterest ?? [])
            .Where(p => p.SeismicValueType == request.SeismicValueType && p.Direction == request.Direction && p.Point.ValueType == request.ValueType
                && (request.Type == LoadingPointOfInterest.Unknown || p.Point.Type == request.Type))
            .Select(p => p.Point);
        return Task.FromResult(new GetMemberLoadingPointsOfInterestResponse { PointsOfInterest = { points } });
    }

    private StandInDocument.Types.StoredMemberLoading? FindMemberLoading(EVTARO.Rpc.Uuid memberId, EVTARO.Rpc.Uuid loadingId, AnalysisType analysisType, LoadingResultType resultType) =>
        Document.MemberLoadings.FirstOrDefault(e => e.MemberLoading.MemberId.Equals(memberId) && e.MemberLoading.Id.Equals(loadingId)
            && e.MemberLoading.Analysis == analysisType && e.MemberLoading.ResultType == resultType);
}
