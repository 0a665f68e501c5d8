namespace EvtaroImporter.Model;

/// <summary>
/// Structural shape group for a parsed section.
/// </summary>
public enum SectionGroup
{
    // AISC W/M — RISA shape name "W" or "M"
    WAndM,

    // Standalone shape families
    HpShape,
    /// <summary>
    /// WAndM is the zero value, so a section with no group set reads as W/M.
    /// </summary>
    SShape,
    Tee,
    Channel,
    MiscChannel,
    Angle,

    // Composite shapes
    DoubleAngleEqualLegs,
    DoubleAngleLongLegBackToBack,
    DoubleAngleShortLegBackToBack,
    CompoundChannelBackToBack,

    // Hollow shapes
    SquareHss,
    RectangularHss,
    RoundHss,
    Pipe,

    // Solid non-AISC
    Bar,
    Flat,
    Rod,
}
