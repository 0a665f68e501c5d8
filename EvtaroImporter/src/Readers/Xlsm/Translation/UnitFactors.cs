namespace EvtaroImporter.Readers.Xlsm.Translation;

/// <summary>Conversion factors from US units to EVTARO's metric units.</summary>
internal static class UnitFactors
{
    /// <summary>Foot → millimetre.</summary>
    public const double FtToMm = 304.8;

    /// <summary>Kip/inch (force-per-length) → N/mm.</summary>
    public const double KipPerInchToNPerMm = 175.12683;

    /// <summary>Kip → N.</summary>
    public const double KipsToN = 4448.222;

    /// <summary>Kip·inch → N·mm.</summary>
    public const double KipInToNMm = 112984.83;
}
