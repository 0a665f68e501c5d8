/*
 * Immutable positional records that bundle integer column positions for four tables and three
 * selector cell address strings into one WorkbookLayout value, compared by value rather than by
 * reference.
 */
namespace EvtaroImporter.Readers.Xlsm;

/// <summary>
/// Column indices for data ranges and selector cell addresses for the ClosedXML .xlsm reader.
/// </summary>
internal sealed record WorkbookLayout(
    DistributedLoadLayout DistributedLoads,
    NodalLoadLayout NodalLoads,
    PointLoadLayout PointLoads,
    MemberAdvancedLayout MemberAdvanced,
    string DistributedLoadSelectorCell,
    string NodalLoadSelectorCell,
    string PointLoadSelectorCell
);

internal sealed record DistributedLoadLayout(
    int MemberLabelCol,
    int DirectionCol,
    int StartMagCol,
    int EndMagCol,
    int StartLocCol,
    int EndLocCol
);

/// <summary>
/// Unlike the point and distributed load layouts, nodal rows have a type column alongside direction
/// and magnitude.
/// </summary>
internal sealed record NodalLoadLayout(
    int NodeLabelCol,
    int TypeCol,
    int DirectionCol,
    int MagnitudeCol
);

internal sealed record PointLoadLayout(
    int MemberLabelCol,
    int DirectionCol,
    int MagnitudeCol,
    int LocationCol
);

internal sealed record MemberAdvancedLayout(
    int LabelCol,
    int IReleaseCol,
    int JReleaseCol
);
