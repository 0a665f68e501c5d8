using EvtaroImporter.Reading;

namespace EvtaroImporter.Writer;

/// <summary>
/// Output of a EVTARO write attempt. Success-with-issues does not throw &#8212; the caller
/// receives the per-step issue list.
/// </summary>
public sealed record WriteResult(
    /// <summary>True when the writer completed without a fatal error.</summary>
    bool Success,
    /// <summary>Per-step issues collected during the write.</summary>
    IReadOnlyList<WriteIssue> Issues,
    /// <summary>Per-loadcase reaction totals, chord extrema, and per-combination summaries.</summary>
    AnalysisSummary Analysis,
    /// <summary>
    /// Items deferred past the document-commit point. Defaults to <c>null</c>.
    /// </summary>
    IReadOnlyList<DeferredItem>? DeferredItems = null);
