/*
 * Represents one solver node built from its reply message. Coordinates, degree of freedom,
 * diaphragm data, connected element indices, supports, direction constraints and constrained node
 * indices are copied into fields, and the getters read them by position, type or key. The support
 * reaction is fetched later, using the weakly held client and the model id kept here, plus the
 * analysis, loading and axial-load option the caller passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EVTARO.Rpc;
using EVTARO.Rpc.Solver;

using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Geometry;
using EVTARO.API.Remoting.Loading;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Solver node; everything but the support reaction is copied from the message when built.
    /// </summary>
    internal sealed class Node : Indexed, INode
    {
        /// <summary>
        /// Held weakly, as in Model, so a node does not keep the client alive; only
        /// GetSupportReactionAsync uses it.
        /// </summary>
        private readonly WeakReference<Rpc.EvtaroRpcService.EvtaroRpcServiceClient> _client;
        /// <summary>
        /// Needed only for the support reaction request, which names the model as well as this
        /// node's Index.
        /// </summary>
        private readonly Guid _solverModelId;
        private readonly List<int> _elements1D;
        private readonly List<int> _elements2D;
        private readonly List<Support> _supports;
        private readonly SupportData _supportData;
        private readonly Dictionary<int, int> _directionConstraints;
        private readonly List<int> _constrainedNodes;

        internal Node(Rpc.EvtaroRpcService.EvtaroRpcServiceClient client, Guid solverModelId, Rpc.Solver.Node node) : base(node.Index)
        {
            _client = new WeakReference<Rpc.EvtaroRpcService.EvtaroRpcServiceClient>(client);
            _solverModelId = solverModelId;
            // The message's number is cast straight to the enum, with no check.
            DOF = (DegreeOfFreedom)node.Dof;
            Coordinates = new Point3D(node.Coordinates);
            IsPDelta = node.IsPDelta;
            DiaphragmId = node.DiaphragmId;
            ExcludedFromDiaphragm = node.ExcludedFromDiaphragm;
            _elements1D = new List<int>(node.Element1DIndices);
            _elements2D = new List<int>(node.Element2DIndices);
            _supports = node.Supports.Select(support => new Support(support)).ToList();
            IsSupporting = node.IsSupporting;
            // Like Support.Data, the ground support is null when the message carries none.
            _supportData = (node.SupportData is null) ? null : new SupportData(node.SupportData);
            IsConstrained = node.IsConstrained;
            // Keyed by the integer value of a DegreeOfFreedom, which is how GetDirectionConstraint
            // looks it up.
            _directionConstraints = new Dictionary<int, int>(node.DirectionConstraints);
            IsMaster = node.IsMaster;
            _constrainedNodes = new List<int>(node.ConstrainedNodeIndices);
        }

        public DegreeOfFreedom DOF { get; }

        public IPoint3D Coordinates { get; }

        public bool IsPDelta { get; }

        public int DiaphragmId { get; }

        public bool ExcludedFromDiaphragm { get; }

        public int CountOfElement1D => _elements1D.Count;

        /// <summary>
        /// This and the other positional getters accept 0 to their count minus 1; any other index
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public int GetElement1D(int index)
        {
            return _elements1D[index];
        }

        public int CountOfElement2D => _elements2D.Count;

        public int GetElement2D(int index)
        {
            return _elements2D[index];
        }

        public bool HasSupport(SupportType supportType)
        {
            // True exactly when GetSupport finds a support, so both follow the same matching rule.
            return GetSupport(supportType) != null;
        }

        /// <summary>
        /// The support whose data has the given type; null when the node has none.
        /// </summary>
        public ISupport GetSupport(SupportType supportType)
        {
            // A support whose Data is null never matches; if two supports share a type, the one
            // listed first in the message wins.
            return _supports.FirstOrDefault(support => support.Data != null && support.Data.Type == supportType);
        }

        public bool IsSupporting { get; }

        public ISupportData GetSupportData()
        {
            return _supportData;
        }

        public bool IsConstrained { get; }

        /// <summary>
        /// A direction the message does not list, or a value that is not a single direction,
        /// gives -1.
        /// </summary>
        public int GetDirectionConstraint(DegreeOfFreedom dof)
        {
            return _directionConstraints.TryGetValue((int)dof, out var constraint) ? constraint : -1;
        }

        public bool IsMaster { get; }

        public int CountOfConstrainedNodes => _constrainedNodes.Count;

        public int GetConstrainedNode(int index)
        {
            return _constrainedNodes[index];
        }

        /// <summary>
        /// Asks the server each time; a collected client or a non-Success status gives null.
        /// </summary>
        public async Task<IForce3DGlobal> GetSupportReactionAsync(AnalysisType analysisType, Guid loadingId, bool reduceAxialLoad)
        {
            if (!_client.TryGetTarget(out var client))
            {
                return null;
            }

            // NodeIndex is this node's own Index, so the request asks for this node's reaction
            // only.
            var request = new GetNodeSupportReactionRequest
            {
                SolverModelId = _solverModelId.ToRpc(),
                NodeIndex = Index,
                RequestedAnalysis = analysisType.ToRpc(),
                LoadingId = loadingId.ToRpc(),
                ReduceAxialLoad = reduceAxialLoad
            };
            var response = await client.GetNodeSupportReactionAsync(request);
            // A new Force3DGlobal is built on every call and nothing is cached, so each call goes
            // to the server again.
            return response.Status != AnalysisResultsOperationStatus.Success ? null : new Force3DGlobal(response.Reaction);
        }
    }
}
