using ClosedXML.Excel;
using EvtaroImporter.Model;
using EvtaroImporter.Readers.Xlsm;
using EvtaroImporter.Reading;

namespace Evtaro.Tests.Importer;

public class XlsmReaderTests
{
    /// <summary>
    /// Without options the read is strict: any member error leaves no model.
    /// </summary>
    private static Task<ReadResult> ReadFull(Action<IXLWorksheet>? change = null, XlsmReaderOptions? options = null) =>
        RisaWorkbook.Read(change, path => new XlsmReader(options: options).ReadFullAsync(path, [], CancellationToken.None));

    [Fact]
    public async Task Preview_lists_the_BLCs_and_counts_the_rows()
    {
        // Frequency Z, the analysis aid, is not listed.
        var preview = await RisaWorkbook.Read(null, path => new XlsmReader().ReadPreviewAsync(path, CancellationToken.None));

        Assert.Equal(
            [new("Dead", LoadcaseType.Dead), new("Live", LoadcaseType.Live), new BasicLoadCasePreview("Wind", LoadcaseType.Wind)],
            preview.AvailableBlcs);
        // The member count includes the rigid link row R1.
        Assert.Equal((4, 4, 2), (preview.NodeCount, preview.MemberCount, preview.CombinationCount));
        Assert.Empty(preview.Errors);
    }

    [Fact]
    public async Task Full_read_without_BLCs_builds_the_model()
    {
        var result = await ReadFull();

        var model = Assert.IsType<StructuralModel>(result.Model);
        // RISA (20, 10, 5) ft is (6096, 3048, 1524) mm; EVTARO is Z-up: (x, -z, y).
        Assert.Equal(new Node("N3", 6096, -1524, 3048), model.Nodes[2], (a, b) =>
            a.Id == b.Id && Math.Abs(a.X - b.X) < 1e-9 && Math.Abs(a.Y - b.Y) < 1e-9 && Math.Abs(a.Z - b.Z) < 1e-9);
        Assert.Equal(
            [new("W14X22", "W14X22", SectionGroup.WAndM), new("W16X26", "W16X26", SectionGroup.WAndM),
             new Section("HSS6X6X1/4", "HSS6X6X1/4", SectionGroup.SquareHss)],
            model.Sections);
        Assert.Equal(
            [new("A992_Gr.50", "A992 Gr.50", MaterialKind.Steel), new Material("A500_Gr.B_Rect", "A500 Gr.B Rect", MaterialKind.Steel)],
            model.Materials);
        Assert.Equal([MemberType.Column, MemberType.Beam, MemberType.Brace], model.Members.Select(m => m.Type));
        // The rotate cell's 90 degrees becomes pi/2 radians.
        Assert.Equal(Math.PI / 2, model.Members[0].Rotation, 9);
        Assert.Equal((null, null), (model.Members[0].StartReleases, model.Members[0].EndReleases));
        Assert.Equal(new Releases(true, true, true), model.Members[1].StartReleases);
        Assert.Equal(new Releases(false, true, true), model.Members[1].EndReleases);
        // R1 is read as a rigid link, so the members list holds only three.
        Assert.Equal([new RigidLink("R1", "N3", "N4")], model.RigidLinks);
        // Each support is named "bc-" and its node.
        Assert.Equal(
            [new("bc-N1", "N1", new Restraint(true, true, true, false, false, false)),
             new Support("bc-N4", "N4", new Restraint(false, false, true, false, false, false))],
            model.Supports);
        Assert.Equal(
            [new("Dead", "Dead", LoadcaseType.Dead), new("Live", "Live", LoadcaseType.Live), new Loadcase("Wind", "Wind", LoadcaseType.Wind)],
            model.Loadcases);
        Assert.Equal(
            [("Strength 1.2D+1.6L", CombinationCategory.Strength), ("Service D+0.6W", CombinationCategory.Service)],
            model.Combinations.Select(c => (c.Name, c.Category)));
        Assert.Equal([new("Dead", 1.2), new CombinationTerm("Live", 1.6)], model.Combinations[0].Terms);
        Assert.Equal([new("Dead", 1.0), new CombinationTerm("Wind", 0.6)], model.Combinations[1].Terms);
        // No BLCs were selected, so no loads are read.
        Assert.Empty(model.Loads);
        // The term on the analysis-aid BLC is dropped with a warning.
        var warning = Assert.Single(result.Errors);
        Assert.Equal(ReadErrorSeverity.Warning, warning.Severity);
        Assert.Contains("refers to a skipped analysis-aid BLC", warning.Message);
    }

    private static void Break(IXLWorksheet s, string fault)
    {
        switch (fault)
        {
            case "anchor": s.Cell(1, 121).Clear(); break;
            case "stale": s.Cell(7, 3).Value = "N5"; break;
            case "node": s.Cell(3, 34).Value = "N99"; break;
            case "type": s.Cell(3, 39).Value = "Truss"; break;
            case "section": s.Cell(3, 38).Value = "XYZ"; break;
            case "material": s.Cell(3, 41).Value = "Conc4000NW"; break;
            case "duplicate": s.Cell(4, 33).Value = "M1"; break;
        }
    }

    [Theory]
    [InlineData("anchor", "Expected 3 'Copy/Paste:' anchors in SoftwareInput row 1; found 2.")]
    [InlineData("stale", "source has 5 node(s) / 4 member(s); export has 4 node(s) / 4 member(s)")]
    [InlineData("node", "Member 'M1': I Node 'N99' is missing or unknown.")]
    [InlineData("type", "Member 'M1': unrecognized Type 'Truss'.")]
    [InlineData("section", "Member 'M1': unrecognized section 'XYZ'.")]
    [InlineData("material", "Member 'M1': unrecognized material 'Conc4000NW'.")]
    [InlineData("duplicate", "Duplicate Member label 'M1'.")]
    public async Task Strict_read_stops_on_an_error(string fault, string message)
    {
        var result = await ReadFull(s => Break(s, fault));

        Assert.Null(result.Model);
        Assert.Contains(result.Errors, e => e.Severity == ReadErrorSeverity.Error && e.Message.Contains(message));
    }

    [Theory]
    [InlineData("node", "Member 'M1': I Node 'N99' is missing or unknown.")]
    [InlineData("type", "Member 'M1': unrecognized Type 'Truss'.")]
    [InlineData("section", "Member 'M1': unrecognized section 'XYZ'.")]
    [InlineData("material", "Member 'M1': unrecognized material 'Conc4000NW'.")]
    public async Task Skipping_read_drops_the_member_with_warnings(string fault, string message)
    {
        var result = await ReadFull(s => Break(s, fault), new XlsmReaderOptions(SkipUnrecognizedMembers: true));

        // Only M1 is dropped; R1 stays a rigid link, not a member.
        Assert.Equal(["M2", "M3"], result.Model!.Members.Select(m => m.Id));
        Assert.DoesNotContain(result.Errors, e => e.Severity == ReadErrorSeverity.Error);
        Assert.Contains(result.Errors, e => e.Message == message);
        Assert.Contains(result.Errors, e => e.Message.StartsWith("1 member row(s) skipped"));
    }

    [Fact]
    public async Task A_built_up_section_is_deferred()
    {
        // Row 5, column 38 is M3's section; the double shape removes M3 from the members and
        // defers it.
        var result = await ReadFull(s => s.Cell(5, 38).Value = "2W24X55");

        Assert.Equal(["M1", "M2"], result.Model!.Members.Select(m => m.Id));
        var deferred = Assert.Single(result.DeferredItems);
        Assert.Equal((DeferredItemKind.BuiltUpSection, "M3", "2W24X55"), (deferred.Kind, deferred.MemberId, deferred.Subject));
        Assert.Contains("Double Rolled I Sections", deferred.Reason);
    }
}
