namespace EvtaroImporter.Model;

/// <summary>
/// A load in one loadcase. Forces are in N, distributed magnitudes in N/mm, on EVTARO's axes;
/// locations are passed through as the workbook gives them.
/// </summary>
public abstract record Load(string Id, string LoadcaseId)
{
    public abstract bool IsZeroMagnitude();
}

public sealed record MemberDistributedLoad(
    string Id,
    string LoadcaseId,
    string MemberId,
    double StartMagnitude,
    double EndMagnitude,
    double StartLocation,
    double EndLocation,
    LoadDirection Direction,
    LoadMeasuring Measuring) : Load(Id, LoadcaseId)
{
    public override bool IsZeroMagnitude() => StartMagnitude == 0 && EndMagnitude == 0;
}

public sealed record MemberPointLoad(
    string Id,
    string LoadcaseId,
    string MemberId,
    double Magnitude,
    LoadDirection Direction,
    double Location) : Load(Id, LoadcaseId)
{
    public override bool IsZeroMagnitude() => Magnitude == 0;
}

public sealed record NodePointLoad(
    string Id,
    string LoadcaseId,
    string NodeId,
    double Fx, double Fy, double Fz,
    double Mx, double My, double Mz) : Load(Id, LoadcaseId)
{
    public override bool IsZeroMagnitude() => Fx == 0 && Fy == 0 && Fz == 0 && Mx == 0 && My == 0 && Mz == 0;
}
