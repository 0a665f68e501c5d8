namespace EvtaroImporter.App.ViewModels;

/// <summary>One line of the checks after a build (an equilibrium row); the window colours it by Severity.</summary>
public sealed record ResultCheckItem(StatusSeverity Severity, string Text);
