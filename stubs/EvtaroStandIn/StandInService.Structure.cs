using Google.Protobuf;
using Google.Protobuf.Collections;
using Grpc.Core;
using EVTARO.Rpc.Enums;
using EVTARO.Rpc.Structure;

namespace EvtaroStandIn;

/// <summary>
/// The structure model's reads: each answers from the open document, filtered by the requested
/// indices (all when none).
/// </summary>
internal partial class StandInService
{
    public override Task<GetEntityCollectionResponse> GetEntityCollection(GetEntityCollectionRequest request, ServerCallContext context)
    {
        var document = Document;
        IEnumerable<int> indices = request.EntityType switch
        {
            EntityType.ConstructionPoint => document.ConstructionPoints.Select(e => e.Index),
            EntityType.ConstructionPointGroup => document.ConstructionPointGroups.Select(e => e.Index),
            EntityType.HorizontalConstructionPlane => document.Levels.Select(e => e.Index),
            EntityType.VerticalConstructionPlane => document.Frames.Select(e => e.Index),
            EntityType.SlopedConstructionPlane => document.Slopes.Select(e => e.Index),
            EntityType.Member => document.Members.Select(e => e.Member.Index),
            EntityType.SlabItem => document.SlabItems.Select(e => e.Index),
            EntityType.Slab => document.Slabs.Select(e => e.Index),
            EntityType.StructuralWall => document.StructuralWalls.Select(e => e.Index),
            EntityType.Roof => document.Roofs.Select(e => e.Index),
            EntityType.WindWall => document.WindWalls.Select(e => e.Index),
            EntityType.Pile => document.Piles.Select(e => e.Index),
            EntityType.SlabOpening => document.SlabOpenings.Select(e => e.Index),
            EntityType.SlabPatch => document.SlabPatches.Select(e => e.Index),
            EntityType.Loadcase => document.Loadcases.Select(e => e.Index),
            EntityType.Combination => document.Combinations.Select(e => e.Index),
            EntityType.Envelope => document.Envelopes.Select(e => e.Index),
            EntityType.Support => document.Supports.Select(e => e.Index),
            _ => [],
        };
        var response = new GetEntityCollectionResponse { ValidIndices = { indices } };
        response.EntityCount = response.ValidIndices.Count;
        return Task.FromResult(response);
    }

    public override Task<GetConstructionPointsResponse> GetConstructionPoints(GetEntitiesRequest request, ServerCallContext context) =>
        Task.FromResult(new GetConstructionPointsResponse { ConstructionPoints = { Select(Document.ConstructionPoints, request, e => e.Index) } });

    public override Task<GetConstructionPointGroupsResponse> GetConstructionPointGroups(GetEntitiesRequest request, ServerCallContext context) =>
        Task.FromResult(new GetConstructionPointGroupsResponse { ConstructionPointGroups = { Select(Document.ConstructionPointGroups, request, e => e.Index) } });

    public override Task<GetLevelsResponse> GetLevels(GetEntitiesRequest request, ServerCallContext context) =>
        Task.FromResult(new GetLevelsResponse { Levels = { Select(Document.Levels, request, e => e.Index) } });

    public override Task<GetFramesResponse> GetFrames(GetEntitiesRequest request, ServerCallContext context) =>
        Task.FromResult(new GetFramesResponse { Frames = { Select(Document.Frames, request, e => e.Index) } });

    public override Task<GetSlopesResponse> GetSlopes(GetEntitiesRequest request, ServerCallContext context) =>
        Task.FromResult(new GetSlopesResponse { Slopes = { Select(Document.Slopes, request, e => e.Index) } });

    // A member's span count is that of its stored spans.
    public override Task<GetMembersResponse> GetMembers(GetEntitiesRequest request, ServerCallContext context) =>
        Task.FromResult(new GetMembersResponse
        {
            Members = { Select(Document.Members, request, e => e.Member.Index).Select(e => new Member(e.Member) { SpanCount = e.Spans.Count }) },
        });

    public override Task<GetSlabsResponse> GetSlabs(GetEntitiesRequest request, ServerCallContext context) =>
        Task.FromResult(new GetSlabsResponse { Slabs = { Select(Document.Slabs, request, e => e.Index) } });

    public override Task<GetSlabItemsResponse> GetSlabItems(GetEntitiesRequest request, ServerCallContext context) =>
        Task.FromResult(new GetSlabItemsResponse { SlabItems = { Select(Document.SlabItems, request, e => e.Index) } });

    public override Task<GetSlabOpeningsResponse> GetSlabOpenings(GetEntitiesRequest request, ServerCallContext context) =>
        Task.FromResult(new GetSlabOpeningsResponse { SlabOpenings = { Select(Document.SlabOpenings, request, e => e.Index) } });

    public override Task<GetRoofsResponse> GetRoofs(GetEntitiesRequest request, ServerCallContext context) =>
        Task.FromResult(new GetRoofsResponse { Roofs = { Select(Document.Roofs, request, e => e.Index) } });

    public override Task<GetStructuralWallsResponse> GetStructuralWalls(GetEntitiesRequest request, ServerCallContext context) =>
        Task.FromResult(new GetStructuralWallsResponse { StructuralWalls = { Select(Document.StructuralWalls, request, e => e.Index) } });

    public override Task<GetSlabPatchesResponse> GetSlabPatches(GetEntitiesRequest request, ServerCallContext context) =>
        Task.FromResult(new GetSlabPatchesResponse { SlabPatches = { Select(Document.SlabPatches, request, e => e.Index) } });

    public override Task<GetWindWallsResponse> GetWindWalls(GetEntitiesRequest request, ServerCallContext context) =>
        Task.FromResult(new GetWindWallsResponse { WindWalls = { Select(Document.WindWalls, request, e => e.Index) } });

    public override Task<GetSupportsResponse> GetSupports(GetEntitiesRequest request, ServerCallContext context) =>
        Task.FromResult(new GetSupportsResponse { Supports = { Select(Document.Supports, request, e => e.Index) } });

    public override Task<GetPilesResponse> GetPiles(GetEntitiesRequest request, ServerCallContext context) =>
        Task.FromResult(new GetPilesResponse { Piles = { Select(Document.Piles, request, e => e.Index) } });

    public override Task<GetMemberSpanResponse> GetMemberSpan(GetMemberSpanRequest request, ServerCallContext context)
    {
        var spans = FindMember(request.MemberId)?.Spans;
        var response = new GetMemberSpanResponse();
        if (spans != null && request.SpanIndex >= 0 && request.SpanIndex < spans.Count)
        {
            response.Span = spans[request.SpanIndex];
        }
        return Task.FromResult(response);
    }

    private StandInDocument.Types.StoredMember? FindMember(EVTARO.Rpc.Uuid memberId) =>
        Document.Members.FirstOrDefault(e => e.Member.Id.Equals(memberId));

    // The entities whose index the request names, in the document's order; all when it names none.
    private static IEnumerable<T> Select<T>(RepeatedField<T> entities, GetEntitiesRequest request, Func<T, int> index) where T : IMessage =>
        entities.Where(e => Wanted(request.Indices, index(e)));
}
