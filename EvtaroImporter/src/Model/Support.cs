/*
 * A support ties a node id to six restraint flags, three for translation and three for rotation.
 */
namespace EvtaroImporter.Model;

public sealed record Support(string Id, string NodeId, Restraint Restraint);

public sealed record Restraint(bool TranslationX, bool TranslationY, bool TranslationZ, bool RotationX, bool RotationY, bool RotationZ);
