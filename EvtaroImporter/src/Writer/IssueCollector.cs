namespace EvtaroImporter.Writer;

/// <summary>Accumulates warnings and errors as the writer walks the model, so the view has one place to read them from.</summary>
internal sealed class IssueCollector
{
    private readonly List<WriteIssue> _issues = new();

    /// <summary>
    /// Exposes the live list, so callers see issues added after they took the reference.
    /// </summary>
    public IReadOnlyList<WriteIssue> Issues => _issues;
    public bool HasErrors
    {
        get
        {
            // Linear scan on every call; issues are never removed, so once true it stays true.
            foreach (var i in _issues)
                if (i.Severity == WriteIssueSeverity.Error) return true;
            return false;
        }
    }

    public void AddError(string location, string message) =>
        _issues.Add(new WriteIssue(WriteIssueSeverity.Error, location, message));

    public void AddWarning(string location, string message) =>
        _issues.Add(new WriteIssue(WriteIssueSeverity.Warning, location, message));
}
