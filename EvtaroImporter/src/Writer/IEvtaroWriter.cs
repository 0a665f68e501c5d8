/*
 * Writes a StructuralModel into EVTARO, optionally analysing; issues are Error or Warning.
 */
using EvtaroImporter.Model;

namespace EvtaroImporter.Writer;

public interface IEvtaroWriter
{
    Task<WriteResult> WriteAsync(StructuralModel model, bool runAnalysis, CancellationToken ct,
        EvtaroWriterOptions? options = null);
}

public enum WriteIssueSeverity { Error, Warning }
