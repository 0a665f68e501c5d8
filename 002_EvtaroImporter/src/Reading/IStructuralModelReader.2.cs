namespace EvtaroImporter.Reading;

/// <summary>
/// Two passes: a preview, then a full read restricted by blcsToInclude. Both are cancellable.
/// </summary>
public interface IStructuralModelReader
{
    Task<PreviewResult> ReadPreviewAsync(string sourcePath, CancellationToken ct);
    Task<ReadResult> ReadFullAsync(string sourcePath, IReadOnlyCollection<string> blcsToInclude, CancellationToken ct);
}

/// <summary>
/// Warnings and errors share this record, and Severity tells them apart.
/// </summary>
public sealed record ReadError(string Path, string Message, ReadErrorSeverity Severity);
public enum ReadErrorSeverity { Error, Warning }

/// <summary>RISA constructs that don't have a EVTARO-native equivalent and the reader
/// can't translate automatically. Surfaced to the user as information.</summary>
public sealed record DeferredItem(string Path, string Message, DeferredItemKind Kind);

public enum DeferredItemKind
{
    /// <summary>Rigid link / diaphragm constraint.</summary>
    RigidLink,
    /// <summary>Built-up section composed of several component shapes.</summary>
    BuiltUpSection,
    /// <summary>Any other RISA concept the reader doesn't translate; the Message
    /// has details.</summary>
    Other,
}
