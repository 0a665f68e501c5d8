/*
 * Severity of a status or check line; chooses its brush.
 */
namespace EvtaroImporter.App.ViewModels;

public enum StatusSeverity { Info, Warning, Error }
