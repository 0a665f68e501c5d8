using Grpc.Core;
using EVTARO.Rpc;
using EVTARO.Rpc.Solver;
using EVTARO.Rpc.Structure;

namespace EvtaroStandIn;

/// <summary>
/// The solver models of the open document and their entities, and the three member-span queries
/// answered from the solver model of the requested analysis type.
/// </summary>
internal partial class StandInService
{
    public override Task<GetSolverModelsResponse> GetSolverModels(GetSolverModelsRequest request, ServerCallContext context)
    {
        var response = new GetSolverModelsResponse { Status = ModelOperationStatus.Success };
        response.SolverModels.AddRange(Document.SolverModels.Select(stored => stored.Model)
            .Where(model => request.AnalysisTypes.Count == 0 || request.AnalysisTypes.Contains(model.AnalysisType)));
        return Task.FromResult(response);
    }

    public override Task<GetModelEntityCollectionResponse> GetModelEntityCollection(GetModelEntityCollectionRequest request, ServerCallContext context)
    {
        var response = new GetModelEntityCollectionResponse();
        var stored = FindSolverModel(request.SolverModelId);
        if (stored != null)
        {
            var indices = request.EntityType switch
            {
                ModelEntityType.Node => stored.Nodes.Select(item => item.Index),
                ModelEntityType.Element1D => stored.Elements1D.Select(item => item.Index),
                ModelEntityType.Element2D => stored.Elements2D.Select(item => item.Index),
                ModelEntityType.Panel => stored.Panels.Select(item => item.Index),
                ModelEntityType.Diaphragm => stored.Diaphragms.Select(item => item.Index),
                ModelEntityType.ResultLine => stored.ResultLines.Select(item => item.Index),
                ModelEntityType.WallLine => stored.WallLines.Select(item => item.Index),
                _ => Enumerable.Empty<int>(),
            };
            response.Status = ModelOperationStatus.Success;
            response.ValidIndices.AddRange(indices);
            response.EntityCount = response.ValidIndices.Count;
        }
        return Task.FromResult(response);
    }

    public override Task<GetSolverNodesResponse> GetSolverNodes(GetSolverEntitiesRequest request, ServerCallContext context)
    {
        var response = new GetSolverNodesResponse();
        response.Status = Select(request, model => model.Nodes, item => item.Index, response.Nodes);
        return Task.FromResult(response);
    }

    public override Task<GetSolverElements1dResponse> GetSolverElements1d(GetSolverEntitiesRequest request, ServerCallContext context)
    {
        var response = new GetSolverElements1dResponse();
        response.Status = Select(request, model => model.Elements1D, item => item.Index, response.Elements);
        return Task.FromResult(response);
    }

    public override Task<GetSolverElements2dResponse> GetSolverElements2d(GetSolverEntitiesRequest request, ServerCallContext context)
    {
        var response = new GetSolverElements2dResponse();
        response.Status = Select(request, model => model.Elements2D, item => item.Index, response.Elements);
        return Task.FromResult(response);
    }

    public override Task<GetSolverPanelsResponse> GetSolverPanels(GetSolverEntitiesRequest request, ServerCallContext context)
    {
        var response = new GetSolverPanelsResponse();
        response.Status = Select(request, model => model.Panels, item => item.Index, response.Panels);
        return Task.FromResult(response);
    }

    public override Task<GetSolverDiaphragmsResponse> GetSolverDiaphragms(GetSolverEntitiesRequest request, ServerCallContext context)
    {
        var response = new GetSolverDiaphragmsResponse();
        response.Status = Select(request, model => model.Diaphragms, item => item.Index, response.Diaphragms);
        return Task.FromResult(response);
    }

    public override Task<GetSolverResultLinesResponse> GetSolverResultLines(GetSolverEntitiesRequest request, ServerCallContext context)
    {
        var response = new GetSolverResultLinesResponse();
        response.Status = Select(request, model => model.ResultLines, item => item.Index, response.ResultLines);
        return Task.FromResult(response);
    }

    public override Task<GetSolverWallLinesResponse> GetSolverWallLines(GetSolverEntitiesRequest request, ServerCallContext context)
    {
        var response = new GetSolverWallLinesResponse();
        response.Status = Select(request, model => model.WallLines, item => item.Index, response.WallLines);
        return Task.FromResult(response);
    }

    public override Task<GetNodeSupportReactionResponse> GetNodeSupportReaction(GetNodeSupportReactionRequest request, ServerCallContext context)
    {
        var response = new GetNodeSupportReactionResponse();
        var stored = FindSolverModel(request.SolverModelId);
        var reaction = stored == null ? null : Reactions(stored, request.LoadingId, request.NodeIndex).FirstOrDefault();
        if (reaction != null)
        {
            response.Status = AnalysisResultsOperationStatus.Success;
            response.Reaction = reaction;
        }
        return Task.FromResult(response);
    }

    public override Task<GetMemberSpanSolverElementsResponse> GetMemberSpanSolverElements(GetMemberSpanSolverElementsRequest request, ServerCallContext context)
    {
        var (_, elements) = FindSpanElements(request.MemberId, request.SpanIndex, request.AnalysisType);
        return Task.FromResult(new GetMemberSpanSolverElementsResponse { Elements = { elements } });
    }

    public override Task<GetMemberSpanSupportReactionResponse> GetMemberSpanSupportReaction(GetMemberSpanSupportReactionRequest request, ServerCallContext context)
    {
        var response = new GetMemberSpanSupportReactionResponse();
        var (stored, elements) = FindSpanElements(request.MemberId, request.SpanIndex, request.AnalysisType);
        if (stored != null && elements.Count > 0)
        {
            var node = request.EndIndex == 0 ? elements[0].StartNode : elements[^1].EndNode;
            response.Forces.AddRange(Reactions(stored, request.LoadingId, node));
        }
        return Task.FromResult(response);
    }

    public override Task<GetMemberSpanEndForceResponse> GetMemberSpanEndForce(GetMemberSpanEndForceRequest request, ServerCallContext context)
    {
        var response = new GetMemberSpanEndForceResponse();
        var (stored, elements) = FindSpanElements(request.MemberId, request.SpanIndex, request.AnalysisType);
        if (stored != null && elements.Count > 0)
        {
            var element = request.EndIndex == 0 ? elements[0].Index : elements[^1].Index;
            var force = StaticResults(stored, request.LoadingId, request.LoadingResultType)
                .SelectMany(results => results.ElementForces)
                .Where(forces => forces.Position == PositionAtElement.AtBeginningOfElement)
                .SelectMany(forces => forces.Forces)
                .FirstOrDefault(item => item.StartForce.ElementIndex == element);
            response.Force = force == null ? null : request.EndIndex == 0 ? force.StartForce.Force : force.EndForce.Force;
        }
        return Task.FromResult(response);
    }

    private StoredSolverModel? FindSolverModel(Uuid id)
    {
        return Document.SolverModels.FirstOrDefault(stored => stored.Model.Id.Equals(id));
    }

    // The entities whose index is requested (all when none); Success when the solver model exists.
    private ModelOperationStatus Select<T>(GetSolverEntitiesRequest request, Func<StoredSolverModel, IEnumerable<T>> entities, Func<T, int> index, Google.Protobuf.Collections.RepeatedField<T> into)
    {
        var stored = FindSolverModel(request.SolverModelId);
        if (stored == null)
        {
            return ModelOperationStatus.Unknown;
        }
        into.AddRange(entities(stored).Where(item => Wanted(request.Indices, index(item))));
        return ModelOperationStatus.Success;
    }

    // The stored reactions of a node for a loading's static base results.
    private static IEnumerable<Force3d> Reactions(StoredSolverModel stored, Uuid loadingId, int node)
    {
        return StaticResults(stored, loadingId, EVTARO.Rpc.Enums.LoadingResultType.Base)
            .SelectMany(results => results.NodalForces)
            .Where(forces => forces.Type == NodalForceType.Reaction)
            .SelectMany(forces => forces.Forces)
            .Where(force => force.NodeIndex == node)
            .Select(force => force.Force);
    }

    // The static results the solver model stores for a loading and a result type.
    private static IEnumerable<StoredResults> StaticResults(StoredSolverModel stored, Uuid loadingId, EVTARO.Rpc.Enums.LoadingResultType type)
    {
        return stored.Results.Where(results => results.LoadingId.Equals(loadingId) && results.SolverResultType == SolverResultType.Statics && results.LoadingResultType == type);
    }

    // The solver model of the analysis type and the 1D elements of the member's span in it, in order.
    private (StoredSolverModel?, List<Element1d>) FindSpanElements(Uuid memberId, int spanIndex, EVTARO.Rpc.Enums.AnalysisType analysisType)
    {
        var stored = Document.SolverModels.FirstOrDefault(item => item.Model.AnalysisType == analysisType);
        var span = stored?.SpanElements.FirstOrDefault(item => item.MemberId.Equals(memberId) && item.SpanIndex == spanIndex);
        if (stored == null || span == null)
        {
            return (null, new List<Element1d>());
        }
        return (stored, span.ElementIndices.Select(index => stored.Elements1D.First(element => element.Index == index)).ToList());
    }
}
