using EvtaroImporter.Model;

namespace EvtaroImporter.Readers.Xlsm.Translation;

/// <summary>RISA member types: Beam, Column, and VBrace or HBrace for a brace.</summary>
internal static class MemberTypeFromRisaType
{
    public static bool TryMap(string? risaType, out MemberType type)
    {
        MemberType? mapped = risaType switch
        {
            "Beam" => MemberType.Beam,
            "Column" => MemberType.Column,
            "VBrace" or "HBrace" => MemberType.Brace,
            _ => null,
        };
        type = mapped ?? MemberType.Beam;
        return mapped.HasValue;
    }
}
