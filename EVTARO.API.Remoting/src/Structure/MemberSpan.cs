/*
 * Wraps one span of a member and answers result queries about it. The constructor keeps the weak
 * client, the model id, the member id and the span index for later requests. It copies or converts
 * every field of the span message and wraps nested messages in their API types. Each query method
 * recovers the client, builds a request, awaits one call and converts the reply. When the client
 * has been collected, the two list queries give an empty sequence and GetEndForceAsync gives null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EVTARO.API.Remoting.Geometry;
using EVTARO.API.Remoting.Loading;
using EVTARO.API.Remoting.Materials;
using EVTARO.API.Remoting.Sections;
using EVTARO.API.Remoting.Solver;
using EVTARO.Rpc;

namespace EVTARO.API.Remoting.Structure
{
    /// <summary>
    /// Read-only member span copied from its message. The span is addressed on the wire by its
    /// member's id and its index in that member.
    /// </summary>
    internal sealed class MemberSpan : IMemberSpan
    {
        /// <summary>
        /// Weak, so that a span kept by a caller does not keep the client object alive; each query
        /// checks TryGetTarget before sending anything.
        /// </summary>
        private readonly WeakReference<EvtaroRpcService.EvtaroRpcServiceClient> _client;
        private readonly Guid _modelId;
        /// <summary>
        /// These two fields, not Id, are what the queries put on the wire. Id only comes from the
        /// message and is exposed to callers, for example as the SpanId that
        /// Model.CreateMemberLoadAsync sends.
        /// </summary>
        private readonly Guid _memberId;
        private readonly int _spanIndex;

        public MemberSpan(EvtaroRpcService.EvtaroRpcServiceClient client, Guid modelId, Guid memberId, int spanIndex, Rpc.Structure.MemberSpan span)
        {
            _client = new WeakReference<EvtaroRpcService.EvtaroRpcServiceClient>(client);
            _modelId = modelId;
            _memberId = memberId;
            _spanIndex = spanIndex;
            Id = span.Id.ToApi();
            DesignSegment = Segment3DBase.ToApi(span.DesignSegment);
            Curved = span.Curved.ToApi();
            CurvedEccentricity = span.CurvedEccentricity;
            StartPoint = new Point3D(span.StartPoint);
            EndPoint = new Point3D(span.EndPoint);
            Length = span.Length;
            ExtendedSection = new ExtendedSection(span.ExtendedSection);
            RotationAngle = span.RotationAngle;
            StartMajorOffset = span.StartMajorOffset;
            StartMinorOffset = span.StartMinorOffset;
            EndMajorOffset = span.EndMajorOffset;
            EndMinorOffset = span.EndMinorOffset;
            ConcreteType = span.ConcreteType.ToApi();
            ConcreteDensityClass = span.ConcreteDensityClass.ToApi();
            // The degrees of freedom travel as the flag bits of DegreeOfFreedom.
            StartPointDegreesOfFreedom = (DegreeOfFreedom)span.StartPointDegreesOfFreedom;
            // The end point uses the same flag cast; Model.CreateMemberAsync and
            // CreateSupportAsync go the other way with an int cast when sending.
            EndPointDegreesOfFreedom = (DegreeOfFreedom)span.EndPointDegreesOfFreedom;
            Direction = span.Direction.ToApi();
            Material = new Material(span.Material);
        }

        public Guid Id { get; }
        public IMaterial Material { get; }
        public ISegment3D DesignSegment { get; }
        public CurvedOption Curved { get; }
        public double CurvedEccentricity { get; }
        public IPoint3D StartPoint { get; }
        public IPoint3D EndPoint { get; }
        public double Length { get; }
        public IExtendedSection ExtendedSection { get; }
        public double RotationAngle { get; }
        public double StartMajorOffset { get; }
        public double StartMinorOffset { get; }
        public double EndMajorOffset { get; }
        public double EndMinorOffset { get; }
        public ConcreteType ConcreteType { get; }
        public ConcreteDensityClass ConcreteDensityClass { get; }
        public DegreeOfFreedom StartPointDegreesOfFreedom { get; }
        public DegreeOfFreedom EndPointDegreesOfFreedom { get; }
        public BuildingDirection Direction { get; }

        /// <summary>
        /// Asks for the solver elements of this span in the given analysis. Each element of the
        /// reply is wrapped in an Element1D and collected into a list, so enumerating the result
        /// twice does not build the wrappers again.
        /// </summary>
        public async Task<IEnumerable<IElement1D>> GetSolverElementsAsync(AnalysisType analysisType)
        {
            if (!_client.TryGetTarget(out var client))
            {
                // A collected client gives an empty sequence, not null, so the result can be
                // enumerated without a null check.
                return Enumerable.Empty<IElement1D>();
            }

            var request = new Rpc.Structure.GetMemberSpanSolverElementsRequest
            {
                ModelId = _modelId.ToRpc(),
                MemberId = _memberId.ToRpc(),
                SpanIndex = _spanIndex,
                AnalysisType = analysisType.ToRpc()
            };
            var response = await client.GetMemberSpanSolverElementsAsync(request);
            return response.Elements.Select(element => (IElement1D)new Element1D(element)).ToList();
        }

        /// <summary>
        /// endIndex is passed through unchecked, and the service decides which end it names;
        /// reduceAxialLoad goes into the request unchanged. The reply's forces become Force3DGlobal
        /// objects in a list, which is empty when the service sends none.
        /// </summary>
        public async Task<IEnumerable<IForce3DGlobal>> GetSupportReactionAsync(int endIndex, AnalysisType analysisType, Guid loadingId, bool reduceAxialLoad)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return Enumerable.Empty<IForce3DGlobal>();
            }

            var request = new Rpc.Structure.GetMemberSpanSupportReactionRequest
            {
                ModelId = _modelId.ToRpc(),
                MemberId = _memberId.ToRpc(),
                SpanIndex = _spanIndex,
                EndIndex = endIndex,
                AnalysisType = analysisType.ToRpc(),
                LoadingId = loadingId.ToRpc(),
                ReduceAxialLoad = reduceAxialLoad
            };
            var response = await client.GetMemberSpanSupportReactionAsync(request);
            return response.Forces.Select(force => (IForce3DGlobal)new Force3DGlobal(force)).ToList();
        }

        /// <summary>
        /// Returns null when the client is gone or the server sends no force.
        /// </summary>
        public async Task<IForce3DLocal> GetEndForceAsync(int endIndex, AnalysisType analysisType, Guid loadingId, LoadingResultType lrt)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }

            var request = new Rpc.Structure.GetMemberSpanEndForceRequest
            {
                ModelId = _modelId.ToRpc(),
                MemberId = _memberId.ToRpc(),
                SpanIndex = _spanIndex,
                EndIndex = endIndex,
                AnalysisType = analysisType.ToRpc(),
                LoadingId = loadingId.ToRpc(),
                LoadingResultType = lrt.ToRpc()
            };
            var response = await client.GetMemberSpanEndForceAsync(request);
            // A reply without a force gives null instead of a zero force, the same result as for a
            // collected client.
            return response.Force is null ? null : new Force3DLocal(response.Force);
        }
    }
}
