/*
 * Drives EvtaroWriter against an empty document opened through the shared fixture, then reads what
 * was written back through the remoting API. Most tests write the model that XlsmReader parses
 * from the test workbook. One builds a single beam in code and checks that the written loads and
 * the analysis reactions agree. Between them the tests cover geometry, member types, sections,
 * materials, end releases, supports, loadcases and combinations, each rigid-link policy, a section
 * the catalog lacks, and cancellation raised from a progress report.
 */
using ClosedXML.Excel;
using EvtaroImporter.Model;
using EvtaroImporter.Readers.Xlsm;
using EvtaroImporter.Verification;
using EvtaroImporter.Writer;
using Evtaro.Tests.Library;
using DegreeOfFreedom = EVTARO.API.Remoting.Solver.DegreeOfFreedom;
using Direction = EVTARO.API.Remoting.Solver.Direction;
using SpringStiffness = EVTARO.API.Remoting.Solver.SpringStiffness;
using EvtaroMemberType = EVTARO.API.Remoting.Structure.MemberType;
using EvtaroLoadcaseType = EVTARO.API.Remoting.Loading.LoadcaseType;
using IModel = EVTARO.API.Remoting.Structure.IModel;

namespace Evtaro.Tests.Importer;

public class EvtaroWriterTests(CreationFixture fixture) : IClassFixture<CreationFixture>
{
    /// <summary>
    /// Reads the test workbook through RisaWorkbook and passes on the optional worksheet change.
    /// The callback parses the path it is handed with XlsmReader and takes the model with the
    /// null-forgiving operator.
    /// </summary>
    private static Task<StructuralModel> ReadWorkbook(Action<IXLWorksheet>? change = null) =>
        RisaWorkbook.Read(change, async path => (await new XlsmReader().ReadFullAsync(path, [], CancellationToken.None)).Model!);

    /// <summary>
    /// All six freedoms together: the flags of a fully fixed member end.
    /// </summary>
    private const DegreeOfFreedom Rigid = DegreeOfFreedom.Fx | DegreeOfFreedom.Fy | DegreeOfFreedom.Fz | DegreeOfFreedom.Mx | DegreeOfFreedom.My | DegreeOfFreedom.Mz;

    /// <summary>
    /// Rounds to six decimals so that coordinate tuples compare equal despite floating-point noise.
    /// </summary>
    private static (double, double, double) Rounded(EVTARO.API.Remoting.Geometry.IPoint3D p) =>
        (Math.Round(p.X, 6), Math.Round(p.Y, 6), Math.Round(p.Z, 6));

    [Fact]
    public async Task A_model_read_from_a_workbook_is_written_and_read_back()
    {
        var evtaro = await fixture.OpenEmptyAsync();
        var result = await new EvtaroWriter(evtaro).WriteAsync(await ReadWorkbook(), false, default);

        Assert.True(result.Success);
        Assert.Empty(result.Issues);
        // The default folds the rigid link R1 (N3-N4): N4 takes N3's point.
        Assert.Equal([(0, 0, 0), (0, 0, 3048), (6096, -1524, 3048)], (await evtaro.GetConstructionPointsAsync()).Select(p => Rounded(p.Coordinates)));
        var members = (await evtaro.GetMemberAsync()).ToList();
        var spans = await Task.WhenAll(members.Select(m => m.GetSpanAsync(0)));
        Assert.Equal([EvtaroMemberType.Column, EvtaroMemberType.Beam, EvtaroMemberType.Brace], members.Select(m => m.Type));
        Assert.Equal(["W14X22", "W16X26", "HSS6X6X1/4"], spans.Select(s => s.ExtendedSection.Name));
        Assert.Equal(["A992 Gr.50", "A992 Gr.50", "A500 Gr.B Rect"], spans.Select(s => s.Material.Name));
        // The column and brace stay rigid at both ends. The beam's start keeps only Fx, Fy and Fz,
        // with every moment released. Its end keeps Fx, Fy, Fz and Mx, with My and Mz released.
        Assert.Equal(
            [(Rigid, Rigid), (Rigid & ~(DegreeOfFreedom.Mx | DegreeOfFreedom.My | DegreeOfFreedom.Mz), Rigid & ~(DegreeOfFreedom.My | DegreeOfFreedom.Mz)), (Rigid, Rigid)],
            spans.Select(s => (s.StartPointDegreesOfFreedom, s.EndPointDegreesOfFreedom)));
        var supports = (await evtaro.GetSupportsAsync()).ToList();
        Assert.Equal([(0, 0, 0), (6096, -1524, 3048)], supports.Select(s => Rounded(s.Coordinates)));
        // N1 is restrained in X, Y and Z, N4 in Z only: Fx, Fy and Fz are major, minor and axial.
        Assert.Equal(
            [(SpringStiffness.Fixed, SpringStiffness.Fixed, SpringStiffness.Fixed), (SpringStiffness.Release, SpringStiffness.Release, SpringStiffness.Fixed)],
            supports.Select(s => (s.Data.GetStiffness(Direction.Major).Type, s.Data.GetStiffness(Direction.Minor).Type, s.Data.GetStiffness(Direction.Axial).Type)));
        // The workbook's Live loadcase is expected to arrive with the Imposed type.
        Assert.Equal(
            [("Dead", EvtaroLoadcaseType.Dead), ("Live", EvtaroLoadcaseType.Imposed), ("Wind", EvtaroLoadcaseType.Wind)],
            (await evtaro.GetLoadcaseAsync()).Select(l => (l.Name, l.Type)));
        var combinations = (await evtaro.GetCombinationAsync()).ToList();
        // The flag is each combination's Strength property. The strength combination is then
        // checked by its strength factors and the service one by its service factors, one loadcase
        // at a time.
        Assert.Equal([("Strength 1.2D+1.6L", true), ("Service D+0.6W", false)], combinations.Select(c => (c.Name, c.Strength)));
        Assert.Equal([("Dead", 1.2), ("Live", 1.6)], await Task.WhenAll(Enumerable.Range(0, combinations[0].Count).Select(
            async i => ((await combinations[0].GetLoadcaseAsync(i)).Name, combinations[0].GetFactors(i).StrengthFactor))));
        Assert.Equal([("Dead", 1.0), ("Wind", 0.6)], await Task.WhenAll(Enumerable.Range(0, combinations[1].Count).Select(
            async i => ((await combinations[1].GetLoadcaseAsync(i)).Name, combinations[1].GetFactors(i).ServiceFactor))));
    }

    [Fact]
    public async Task Loads_are_written_and_the_analysis_reactions_balance_them()
    {
        // N1 and N2 lie 6000 mm apart along X. S1 holds N1 in X, Y and Z and S2 holds N2 in Z
        // only, so both supports take vertical reaction.
        var model = new StructuralModel(
            [new Node("N1", 0, 0, 0), new Node("N2", 6000, 0, 0)],
            [new Section("W14X22", "W14X22", SectionGroup.WAndM)],
            [new Material("A992_Gr.50", "A992 Gr.50", MaterialKind.Steel)],
            [new Member("M1", MemberType.Beam, "N1", "N2", "W14X22", "A992_Gr.50", null, null, 0, null, null)],
            [new Support("S1", "N1", new Restraint(true, true, true, false, false, false)),
             new Support("S2", "N2", new Restraint(false, false, true, false, false, false))],
            [new Loadcase("D", "Dead", LoadcaseType.Dead), new Loadcase("L", "Live", LoadcaseType.Live)],
            // Dead: 1000 N at N2 and 2..4 N/mm over half the 6000 mm span (9000 N); Live: 5000 N.
            [new NodePointLoad("P1", "D", "N2", 0, 0, -1000, 0, 0, 0),
             new MemberDistributedLoad("W1", "D", "M1", -2, -4, 0, 0.5, LoadDirection.GlobalZ, LoadMeasuring.AlongElement),
             new MemberPointLoad("F1", "L", "M1", -5000, LoadDirection.GlobalZ, 0.25),
             new MemberPointLoad("F2", "L", "M1", -700, LoadDirection.LocalY, 0.5)],
            [new Combination("C1", "Strength 1.2D+1.6L", CombinationCategory.Strength, [new("D", 1.2), new("L", 1.6)])]);

        var result = await new EvtaroWriter(await fixture.OpenEmptyAsync()).WriteAsync(model, true, default);

        Assert.True(result.Success);
        // A local-axis load is not written: a warning, and no out-of-balance warning follows.
        var warning = Assert.Single(result.Issues);
        Assert.Equal((WriteIssueSeverity.Warning, "Load 'F2'"), (warning.Severity, warning.Location));
        Assert.True(result.Analysis.Succeeded);
        // Totals are compared as magnitudes, so the sign convention of reactions does not matter.
        // Dead gives 1000 + 9000 = 10000 N. Live gives 5000 N, because F2's 700 N was not written.
        // Nothing acts in X or Y.
        Assert.Equal([("Dead", 0.0, 0.0, 10000.0), ("Live", 0.0, 0.0, 5000.0)], result.Analysis.ReactionTotals.Select(
            t => (t.LoadcaseName, Math.Round(Math.Abs(t.TotalFx), 6), Math.Round(Math.Abs(t.TotalFy), 6), Math.Round(Math.Abs(t.TotalFz), 6))));
        Assert.All(EquilibriumReport.Generate(model, result.Analysis), row => Assert.True(row.Balanced));
    }

    /// <summary>
    /// FoldAndRewire merges N4 into N3 and drops R1, giving 3 points and 3 members.
    /// WriteAsAnalysisElement keeps N4 and writes R1 as a fourth member, giving 4 and 4. Skip keeps
    /// N4 but leaves R1 out, giving 4 and 3.
    /// </summary>
    [Theory]
    [InlineData(RigidLinkHandling.FoldAndRewire, 3, 3)]
    [InlineData(RigidLinkHandling.WriteAsAnalysisElement, 4, 4)]
    [InlineData(RigidLinkHandling.Skip, 4, 3)]
    public async Task Each_rigid_link_policy_writes_its_topology(RigidLinkHandling policy, int points, int members)
    {
        var evtaro = await fixture.OpenEmptyAsync();
        var result = await new EvtaroWriter(evtaro).WriteAsync(await ReadWorkbook(), false, default, new EvtaroWriterOptions(policy));

        Assert.True(result.Success);
        Assert.Equal(points, (await evtaro.GetConstructionPointsAsync()).Count());
        var written = (await evtaro.GetMemberAsync()).ToList();
        Assert.Equal(members, written.Count);
        // The support on R1's end node N4 (6096, -1524, 0) stands on N3 (z 3048) only when folded.
        Assert.Equal(policy == RigidLinkHandling.FoldAndRewire ? 3048 : 0, Math.Round((await evtaro.GetSupportsAsync()).Last().Coordinates.Z, 6));
        if (policy == RigidLinkHandling.WriteAsAnalysisElement)
        {
            // The fourth member written is R1, running down from N3 to N4.
            var span = await written[3].GetSpanAsync(0);
            Assert.Equal((EvtaroMemberType.AnalysisElement, (6096, -1524, 3048), (6096, -1524, 0)), (written[3].Type, Rounded(span.StartPoint), Rounded(span.EndPoint)));
        }
        // Only Skip raises an issue, a warning located at R1, and only Skip lists R1 among the
        // deferred items.
        bool skipped = policy == RigidLinkHandling.Skip;
        Assert.Equal(skipped ? new[] { (WriteIssueSeverity.Warning, "RigidLink 'R1'") } : [], result.Issues.Select(i => (i.Severity, i.Location)));
        Assert.Equal(skipped ? new[] { "R1" } : [], result.DeferredItems!.Select(d => d.MemberId));
    }

    [Fact]
    public async Task A_section_missing_from_the_catalog_is_an_error_and_nothing_is_written()
    {
        var evtaro = await fixture.OpenEmptyAsync();
        // Cell (3, 38) of the worksheet is overwritten with a section name the catalog lacks.
        var result = await new EvtaroWriter(evtaro).WriteAsync(await ReadWorkbook(s => s.Cell(3, 38).Value = "W14X999"), false, default);

        Assert.False(result.Success);
        var error = Assert.Single(result.Issues);
        Assert.Equal(WriteIssueSeverity.Error, error.Severity);
        Assert.Contains("W14X999", error.Message);
        // After the error, the document still has no construction points.
        Assert.Empty(await evtaro.GetConstructionPointsAsync());
    }

    /// <summary>Cancels its source when the writer reports a message starting with the given text.</summary>
    private sealed class CancelOn(string start, CancellationTokenSource source) : IProgress<string>
    {
        /// <summary>
        /// The writer calls this directly, and it is not a Progress&lt;T&gt; that posts its handler
        /// elsewhere, so the token is already cancelled when Report returns to the writer.
        /// </summary>
        public void Report(string value) { if (value.StartsWith(start)) source.Cancel(); }
    }

    [Fact]
    public async Task A_write_cancelled_while_writing_members_ends_as_a_cancellation()
    {
        using var source = new CancellationTokenSource();
        var model = await ReadWorkbook();
        var writer = new EvtaroWriter(await fixture.OpenEmptyAsync(), new CancelOn("Writing 3 members", source));

        // ThrowsAnyAsync also accepts derived exceptions such as TaskCanceledException.
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => writer.WriteAsync(model, true, source.Token));
    }
}
