/*
 * Writes a StructuralModel into an EVTARO model through its remote API and reports the outcome as
 * a WriteResult. WriteAsync runs the steps in a fixed order. Each step fills lookup tables in one
 * shared WriteContext (sections, materials, points, members, first spans, loadcases), and later
 * steps index those tables by the workbook's ids, so a step can only find keys that an earlier
 * step has stored. Catalog misses stop the run before any structure is created. If analysis is
 * requested, the support reactions are summed per loadcase and passed to the equilibrium report.
 */
using EvtaroImporter.Model;
using EvtaroImporter.Reading;
using EvtaroImporter.Verification;
using EvtaroImporter.Writer.Mappings;
using AnalysisType = EVTARO.API.Remoting.Solver.AnalysisType;
using DegreeOfFreedom = EVTARO.API.Remoting.Solver.DegreeOfFreedom;
using EvtaroMemberType = EVTARO.API.Remoting.Structure.MemberType;
using IConstructionPoint = EVTARO.API.Remoting.Structure.IConstructionPoint;
using IModel = EVTARO.API.Remoting.Structure.IModel;
using LoadingResultType = EVTARO.API.Remoting.Loading.LoadingResultType;
using MemberLoadParams = EVTARO.API.Remoting.Loading.Create.MemberLoadParams;
using MemberLoadType = EVTARO.API.Remoting.Loading.MemberLoadType;

namespace EvtaroImporter.Writer;

/// <summary>
/// Writes a StructuralModel into the open EVTARO model, step by step: sections and materials,
/// points, members, rigid links, supports, loadcases, loads, combinations, then optionally the
/// analysis and its equilibrium check. Problems become issues in the result; none is thrown.
/// </summary>
public sealed class EvtaroWriter : IEvtaroWriter
{
    private readonly IModel _model;
    private readonly IProgress<string>? _progress;

    public EvtaroWriter(IModel model, IProgress<string>? progress = null)
    {
        _model = model;
        _progress = progress;
    }

    /// <summary>
    /// Success means only that no error issue was recorded, so a run with warnings alone still
    /// succeeds. The analysis summary stays the empty, unsolved one unless runAnalysis is set and
    /// the earlier steps got through without throwing.
    /// </summary>
    public async Task<WriteResult> WriteAsync(StructuralModel model, bool runAnalysis, CancellationToken ct,
        EvtaroWriterOptions? options = null)
    {
        options ??= EvtaroWriterOptions.Default;
        var issues = new IssueCollector();
        // Every call gets a fresh context, so id tables and deferred items never carry over from a
        // previous write on the same writer.
        var ctx = new WriteContext(_model, new AiscCatalog(_model), issues, _progress);
        var analysis = new AnalysisSummary(false, [], [], []);
        try
        {
            await WriteCatalogAsync(ctx, model, ct);
            // A model naming a section or material EVTARO lacks is not written at all, so no
            // half-built structure is left in the document.
            if (!issues.HasErrors)
            {
                await WriteStructureAsync(ctx, model, options, ct);
                await WriteLoadingAsync(ctx, model, ct);
                if (runAnalysis)
                    analysis = await RunAnalysisAsync(ctx, model, ct);
            }
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            // A cancelled call comes back from EVTARO as an RpcException: it is a cancellation still.
            ct.ThrowIfCancellationRequested();
            // Any other failure, including a failed lookup in one of the context tables, skips the
            // remaining steps and is recorded with the exception's message. Whatever was already
            // created stays in the model.
            issues.AddError("EVTARO", ex.Message);
        }
        // Deferred items are returned even when the write stopped partway.
        return new WriteResult(!issues.HasErrors, issues.Issues, analysis, ctx.DeferredItems);
    }

    /// <summary>
    /// Every section and material is looked up rather than stopping at the first miss, so one run
    /// reports all unknown names. Found entries are keyed by the workbook id.
    /// </summary>
    private static async Task WriteCatalogAsync(WriteContext ctx, StructuralModel model, CancellationToken ct)
    {
        ctx.Report($"Looking up {model.Sections.Count} sections and {model.Materials.Count} materials");
        foreach (var section in model.Sections)
        {
            var found = await ctx.Catalog.FindSectionAsync(section, ct);
            if (found is null)
                ctx.Issues.AddError($"Section '{section.Id}'", $"'{section.CatalogName}' is not in the AISC section catalog");
            else
                ctx.SectionsById[section.Id] = found;
        }
        foreach (var material in model.Materials)
        {
            var found = await ctx.Catalog.FindMaterialAsync(material, ct);
            if (found is null)
                ctx.Issues.AddError($"Material '{material.Id}'", $"'{material.CatalogName}' is not in the AISC material catalog");
            else
                ctx.MaterialsById[material.Id] = found;
        }
    }

    private static async Task WriteStructureAsync(WriteContext ctx, StructuralModel model, EvtaroWriterOptions options, CancellationToken ct)
    {
        // Only FoldAndRewire folds; under the other handlings the set is empty and every node gets
        // its own point.
        bool fold = options.RigidLinks == RigidLinkHandling.FoldAndRewire;
        // A folded link's end node gets no point of its own: it takes its start node's point.
        var foldedNodeIds = fold ? model.RigidLinks.Select(l => l.EndNodeId).ToHashSet(StringComparer.Ordinal) : [];

        // The count leaves out folded end nodes. A node that ends several links is subtracted only
        // once, because the ids sit in a set.
        ctx.Report($"Writing {model.Nodes.Count - foldedNodeIds.Count} points");
        foreach (var node in model.Nodes)
        {
            if (!foldedNodeIds.Contains(node.Id))
                ctx.PointsByNodeId[node.Id] = await ctx.Model.CreateConstructionPointAsync(node.X, node.Y, node.Z, ct);
        }
        // Repeated until nothing changes, so a chain of links folds whatever order it is listed in.
        for (bool changed = fold; changed;)
        {
            changed = false;
            foreach (var link in model.RigidLinks)
            {
                // Example: links A→B and B→C, listed with B→C first. Pass one skips B→C because B
                // has no point yet, and A→B gives B the point of A. Pass two gives C that same
                // point. Pass three changes nothing, so the loop stops. Each pass fills only ends
                // still without a point, so the loop always ends. An end whose start never gets a
                // point stays without one.
                if (!ctx.PointsByNodeId.ContainsKey(link.EndNodeId) && ctx.PointsByNodeId.TryGetValue(link.StartNodeId, out var point))
                {
                    ctx.PointsByNodeId[link.EndNodeId] = point;
                    changed = true;
                }
            }
        }

        ctx.Report($"Writing {model.Members.Count} members");
        foreach (var member in model.Members)
        {
            // A member whose end node was folded connects to its link start's point; this is how
            // folding rewires members across a rigid link.
            var written = await ctx.Model.CreateMemberAsync(
                MemberTypeMap.ToEvtaro(member.Type),
                ctx.PointsByNodeId[member.StartNodeId],
                ctx.PointsByNodeId[member.EndNodeId],
                ctx.SectionsById[member.SectionId],
                ctx.MaterialsById[member.MaterialId],
                member.Rotation,
                Released(member.StartReleases),
                Released(member.EndReleases),
                ct);
            ctx.MembersById[member.Id] = written;
            // Only span 0 is kept. Member loads are later placed on this span, with their
            // positions passed through as given.
            ctx.FirstSpanByMemberId[member.Id] = await written.GetSpanAsync(0);
        }

        ctx.Report($"Writing {model.RigidLinks.Count} rigid links ({options.RigidLinks})");
        foreach (var link in model.RigidLinks)
        {
            switch (options.RigidLinks)
            {
                case RigidLinkHandling.WriteAsAnalysisElement:
                    // An analysis element is created with no section, no material and zero
                    // rotation. Free at both ends means nothing is released.
                    ctx.MembersById[link.Id] = await ctx.Model.CreateMemberAsync(
                        EvtaroMemberType.AnalysisElement,
                        ctx.PointsByNodeId[link.StartNodeId],
                        ctx.PointsByNodeId[link.EndNodeId],
                        null, null, 0, DegreeOfFreedom.Free, DegreeOfFreedom.Free, ct);
                    break;
                case RigidLinkHandling.Skip:
                    ctx.Issues.AddWarning($"RigidLink '{link.Id}'", "Rigid link skipped; its nodes stay unconnected by it");
                    // The skipped link is also returned as a deferred item carrying both node ids.
                    ctx.DeferredItems.Add(new DeferredItem(DeferredItemKind.RigidLink, link.Id,
                        "rigid link skipped by the writer options", $"RigidLink '{link.Id}'", link.StartNodeId, link.EndNodeId));
                    break;
                // FoldAndRewire was done with the points above.
            }
        }

        ctx.Report($"Writing {model.Supports.Count} supports");
        // Each restraint becomes a DegreeOfFreedom mask through Restrained. A support on a folded
        // node lands on its link start's point.
        foreach (var support in model.Supports)
            await ctx.Model.CreateSupportAsync(ctx.PointsByNodeId[support.NodeId], Restrained(support.Restraint), ct);
    }

    private static async Task WriteLoadingAsync(WriteContext ctx, StructuralModel model, CancellationToken ct)
    {
        ctx.Report($"Writing {model.Loadcases.Count} loadcases");
        foreach (var loadcase in model.Loadcases)
            ctx.LoadcasesById[loadcase.Id] = await ctx.Model.CreateLoadcaseAsync(loadcase.Name, LoadcaseTypeMap.ToEvtaro(loadcase.Type), ct);

        ctx.Report($"Writing {model.Loads.Count} loads");
        foreach (var load in model.Loads)
        {
            // This lookup is outside the per-load handler below, so if it throws, the whole write
            // ends in WriteAsync's handler.
            var loadcase = ctx.LoadcasesById[load.LoadcaseId];
            try
            {
                // A load that matches none of these cases is passed over without any issue.
                switch (load)
                {
                    case NodePointLoad n:
                        await ctx.Model.CreatePointLoadAsync(ctx.PointsByNodeId[n.NodeId], loadcase, n.Fx, n.Fy, n.Fz, n.Mx, n.My, n.Mz, ct);
                        break;
                    case MemberDistributedLoad d:
                        await ctx.Model.CreateMemberLoadAsync(ctx.FirstSpanByMemberId[d.MemberId], loadcase, new MemberLoadParams
                        {
                            Type = MemberLoadType.Trapezoidal,
                            Direction = LoadDirectionMap.ToEvtaroGlobal(d.Direction),
                            Measuring = LoadMeasuringMap.ToEvtaro(d.Measuring),
                            StartPosition = d.StartLocation,
                            EndPosition = d.EndLocation,
                            StartValue = d.StartMagnitude,
                            EndValue = d.EndMagnitude,
                        }, ct);
                        break;
                    case MemberPointLoad p:
                        // A point load sets only its start position and start value. Measuring and
                        // the end fields are left as MemberLoadParams sets them.
                        await ctx.Model.CreateMemberLoadAsync(ctx.FirstSpanByMemberId[p.MemberId], loadcase, new MemberLoadParams
                        {
                            Type = MemberLoadType.Force,
                            Direction = LoadDirectionMap.ToEvtaroGlobal(p.Direction),
                            StartPosition = p.Location,
                            StartValue = p.Magnitude,
                        }, ct);
                        break;
                }
            }
            catch (NotSupportedException ex)
            {
                // A NotSupportedException while writing one load turns just that load into a
                // warning, and the loop continues. Other exceptions still end the write.
                ctx.Issues.AddWarning($"Load '{load.Id}'", $"Not written: {ex.Message}");
            }
        }

        ctx.Report($"Writing {model.Combinations.Count} combinations");
        foreach (var combination in model.Combinations)
        {
            // Only a Service combination carries service factors; Strength, Extreme, Fatigue and
            // Other are written as strength combinations.
            await ctx.Model.CreateCombinationAsync(
                combination.Name,
                combination.Terms.Select(t => KeyValuePair.Create(ctx.LoadcasesById[t.LoadcaseId], t.Factor)),
                combination.Category != CombinationCategory.Service,
                ct);
        }
    }

    private static async Task<AnalysisSummary> RunAnalysisAsync(WriteContext ctx, StructuralModel model, CancellationToken ct)
    {
        ctx.Report("Running the analysis");
        // A false result is an error, and the unsolved summary returned here produces no
        // equilibrium rows.
        if (!await ctx.Model.RunAnalysisAsync(AnalysisType.FirstOrderLinear, ct))
        {
            ctx.Issues.AddError("Analysis", "The analysis did not solve");
            return new AnalysisSummary(false, [], [], []);
        }

        ctx.Report("Reading the support reactions");
        var solverModel = (await ctx.Model.GetSolverModelsAsync([AnalysisType.FirstOrderLinear])).First();
        var results = await (await solverModel.GetResultsAsync()).GetAnalysis3DAsync();
        var totals = new List<LoadcaseReactionTotal>();
        foreach (var loadcase in model.Loadcases)
        {
            // Reactions are read with the loadcase id that EVTARO assigned. Only the force
            // components are summed, so reaction moments play no part in the totals.
            var reactions = (await results.GetNodalReactionAsync(ctx.LoadcasesById[loadcase.Id].Id, LoadingResultType.Base, null!)).ToList();
            totals.Add(new LoadcaseReactionTotal(loadcase.Name,
                reactions.Sum(r => r.Force.Fx), reactions.Sum(r => r.Force.Fy), reactions.Sum(r => r.Force.Fz)));
        }

        // The model marks no chords, and nothing read from the workbook says which members are
        // chords, so there are no chord forces to summarise: ChordExtrema and ChordPerCombination
        // stay empty.
        var analysis = new AnalysisSummary(true, totals, [], []);
        // An unbalanced row adds only a warning, so a solved run with imbalances still reports
        // success.
        foreach (var row in EquilibriumReport.Generate(model, analysis))
        {
            if (!row.Balanced)
                ctx.Issues.AddWarning($"Loadcase '{row.LoadcaseName}'",
                    $"Out of balance: applied ({row.AppliedFx:0.#}, {row.AppliedFy:0.#}, {row.AppliedFz:0.#}) N, " +
                    $"reactions ({row.ReactionFx:0.#}, {row.ReactionFy:0.#}, {row.ReactionFz:0.#}) N" +
                    (row.FlaggedAsSelfWeightLoadcase ? " (a self-weight loadcase)" : ""));
        }
        return analysis;
    }

    /// <summary>A null end release is rigid: nothing released.</summary>
    private static DegreeOfFreedom Released(Releases? r) =>
        r is null ? DegreeOfFreedom.Free
        : (r.RotationX ? DegreeOfFreedom.Mx : 0) | (r.RotationY ? DegreeOfFreedom.My : 0) | (r.RotationZ ? DegreeOfFreedom.Mz : 0);

    /// <summary>
    /// Each set flag adds its component, and an unrestrained support gives 0. For example,
    /// translations X, Y and Z alone give Fx|Fy|Fz.
    /// </summary>
    private static DegreeOfFreedom Restrained(Restraint r) =>
        (r.TranslationX ? DegreeOfFreedom.Fx : 0) | (r.TranslationY ? DegreeOfFreedom.Fy : 0) | (r.TranslationZ ? DegreeOfFreedom.Fz : 0)
        | (r.RotationX ? DegreeOfFreedom.Mx : 0) | (r.RotationY ? DegreeOfFreedom.My : 0) | (r.RotationZ ? DegreeOfFreedom.Mz : 0);
}
