/*
 * Represents the loading of one member as a handle that keeps only its identity and the settings
 * it was read with. GetAsync requests it by model, member, loading, analysis and result type, and
 * builds the handle with the client and model id. GetValueAsync and GetPointOfInterest then each
 * send a fresh request built from those stored settings plus the caller's options, direction and,
 * for values, span and position, so nothing is cached between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using EVTARO.Rpc;

using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Solver;

namespace EVTARO.API.Remoting.Loading
{
  /// <summary>
  /// The loading of one member for one loading, analysis and result type. Its values are read
  /// from the server on each call.
  /// </summary>
  internal sealed class MemberLoading : Identifiable, IMemberLoading
  {
    /// <summary>
    /// A weak reference, so holding the handle does not keep the client from being collected.
    /// </summary>
    private readonly WeakReference<EvtaroRpcService.EvtaroRpcServiceClient> _client;
    /// <summary>
    /// The model the loading belongs to, resent with every query.
    /// </summary>
    private readonly Guid _modelId;

    internal MemberLoading(EvtaroRpcService.EvtaroRpcServiceClient client, Guid modelId, Rpc.Loading.MemberLoading memberLoading) : base(memberLoading.Id.ToApi())
    {
      _client = new WeakReference<EvtaroRpcService.EvtaroRpcServiceClient>(client);
      _modelId = modelId;
      Type = memberLoading.Type.ToApi();
      Analysis = memberLoading.Analysis.ToApi();
      ResultType = memberLoading.ResultType.ToApi();
      MemberId = memberLoading.MemberId.ToApi();
    }

    /// <summary>
    /// Reads the loading of one member; null when the server has no such member or loading.
    /// </summary>
    internal static async Task<IMemberLoading> GetAsync(EvtaroRpcService.EvtaroRpcServiceClient client, Guid modelId, Guid memberId, Guid loadingId, AnalysisType analysisType, LoadingResultType loadingResultType, CancellationToken cancellationToken)
    {
      var request = new Rpc.Loading.GetMemberLoadingRequest
      {
        ModelId = modelId.ToRpc(),
        MemberId = memberId.ToRpc(),
        LoadingId = loadingId.ToRpc(),
        AnalysisType = analysisType.ToRpc(),
        LoadingResultType = loadingResultType.ToRpc(),
      };

      var response = await client.GetMemberLoadingAsync(request, cancellationToken: cancellationToken);
      // A reply without a loading means the server found no match, and the caller gets null.
      if (response.MemberLoading is null)
      {
        return null;
      }

      // The handle gets the same client, so later queries go through the connection that found it.
      return new MemberLoading(client, modelId, response.MemberLoading);
    }

    public LoadingCaseType Type { get; }

    public AnalysisType Analysis { get; }

    public LoadingResultType ResultType { get; }

    public Guid MemberId { get; }

    /// <summary>
    /// Returns an empty sequence when the client has been collected.
    /// </summary>
    public async Task<IEnumerable<ILoadingValue>> GetValueAsync(LoadingValueOptions options, LoadingDirection direction, int spanIndex, double position, CancellationToken cancelationToken = default)
    {
      if (!_client.TryGetTarget(out var client))
      {
        return Enumerable.Empty<ILoadingValue>();
      }

      // Id is the loading id the base class took from the reply; options must not be null, since
      // its fields are read here.
      var request = new Rpc.Loading.GetMemberLoadingValueRequest
      {
        ModelId = _modelId.ToRpc(),
        MemberId = MemberId.ToRpc(),
        LoadingId = Id.ToRpc(),
        AnalysisType = Analysis.ToRpc(),
        LoadingResultType = ResultType.ToRpc(),
        ValueType = options.ValueType.ToRpc(),
        SeismicValueType = options.SeismicValueType.ToRpc(),
        Direction = direction.ToRpc(),
        SpanIndex = spanIndex,
        Position = position,
      };

      // The reply values are converted in order and materialised with ToList, so the sequence can
      // be enumerated more than once without converting again.
      var response = await client.GetMemberLoadingValueAsync(request, cancellationToken: cancelationToken);
      return response.Values.Select(value => new LoadingValue(value)).ToList<ILoadingValue>();
    }

    /// <summary>
    /// Returns an empty sequence when the client has been collected.
    /// </summary>
    public async Task<IEnumerable<IPointOfInterest>> GetPointOfInterest(LoadingValueOptions options, LoadingDirection direction, PointOfInterestType type = PointOfInterestType.Unknown, CancellationToken cancelationToken = default)
    {
      if (!_client.TryGetTarget(out var client))
      {
        return Enumerable.Empty<IPointOfInterest>();
      }

      // Same identity and options as the value request, without span or position; the point type,
      // Unknown by default, is passed on as given.
      var request = new Rpc.Loading.GetMemberLoadingPointsOfInterestRequest
      {
        ModelId = _modelId.ToRpc(),
        MemberId = MemberId.ToRpc(),
        LoadingId = Id.ToRpc(),
        AnalysisType = Analysis.ToRpc(),
        LoadingResultType = ResultType.ToRpc(),
        ValueType = options.ValueType.ToRpc(),
        SeismicValueType = options.SeismicValueType.ToRpc(),
        Direction = direction.ToRpc(),
        Type = type.ToRpc(),
      };

      var response = await client.GetMemberLoadingPointsOfInterestAsync(request, cancellationToken: cancelationToken);
      return response.PointsOfInterest.Select(pointOfInterest => new PointOfInterest(pointOfInterest)).ToList<IPointOfInterest>();
    }
  }
}
