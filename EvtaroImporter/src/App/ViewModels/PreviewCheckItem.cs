namespace EvtaroImporter.App.ViewModels;

/// <summary>One line of the preview checks; the window colours it by Severity.</summary>
public sealed record PreviewCheckItem(StatusSeverity Severity, string Text);
