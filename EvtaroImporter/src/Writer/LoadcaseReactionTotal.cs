namespace EvtaroImporter.Writer;

/// <summary>Support reaction totals for one loadcase.</summary>
public sealed record LoadcaseReactionTotal(
    /// <summary>Loadcase name, e.g. "DEAD" or "LIVE".</summary>
    string LoadcaseName,
    /// <summary>Total support reaction in the global X direction.</summary>
    double TotalFx,
    /// <summary>Total support reaction in the global Y direction.</summary>
    double TotalFy,
    /// <summary>Total support reaction in the global Z direction.</summary>
    double TotalFz);
