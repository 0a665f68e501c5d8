/*
 * Holds the shared state for one write pass: the model, catalog, issue collector and optional
 * progress sink given once at construction, plus id-keyed lookup tables and a deferred-item list
 * that start empty for callers to fill.
 */
using EVTARO.API.Remoting.Loading;
using EVTARO.API.Remoting.Materials;
using EVTARO.API.Remoting.Sections;
using EVTARO.API.Remoting.Structure;
using EvtaroImporter.Reading;

namespace EvtaroImporter.Writer;

internal sealed class WriteContext
{
    public IModel Model { get; }

    public AiscCatalog Catalog { get; }

    public IssueCollector Issues { get; }

    public IProgress<string>? Progress { get; }

    /// <summary>
    /// Ordinal comparison makes these keys case-sensitive, so ids differing only in letter case map
    /// to separate entries.
    /// </summary>
    public Dictionary<string, IConstructionPoint> PointsByNodeId { get; } = new(StringComparer.Ordinal);

    public Dictionary<string, IMember> MembersById { get; } = new(StringComparer.Ordinal);

    public Dictionary<string, ISection> SectionsById { get; } = new(StringComparer.Ordinal);

    public Dictionary<string, IMaterial> MaterialsById { get; } = new(StringComparer.Ordinal);

    public Dictionary<string, ILoadcase> LoadcasesById { get; } = new(StringComparer.Ordinal);

    /// <summary>
    /// Maps each imported member's id to the member's first IMemberSpan.
    /// </summary>
    public Dictionary<string, IMemberSpan> FirstSpanByMemberId { get; } = new(StringComparer.Ordinal);

    public List<DeferredItem> DeferredItems { get; } = [];

    public WriteContext(
        IModel model,
        AiscCatalog catalog,
        IssueCollector issues,
        IProgress<string>? progress)
    {
        Model = model;
        Catalog = catalog;
        Issues = issues;
        Progress = progress;
    }

    /// <summary>
    /// Does nothing when no progress sink was given, so callers can report without a null check.
    /// </summary>
    public void Report(string message) => Progress?.Report(message);
}
