using System.Collections.Generic;

namespace EvtaroImporter.Reading;

/// <summary>
/// Per-sheet accumulator for read errors, warnings, and deferred items.
/// Encapsulates the IReadOnly exposure pattern shared by the readers.
/// </summary>
internal sealed class ErrorCollector
{
    private readonly List<ReadError> _errors = new();
    private readonly List<DeferredItem> _deferred = new();

    public IReadOnlyList<ReadError> Errors => _errors;
    public IReadOnlyList<DeferredItem> DeferredItems => _deferred;

    public bool HasErrors
    {
        get
        {
            // Only Error severity counts, so a sheet that has only warnings reports false. The
            // scan is linear and runs on every read.
            foreach (var e in _errors)
                if (e.Severity == ReadErrorSeverity.Error) return true;
            return false;
        }
    }

    /// <summary>
    /// Errors and warnings share one list, so Errors keeps the order in which they were added
    /// across both severities.
    /// </summary>
    public void AddError(string location, string message)
        => _errors.Add(new ReadError(ReadErrorSeverity.Error, location, message));

    public void AddWarning(string location, string message)
        => _errors.Add(new ReadError(ReadErrorSeverity.Warning, location, message));

    public void AddDeferred(DeferredItem item) => _deferred.Add(item);
}
