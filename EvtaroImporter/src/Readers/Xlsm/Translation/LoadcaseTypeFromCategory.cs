using EvtaroImporter.Model;

namespace EvtaroImporter.Readers.Xlsm.Translation;

/// <summary>
/// RISA load categories: DL dead, LL and LLS live, RLL roof live, SL and SLN snow, WL wind, EL
/// seismic. Any other category gives Other and false.
/// </summary>
internal static class LoadcaseTypeFromCategory
{
    public static bool TryMap(string? category, out LoadcaseType type)
    {
        LoadcaseType? mapped = category switch
        {
            "DL" => LoadcaseType.Dead,
            "LL" or "LLS" => LoadcaseType.Live,
            "RLL" => LoadcaseType.RoofLive,
            "SL" or "SLN" => LoadcaseType.Snow,
            "WL" => LoadcaseType.Wind,
            "EL" => LoadcaseType.Seismic,
            _ => null,
        };
        type = mapped ?? LoadcaseType.Other;
        return mapped.HasValue;
    }
}
