namespace EvtaroImporter.Model;

/// <summary>
/// Id is the RISA material name; CatalogName is the EVTARO catalog material name it maps to.
/// </summary>
public sealed record Material(string Id, string CatalogName, MaterialKind Kind);
