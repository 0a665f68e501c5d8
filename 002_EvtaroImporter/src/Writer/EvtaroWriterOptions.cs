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
