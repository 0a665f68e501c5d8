namespace EvtaroImporter.Readers.Xlsm.Translation;

/// <summary>
/// RISA names a hot-rolled steel by its ASTM designation and grade ("A992_Gr.50"); the catalog name
/// is the same with spaces for underscores ("A992 Gr.50"). Any other material is not recognized.
/// </summary>
internal static class MaterialNameTranslator
{
    public static bool TryTranslate(string risaName, out string evtaroName)
    {
        bool steel = risaName.Length > 1 && risaName[0] == 'A' && char.IsAsciiDigit(risaName[1]);
        evtaroName = steel ? risaName.Replace('_', ' ') : "";
        return steel;
    }
}
