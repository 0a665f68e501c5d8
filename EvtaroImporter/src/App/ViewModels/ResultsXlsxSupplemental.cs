namespace EvtaroImporter.App.ViewModels;

/// <summary>
/// The summary of a RISA post-analysis .xlsx. Nothing reads that file, so it has no members.
/// </summary>
public sealed record ResultsXlsxSupplemental;
