namespace EvtaroImporter.App.ViewModels;

/// <summary>
/// The axial sign check against the supplemental results. Nothing computes it, so it has no members.
/// </summary>
public sealed record ResultsSignCheck;
