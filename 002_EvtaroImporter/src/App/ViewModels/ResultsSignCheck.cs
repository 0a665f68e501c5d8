namespace EvtaroImporter.App.ViewModels;

/// <summary>
/// The axial sign check against the supplemental results. Nothing computes it yet, so it has no members.
/// </summary>
public sealed record ResultsSignCheck;
