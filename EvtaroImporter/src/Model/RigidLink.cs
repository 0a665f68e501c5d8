namespace EvtaroImporter.Model;

/// <summary>
/// A RISA member with a RIGID section or material; StartNodeId and EndNodeId are Node.Id values.
/// </summary>
public sealed record RigidLink(string Id, string StartNodeId, string EndNodeId);
