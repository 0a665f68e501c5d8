using EvtaroImporter.Model;
using EvtaroImporter.Writer.Mappings;
using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Materials;
using EVTARO.API.Remoting.Sections;
using EVTARO.API.Remoting.Structure;
using SectionGroup = EVTARO.API.Remoting.Sections.SectionGroup;

namespace EvtaroImporter.Writer;

/// <summary>
/// Lazy name lookup for the AISC catalogs on an open <see cref="IModel"/>. A section or material
/// group is enumerated from EVTARO once, on the first lookup that needs it; there is no point loading
/// the catalog up front when a given source tree may touch only a handful of sections.
/// </summary>
internal sealed class AiscCatalog
{
    private readonly IModel _model;
    private readonly Dictionary<SectionGroup, Dictionary<string, ISection>> _sectionsByGroup = new();
    private readonly Dictionary<MaterialType, Dictionary<string, IMaterial>> _materialsByType = new();

    public AiscCatalog(IModel model) => _model = model;

    public async Task<ISection?> FindSectionAsync(Section section, CancellationToken ct)
    {
        var evtaroGroup = SectionGroupMap.ToEvtaro(section.Group);
        if (!_sectionsByGroup.TryGetValue(evtaroGroup, out var byName))
        {
            var sections = await _model.SectionFactory.GetNonParametricSectionsAsync(
                EVTARO.API.Remoting.HeadCode.UnitedStatesAISC, evtaroGroup, ct: ct);
            // Ordinal matching means a catalog name must match the EVTARO long name exactly,
            // including case and spacing.
            byName = new Dictionary<string, ISection>(StringComparer.Ordinal);
            foreach (ISection s in sections)
                byName.TryAdd(s.LongName, s);
            // The group is cached only after a successful fetch, so a cancelled or failed call
            // leaves it to be loaded again next time.
            _sectionsByGroup[evtaroGroup] = byName;
        }
        // A name not in the catalog yields null; deciding whether that is an error is left to the
        // caller.
        return byName.TryGetValue(section.CatalogName, out var found) ? found : null;
    }

    public async Task<IMaterial?> FindMaterialAsync(Model.Material material, CancellationToken ct)
    {
        var evtaroType = MaterialKindMap.ToEvtaro(material.Kind);
        if (!_materialsByType.TryGetValue(evtaroType, out var byName))
        {
            var materials = await _model.MaterialFactory.GetMaterialsAsync(
                EVTARO.API.Remoting.HeadCode.UnitedStatesAISC, evtaroType, ct);
            byName = new Dictionary<string, IMaterial>(StringComparer.Ordinal);
            foreach (IMaterial m in materials)
                byName.TryAdd(m.Name, m);
            _materialsByType[evtaroType] = byName;
        }
        return byName.TryGetValue(material.CatalogName, out var found) ? found : null;
    }
}
