namespace EvtaroImporter.Writer;

/// <summary>
/// Output-shaping knobs for EVTARO writes that change the topology written into EVTARO.
/// </summary>
public sealed record EvtaroWriterOptions(
    /// <summary>
    /// Rigid-link handling policy. Default
    /// <see cref="RigidLinkHandling.FoldAndRewire"/>.
    /// </summary>
    RigidLinkHandling RigidLinks = RigidLinkHandling.FoldAndRewire)
{
    /// <summary>Default-configured instance.</summary>
    public static EvtaroWriterOptions Default { get; } = new();
}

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
