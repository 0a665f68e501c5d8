namespace EvtaroImporter.Readers.Xlsm.Translation;

/// <summary>
/// RISA is Y-up, EVTARO Z-up, both right-handed: RISA (x, y, z) is EVTARO (x, -z, y).
/// </summary>
internal static class AxisTransform
{
    public static (double X, double Y, double Z) Position(double x, double y, double z) => (x, -z, y);

    public static (bool X, bool Y, bool Z) RestraintFlags(bool x, bool y, bool z) => (x, z, y);

    /// <summary>
    /// The workbook's "X", "Y" and "Z" as an EVTARO global direction and the sign that goes with
    /// it; anything else gives null.
    /// </summary>
    public static (Model.LoadDirection Direction, double Sign)? LoadDirection(string? text) => text switch
    {
        "X" => (Model.LoadDirection.GlobalX, 1.0),
        "Y" => (Model.LoadDirection.GlobalZ, 1.0),
        "Z" => (Model.LoadDirection.GlobalY, -1.0),
        _ => null,
    };
}
