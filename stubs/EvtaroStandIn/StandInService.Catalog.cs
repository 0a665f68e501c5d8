using Google.Protobuf;
using Grpc.Core;
using EVTARO.Rpc.Catalog;

namespace EvtaroStandIn;

/// <summary>
/// Serves the section and material catalogs from catalog.json beside the stand-in, filtered by
/// the requested head code and group or material type.
/// </summary>
internal partial class StandInService
{
    private static readonly StandInCatalog _catalog = JsonParser.Default.Parse<StandInCatalog>(
        File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "catalog.json")));

    public override Task<GetNonParametricSectionsResponse> GetNonParametricSections(GetNonParametricSectionsRequest request, ServerCallContext context)
    {
        var response = new GetNonParametricSectionsResponse();
        response.Sections.AddRange(_catalog.Sections.Where(section => section.HeadCode == request.HeadCode && section.Group == request.Group));
        return Task.FromResult(response);
    }

    public override Task<GetMaterialsResponse> GetMaterials(GetMaterialsRequest request, ServerCallContext context)
    {
        var response = new GetMaterialsResponse();
        response.Materials.AddRange(_catalog.Materials.Where(material => material.HeadCode == request.HeadCode && material.Type == request.Type));
        return Task.FromResult(response);
    }
}
