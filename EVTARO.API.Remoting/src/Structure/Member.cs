/*
 * Wraps one member message and serves as the starting point for reads about that member. The
 * constructor converts the enum fields to their API forms and copies the rest. The two async
 * methods then use the stored model id and the member's own Id to ask the service for a span or a
 * loading. Both first recover the client from a weak reference and give null when it has been
 * collected, so holding only a member does not keep the client object alive.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Loading;
using EVTARO.API.Remoting.Materials;
using EVTARO.API.Remoting.Solver;
using EVTARO.Rpc;

namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Read-only member copied from its message; its spans and loadings are fetched on demand.
    /// </summary>
    internal sealed class Member : IdentifiableAndIndexed, IMember
    {
        private readonly WeakReference<EvtaroRpcService.EvtaroRpcServiceClient> _client;
        private readonly Guid _modelId;

        public Member(EvtaroRpcService.EvtaroRpcServiceClient client, Guid modelId, int index, Rpc.Structure.Member member)
            : base(index, member.Id.ToApi())
        {
            _client = new WeakReference<EvtaroRpcService.EvtaroRpcServiceClient>(client);
            _modelId = modelId;
            Name = member.Name;
            Type = member.Type.ToApi();
            MaterialType = member.MaterialType.ToApi();
            SpanCount = member.SpanCount;
            RotationAngle = member.RotationAngle;
            Construction = member.Construction.ToApi();
            Fabrication = member.Fabrication.ToApi();
            GravityOnly = member.GravityOnly;
            AutoDesign = member.AutoDesign;
        }

        public EntityType EntityType => EntityType.Member;
        public string Name { get; }
        public MemberType Type { get; }
        public MaterialType MaterialType { get; }
        public int SpanCount { get; }
        public double RotationAngle { get; }
        public MemberConstruction Construction { get; }
        public MemberFabrication Fabrication { get; }
        public bool GravityOnly { get; }
        public bool AutoDesign { get; }

        /// <summary>
        /// Returns null when the client is gone or the model has no such span.
        /// </summary>
        public async Task<IMemberSpan> GetSpanAsync(int index)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }

            var request = new Rpc.Structure.GetMemberSpanRequest
            {
                ModelId = _modelId.ToRpc(),
                MemberId = Id.ToRpc(),
                SpanIndex = index
            };
            var response = await client.GetMemberSpanAsync(request);
            // The span receives the client just recovered, the model id, this member's Id and the
            // requested index, which it later uses to address its own requests. A reply without a
            // span gives null rather than an empty span.
            return response.Span is null ? null : new MemberSpan(client, _modelId, Id, index, response.Span);
        }

        public Task<IMemberLoading> GetLoadingAsync(Guid loadingId, AnalysisType analysisType, LoadingResultType loadingResultType, CancellationToken cancellationToken = default)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Task.FromResult<IMemberLoading>(null);
            }

            // Not async: the task from MemberLoading.GetAsync is returned as it is, while a
            // collected client yields an already completed task holding null.
            return MemberLoading.GetAsync(client, _modelId, Id, loadingId, analysisType, loadingResultType, cancellationToken);
        }
    }
}
