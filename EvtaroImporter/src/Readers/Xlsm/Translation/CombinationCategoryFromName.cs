using EvtaroImporter.Model;

namespace EvtaroImporter.Readers.Xlsm.Translation;

/// <summary>
/// A combination's category is the first category named in its description ("Service D+L"),
/// ignoring case; a description that names none is Other.
/// </summary>
internal static class CombinationCategoryFromName
{
    public static CombinationCategory Map(string combinationDescription) =>
        Enum.GetValues<CombinationCategory>().FirstOrDefault(
            c => combinationDescription.Contains(c.ToString(), StringComparison.OrdinalIgnoreCase),
            CombinationCategory.Other);
}
