using System;

namespace EvtaroImporter.Model;

/// <summary>
/// Reader output and writer input. Members refer to nodes by Node.Id. Loads and boundary conditions
/// refer to nodes and members by label. Combination terms and loads refer to loadcases by BLC name.
/// </summary>
public sealed class StructuralModel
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

    /// <summary>
    /// The setters are init-only, but the lists stay mutable, so a reader can fill them after
    /// construction.
    /// </summary>
    public List<Node> Nodes { get; init; } = new();
    public List<Member> Members { get; init; } = new();
    public List<Loadcase> Loadcases { get; init; } = new();
    public List<Combination> Combinations { get; init; } = new();
    public List<NodalLoad> NodalLoads { get; init; } = new();
    public List<MemberLoadDistributed> MemberLoadsDistributed { get; init; } = new();
    public List<MemberLoadConcentrated> MemberLoadsConcentrated { get; init; } = new();
    public List<BoundaryCondition> BoundaryConditions { get; init; } = new();
    public List<Diaphragm> Diaphragms { get; init; } = new();
    public List<MemberAdvancedData> MemberAdvanced { get; init; } = new();  // releases
}

public sealed class Node
{
    public int Id { get; init; }
    public string? Label { get; init; }
    public double X { get; init; }
    public double Y { get; init; }
    public double Z { get; init; }
}

public sealed class Member
{
    public int Id { get; init; }
    public string? Label { get; init; }
    /// <summary>
    /// These hold Node.Id values, not positions in Nodes.
    /// </summary>
    public int INode { get; init; }              // Id of the I end node
    public int JNode { get; init; }              // Id of the J end node
    public int? KNode { get; init; }             // Id of the optional K end node (curved members); null on straight ones
    public string Section { get; init; } = "";
    public MemberType Type { get; init; }
    public string? DesignList { get; init; }
    public string? Material { get; init; }
    public string? DesignRule { get; init; }
    public double BetaAngleDegrees { get; init; } // 0 if blank
}

public enum MemberType { Beam, Column, Brace }

public sealed class Loadcase
{
    public int Id { get; init; }
    /// <summary>
    /// This is the key matched by CombinationTerm.Blc and by each load's Blc.
    /// </summary>
    public string Blc { get; init; } = "";       // "DEAD", "LIVE", "WL45P18", etc.
    public string? Description { get; init; }
    public LoadcaseType Type { get; init; }
    public double XGravity { get; init; }        // multiplier on user self-weight
    public double YGravity { get; init; }
    public double ZGravity { get; init; }
}

public enum LoadcaseType { Dead, Live, RoofLive, Snow, Wind, Seismic, Other }

public sealed class Combination
{
    public int Id { get; init; }
    public string Name { get; init; } = "";
    public string? Description { get; init; }
    public bool Solve { get; init; }
    public bool PDelta { get; init; }
    public bool Srss { get; init; }
    /// <summary>
    /// Defaults to an empty array, so it is not null unless set to null.
    /// </summary>
    public IReadOnlyList<CombinationTerm> Terms { get; init; } = Array.Empty<CombinationTerm>();
    public CombinationCategory Category { get; init; }
}

/// <summary>
/// Record with value equality. ("DEAD", 1.2) means 1.2 times the DEAD loadcase.
/// </summary>
public sealed record CombinationTerm(string Blc, double Factor);

public enum CombinationCategory
{
    Strength, Service, Extreme, Fatigue, Other
}

public sealed class NodalLoad
{
    /// <summary>
    /// Matched by node label, not Node.Id.
    /// </summary>
    public string NodeLabel { get; init; } = "";
    public LoadDirection Direction { get; init; }
    public double Magnitude { get; init; }       // US units (kips, kip-ft)
    public string Blc { get; init; } = "";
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

public sealed class MemberLoadDistributed
{
    public string MemberLabel { get; init; } = "";
    public LoadDirection Direction { get; init; }
    public double StartMagnitude { get; init; }  // kip/ft
    public double EndMagnitude { get; init; }    // kip/ft
    public double StartLocation { get; init; }
    public double EndLocation { get; init; }
    public string Blc { get; init; } = "";
}

public sealed class MemberLoadConcentrated
{
    public string MemberLabel { get; init; } = "";
    public LoadDirection Direction { get; init; }
    public double Magnitude { get; init; }
    public double Location { get; init; }
    public LoadMeasuring MeasuringSystem { get; init; }
    public string Blc { get; init; } = "";
}

public enum LoadMeasuring { AlongElement, Projected }

public sealed class BoundaryCondition
{
    public string NodeLabel { get; init; } = "";
    /// <summary>
    /// A null component is distinct from an explicit 0.
    /// </summary>
    public double? X { get; init; }
    public double? Y { get; init; }
    public double? Z { get; init; }
}

/// <summary>Rigid-link constraint set.</summary>
public sealed class Diaphragm
{
    public int Id { get; init; }
    public int MasterNodeId { get; init; }
    /// <summary>
    /// These are Node.Id values, and the list may be empty.
    /// </summary>
    public List<int> SlaveNodeIds { get; init; } = new();
}

/// <summary>Material kind and properties assigned by node-id pairs.</summary>
public sealed class MaterialPropertyByNodes
{
    public int StartNodeId { get; init; }
    public int EndNodeId { get; init; }
    public MaterialKind Kind { get; init; }
    public double BendingYieldHint { get; init; }
}

public enum MaterialKind { Steel, Concrete, Timber, Other }

public sealed class MemberAdvancedData
{
    /// <summary>
    /// Identified by both MemberId and Label.
    /// </summary>
    public int MemberId { get; init; }
    public string? Label { get; init; }
    /// <summary>
    /// Both ends default to new instances rather than null.
    /// </summary>
    public ElementReleaseFlags IReleases { get; init; } = new();
    public ElementReleaseFlags JReleases { get; init; } = new();
}
