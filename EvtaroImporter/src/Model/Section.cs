namespace EvtaroImporter.Model;

/// <summary>
/// Id is the RISA section name; CatalogName is the EVTARO catalog long name it maps to.
/// </summary>
public sealed record Section(string Id, string CatalogName, SectionGroup Group);
