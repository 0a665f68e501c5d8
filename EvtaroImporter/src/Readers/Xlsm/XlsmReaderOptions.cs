namespace EvtaroImporter.Readers.Xlsm;

/// <summary>
/// Reader-level options. Under <see cref="Strict"/> an unrecognized member is an error; with
/// SkipUnrecognizedMembers it is a warning and the member row is skipped.
/// </summary>
public sealed record XlsmReaderOptions(bool SkipUnrecognizedMembers = false)
{
    public static XlsmReaderOptions Strict { get; } = new();
}
