namespace EvtaroImporter.Model;

/// <summary>
/// The rotations released at one member end, about the member's local axes (x along the member).
/// </summary>
public sealed record Releases(bool RotationX, bool RotationY, bool RotationZ);
