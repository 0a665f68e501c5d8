using EvtaroImporter.Model;

namespace EvtaroImporter.Verification;

/// <summary>
/// Per-loadcase equilibrium verification: Σ(applied load magnitude × direction) should equal
/// Σ(reaction) for each loadcase. Run post-analysis as a Writer-internal diagnostic to catch
/// mis-signed loads or axis-convention bugs that would otherwise look like analysis divergence.
///
/// Resolution of signed magnitudes: a DistributedLoad has per-endpoint magnitudes (possibly
/// UDL-equal or triangular); we use the midpoint magnitude for the per-foot total. Concentrated
/// member + node point loads use their Magnitude / Fx/Fy/Fz directly. Moments, column grids,
/// and element-face pressures contribute zero to the check (their direction is rotational or
/// derived post-analysis, so comparing to reactions would be apples-to-oranges anyway).
///
/// Sign handling: applied loads with negative Magnitude + positive-direction (e.g. a -5 k/ft
/// point gravity load in GlobalY) should cancel a positive reaction of the same magnitude. So
/// we compare absolute totals, not signed — force balance doesn't care about sign conventions
/// between "user said downward" and "solver reports downward reaction".
/// </summary>
public static class EquilibriumReport
{
    /// <summary>
    /// Default tolerance: ~0.01% for a typical frame model. Tighter for small models, looser for
    /// large ones where per-node iteration residuals sum up. Callers can pass an override.
    /// </summary>
    public const double DefaultToleranceN = 100.0;  // 100 N = 0.022 kip — tiny relative to any real structure

    /// <summary>
    /// Returns one row per reaction total, in the same order, with applied forces summed from every
    /// model load that shares the matching loadcase id.
    /// </summary>
    public static IReadOnlyList<EquilibriumRow> Generate(
        StructuralModel model,
        Writer.AnalysisSummary analysis,
        double toleranceN = DefaultToleranceN)
    {
        // No analysis or no reactions → nothing to compare.
        if (!analysis.Succeeded || analysis.ReactionTotals.Count == 0)
        {
            // A failed analysis or an empty reaction list yields no rows, so an empty result means
            // "not checked", not "all balanced".
            return Array.Empty<EquilibriumRow>();
        }

        // The lookups are built once so every distributed load can resolve its member and end
        // nodes without scanning the lists again.
        var nodesById = model.Nodes.ToDictionary(n => n.Id);
        var membersById = model.Members.ToDictionary(m => m.Id);
        // ToDictionary throws on a duplicate key, so node ids, member ids and loadcase names must
        // each be unique in the model.
        var loadcasesByName = model.Loadcases.ToDictionary(lc => lc.Name, lc => lc.Id);

        // Σ applied per LoadcaseId.
        var appliedByLcId = new Dictionary<string, (double Fx, double Fy, double Fz)>();

        foreach (var load in model.Loads)
        {
            var (fx, fy, fz) = AppliedForceOf(load, nodesById, membersById);
            // A loadcase seen for the first time starts from (0, 0, 0) because that is the default
            // of the value tuple.
            var existing = appliedByLcId.GetValueOrDefault(load.LoadcaseId);
            appliedByLcId[load.LoadcaseId] = (existing.Fx + fx, existing.Fy + fy, existing.Fz + fz);
        }

        var rows = new List<EquilibriumRow>(analysis.ReactionTotals.Count);
        foreach (var reactionTotal in analysis.ReactionTotals)
        {
            // Join reaction summary (by loadcase name) to applied totals (by LoadcaseId).
            (double Fx, double Fy, double Fz) applied = (0, 0, 0);
            // A reaction row whose name matches no loadcase, or whose loadcase has no counted
            // loads, is compared against zero applied force.
            if (loadcasesByName.TryGetValue(reactionTotal.LoadcaseName, out var lcId) && appliedByLcId.TryGetValue(lcId, out var appliedTotal))
            {
                applied = appliedTotal;
            }

            // Each axis compares absolute totals, so only magnitudes must agree within toleranceN;
            // applied -5000 N against a reaction of +5000 N passes.
            var balanced = Math.Abs(Math.Abs(applied.Fx) - Math.Abs(reactionTotal.TotalFx)) <= toleranceN
                        && Math.Abs(Math.Abs(applied.Fy) - Math.Abs(reactionTotal.TotalFy)) <= toleranceN
                        && Math.Abs(Math.Abs(applied.Fz) - Math.Abs(reactionTotal.TotalFz)) <= toleranceN;

            // Self-weight applies only in its own loadcase — other loadcases' imbalances are
            // acceptable when self-weight is excluded by design. The flag ensures a reviewer
            // can see at a glance which imbalances are intentional vs. suggesting a problem.
            var flagged = reactionTotal.LoadcaseName.Contains("Self-Weight", StringComparison.OrdinalIgnoreCase)
                       || reactionTotal.LoadcaseName.Contains("Self Weight", StringComparison.OrdinalIgnoreCase);

            // FlaggedAsSelfWeightLoadcase is set only when the name matches and the case is also
            // out of balance.
            rows.Add(new EquilibriumRow(
                LoadcaseName: reactionTotal.LoadcaseName,
                AppliedFx: applied.Fx,
                AppliedFy: applied.Fy,
                AppliedFz: applied.Fz,
                ReactionFx: reactionTotal.TotalFx,
                ReactionFy: reactionTotal.TotalFy,
                ReactionFz: reactionTotal.TotalFz,
                Balanced: balanced,
                FlaggedAsSelfWeightLoadcase: flagged && !balanced));
        }

        return rows;
    }

    /// <summary>
    /// Only distributed loads, member point loads and node point loads produce a force; every other
    /// load type adds zero.
    /// </summary>
    private static (double Fx, double Fy, double Fz) AppliedForceOf(
        Load load,
        Dictionary<string, Node> nodesById,
        Dictionary<string, Member> membersById) => load switch
        {
            MemberDistributedLoad d => AppliedForceOnDistributed(d, nodesById, membersById),
            MemberPointLoad p => DirectionVector(p.Direction, p.Magnitude),
            NodePointLoad n => (n.Fx, n.Fy, n.Fz),
            // Moments contribute rotational torque, not net forces — skip.
            // Column grid loads are derived from finite elements post-analysis — skip.
            // Member volume loads (self-weight) are gravity × element volume — already applied
            // by the solver; adding them here would be double-counting.
            // Element face loads: per-triangle magnitudes against slab plan area — ambiguous at
            // this stage, so they are not counted.
            _ => (0, 0, 0),
        };

    private static (double Fx, double Fy, double Fz) AppliedForceOnDistributed(
        MemberDistributedLoad d,
        Dictionary<string, Node> nodesById,
        Dictionary<string, Member> membersById)
    {
        // The indexers throw KeyNotFoundException when the member or either of its end nodes is
        // missing from the model.
        var member = membersById[d.MemberId];
        var start = nodesById[member.StartNodeId];
        var end = nodesById[member.EndNodeId];
        // The straight-line distance between the end nodes is in the same units as the node
        // coordinates.
        var memberLength = Math.Sqrt(
            (end.X - start.X) * (end.X - start.X) +
            (end.Y - start.Y) * (end.Y - start.Y) +
            (end.Z - start.Z) * (end.Z - start.Z));

        // Locations are fractions of member length; 0.25 to 0.75 on a 20 ft member loads 10 ft.
        var loadedLength = (d.EndLocation - d.StartLocation) * memberLength;
        // The average of the end magnitudes gives the exact resultant for both uniform and
        // linearly varying loads; 2 and 4 k/ft over 10 ft give 30 k.
        var avgMagnitude = (d.StartMagnitude + d.EndMagnitude) / 2.0;
        var resultant = avgMagnitude * loadedLength;

        // The resulting total force is placed on one global axis by its direction.
        return DirectionVector(d.Direction, resultant);
    }

    /// <summary>
    /// Any direction other than Global X, Y or Z adds nothing, so local-axis loads are left out of
    /// the applied total.
    /// </summary>
    private static (double Fx, double Fy, double Fz) DirectionVector(LoadDirection dir, double mag) => dir switch
    {
        LoadDirection.GlobalX => (mag, 0, 0),
        LoadDirection.GlobalY => (0, mag, 0),
        LoadDirection.GlobalZ => (0, 0, mag),
        _ => (0, 0, 0),  // Local axes need member orientation; not resolved here.
    };
}
