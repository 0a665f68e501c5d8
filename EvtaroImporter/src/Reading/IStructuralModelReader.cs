using EvtaroImporter.Model;

namespace EvtaroImporter.Reading;

/// <summary>
/// Two passes: a preview, then a full read restricted by blcsToInclude. Both are cancellable.
/// </summary>
public interface IStructuralModelReader
{
    Task<PreviewResult> ReadPreviewAsync(string sourcePath, CancellationToken ct);
    Task<ReadResult> ReadFullAsync(string sourcePath, IReadOnlyCollection<string> blcsToInclude, CancellationToken ct);
}

/// <summary>The category of a surfaced read problem.</summary>
public enum ReadErrorSeverity
{
    /// <summary>
    /// Info is the zero value, so default(ReadErrorSeverity) and any unset field read as Info.
    /// Inserting a member above it changes that default and shifts every underlying number.
    /// </summary>
    Info,
    /// <summary>
    /// A problem the read carries on past rather than throws for.
    /// </summary>
    Warning,
    /// <summary>
    /// Error is the highest category: the read stops and returns no model.
    /// </summary>
    Error,
}

/// <summary>
/// A surfaced read problem — carried in <see cref="ReadResult"/> /
/// <see cref="PreviewResult"/>, never thrown for a bad individual entity.
/// Warnings and errors share this record, and Severity tells them apart.
/// </summary>
public sealed record ReadError(ReadErrorSeverity Severity, string Location, string Message);

/// <summary>
/// A construct the importer recognised but does not interpret: a
/// modeller tools beam subdivision or a built-up section. Carried alongside the
/// assembled model so the builder can skip it explicitly, and so the
/// sheets layout can surface the skip.
/// </summary>
public enum DeferredItemKind
{
    /// <summary>A subdivided member: a modeller tools beam chain.</summary>
    SubdividedMember,
    /// <summary>Rigid link / diaphragm constraint.</summary>
    RigidLink,
    /// <summary>Built-up section composed of several component shapes.</summary>
    BuiltUpSection,
    /// <summary>Any other RISA concept the reader doesn't translate; the Reason
    /// has details.</summary>
    Other,
}

/// <summary>
/// A construct the importer recognised but does not interpret. <paramref name="MemberId"/>
/// is what the builder keys the skip on (the chain's first Mark ID);
/// the rest are for reporting, including the internal node Mark IDs across the
/// chain.
/// </summary>
public sealed record DeferredItem(
    DeferredItemKind Kind,
    string MemberId,
    string Reason,
    string Location,
    string? StartNodeId,
    string? EndNodeId,
    string? Subject = null);

/// <summary>
/// The metadata a preview exposes without promoting the open connection — the
/// available Basic Load Cases ("which files" client model) plus the file's
/// NODE/MEMBER/LCOMB counts, so the GUI can render the setup panel.
/// </summary>
public sealed record PreviewResult(
    IReadOnlyList<BasicLoadCasePreview> AvailableBlcs,
    int NodeCount,
    int MemberCount,
    int CombinationCount,
    IReadOnlyList<ReadError> Errors);

/// <summary>A Basic Load Case in the open file — its identity and how it's classified.</summary>
public sealed record BasicLoadCasePreview(string Name, LoadcaseType Type);

/// <summary>The full read result — the assembled model plus any surfaced errors.</summary>
public sealed record ReadResult(
    StructuralModel? Model,
    IReadOnlyList<ReadError> Errors,
    IReadOnlyList<DeferredItem> DeferredItems);
