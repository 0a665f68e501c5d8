using System;

namespace EvtaroImporter.Model;

/// <summary>
/// Reader output and writer input. Members refer to nodes by Node.Id. Loads and boundary conditions
/// refer to nodes and members by label. Combination terms and loads refer to loadcases by BLC name.
/// </summary>
public sealed partial class StructuralModel
{
    public string SourcePath { get; init; } = ""; // e.g. "Project v4.7-PS2.xlsm" (or matching .xlsx)
    public double? Height { get; set; }          // feet, assembly parameter
    public string? RuleSet { get; set; }         // AISC LRFD/ASD/NDS LRFD/NDS ASD
    public string? ModelName { get; set; }
    public string? Description { get; set; }
    public string? Company { get; set; }
    public string? Supervisor { get; set; }
    public string? Engineer { get; set; }
    public string? Comments { get; set; }
    public string? Method { get; set; }          // "LSD" or "ASD"
}

/// <summary>
/// Id is the node label; X, Y and Z are millimetres on EVTARO's axes.
/// </summary>
public sealed record Node(string Id, double X, double Y, double Z);

/// <summary>
/// StartNodeId and EndNodeId hold Node.Id values, not positions in Nodes. A null end release
/// imports as rigid.
/// </summary>
public sealed record Member(
    string Id,
    MemberType Type,
    string StartNodeId,
    string EndNodeId,
    string SectionId,
    string MaterialId,
    Releases? StartReleases,
    Releases? EndReleases,
    double Rotation,                             // radians; 0 if blank
    string? DesignList,
    string? DesignRule);

public enum MemberType { Beam, Column, Brace }

/// <summary>
/// Id is the key matched by CombinationTerm.LoadcaseId and by each load's LoadcaseId.
/// </summary>
public sealed record Loadcase(string Id, string Name, LoadcaseType Type);

public enum LoadcaseType { Dead, Live, RoofLive, Snow, Wind, Seismic, Other }

public sealed record Combination(
    string Id,
    string Name,
    CombinationCategory Category,
    IReadOnlyList<CombinationTerm> Terms);

/// <summary>
/// Record with value equality. ("DEAD", 1.2) means 1.2 times the DEAD loadcase.
/// </summary>
public sealed record CombinationTerm(string LoadcaseId, double Factor);

public enum CombinationCategory
{
    Strength, Service, Extreme, Fatigue, Other
}

/// <summary>
/// Moment directions exist only about global axes, with no local moment members.
/// </summary>
public enum LoadDirection
{
    GlobalX, GlobalY, GlobalZ,
    LocalX, LocalY, LocalZ,
    GlobalMx, GlobalMy, GlobalMz
}

public enum LoadMeasuring { AlongElement, Projected }

/// <summary>Material kind and properties assigned by node-id pairs.</summary>
public sealed class MaterialPropertyByNodes
{
    public int StartNodeId { get; init; }
    public int EndNodeId { get; init; }
    public MaterialKind Kind { get; init; }
    public double BendingYieldHint { get; init; }
}

public enum MaterialKind { Steel, Concrete, Timber, Other }
