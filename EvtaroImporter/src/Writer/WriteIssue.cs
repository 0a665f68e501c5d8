namespace EvtaroImporter.Writer;

/// <summary>One step-level diagnostic captured during write.</summary>
public sealed record WriteIssue(
    /// <summary>Severity of the issue.</summary>
    WriteIssueSeverity Severity,
    /// <summary>Where the issue arose.</summary>
    string Location,
    /// <summary>Human-readable message.</summary>
    string Message);
