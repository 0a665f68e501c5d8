using EvtaroImporter.Model;

namespace EvtaroImporter.Writer;

public interface IEvtaroWriter
{
    /// <summary>
    /// Passing null options leaves the choices to the writer.
    /// </summary>
    Task<WriteResult> WriteAsync(StructuralModel model, bool runAnalysis, CancellationToken ct,
        EvtaroWriterOptions? options = null);
}

/// <summary>
/// EntityId is nullable, so an issue need not name an entity.
/// </summary>
public sealed record WriteIssue(string? EntityId, string Message, WriteIssueSeverity Severity);
public enum WriteIssueSeverity { Error, Warning }
