namespace EvtaroImporter.Writer;

/// <summary>
/// Peak axial force for a given chord, along with where it occurred (member and loadcase).
/// </summary>
public sealed record ChordForceExtremum(
    /// <summary>Which chord this extremum describes.</summary>
    ChordKind Chord,
    /// <summary>Polarity of the peak.</summary>
    ChordExtremumKind Kind,
    /// <summary>Signed peak axial force.</summary>
    double AxialN,
    /// <summary>Member where the peak occurred.</summary>
    string MemberId,
    /// <summary>Loadcase name where the peak occurred.</summary>
    string LoadcaseName);
