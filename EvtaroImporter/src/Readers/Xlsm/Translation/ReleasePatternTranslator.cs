using EvtaroImporter.Model;

namespace EvtaroImporter.Readers.Xlsm.Translation;

/// <summary>
/// RISA's end release patterns: AllPIN releases torsion and both bending moments, BenPIN both
/// bending moments. Any other text gives null.
/// </summary>
internal static class ReleasePatternTranslator
{
    public static Releases? Translate(string risaReleaseString) => risaReleaseString switch
    {
        "AllPIN" => new Releases(RotationX: true, RotationY: true, RotationZ: true),
        "BenPIN" => new Releases(RotationX: false, RotationY: true, RotationZ: true),
        _ => null,
    };
}
