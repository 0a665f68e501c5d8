namespace EvtaroImporter.Writer;

/// <summary>Analysis completion status with reaction totals and per-chord force extrema.</summary>
public sealed record AnalysisSummary(
    /// <summary>True when the analysis succeeded.</summary>
    bool Succeeded,
    /// <summary>Per-loadcase reaction totals.</summary>
    IReadOnlyList<LoadcaseReactionTotal> ReactionTotals,
    /// <summary>Per-chord axial force extrema.</summary>
    IReadOnlyList<ChordForceExtremum> ChordExtrema,
    /// <summary>Per-combination chord peak summary.</summary>
    IReadOnlyList<ChordCombinationDetail> ChordPerCombination);
