namespace EvtaroImporter.Writer;

/// <summary>
/// How the EVTARO writer handles the rigid links extracted from a RISA model.
/// </summary>
public enum RigidLinkHandling
{
    /// <summary>Fold the link's nodes onto one endpoint of an analysis element and
    /// rewire connectivity.</summary>
    FoldAndRewire,

    /// <summary>Emit the link as a rigid frame analysis element.</summary>
    WriteAsAnalysisElement,

    /// <summary>Drop the link entirely. Import proceeds best-effort.</summary>
    Skip,
}

public sealed record EvtaroWriterOptions
{
    /// <summary>
    /// The default is WriteAsAnalysisElement, not FoldAndRewire, which is the enum's zero value. So
    /// new EvtaroWriterOptions() and default(RigidLinkHandling) differ.
    /// </summary>
    public RigidLinkHandling RigidLinkHandling { get; init; } = RigidLinkHandling.WriteAsAnalysisElement;
}
