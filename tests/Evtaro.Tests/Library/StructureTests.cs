/*
 * xUnit tests that read structural entities from a model shared by the "Sample" collection fixture
 * and check them against values known to be in the sample document. Each test queries the model
 * through async getters, usually narrowing results with Assert.Single, and follows references
 * between entities: member to spans and loadings, combination to loadcases, and envelope to
 * combinations.
 */
using EVTARO.API.Remoting;
using EVTARO.API.Remoting.Loading;
using AnalysisType = EVTARO.API.Remoting.Solver.AnalysisType;
using EVTARO.API.Remoting.Structure;

namespace Evtaro.Tests.Library;

[Collection("Sample")]
public class StructureTests(SampleFixture fixture)
{
    /// <summary>
    /// The loadcase id that the combination at position 0 and the member loading both refer to in
    /// the sample.
    /// </summary>
    private static readonly Guid LoadcaseId = Guid.Parse("5a3c0f52-0000-4000-8000-000000000001");
    private static readonly Guid MemberId = Guid.Parse("5a3c0f52-0000-4000-8000-000000000101");

    /// <summary>
    /// Every test reads this one model, so a change made by one test would be seen by the others in
    /// the collection.
    /// </summary>
    private IModel Model => fixture.Model;

    [Fact]
    public async Task Points_and_planes_are_read_and_filtered_by_index()
    {
        var points = await Model.GetEntityCollectionAsync(EntityType.ConstructionPoint);
        // Indices 0 and 1 show there are two points, so passing [1] on the next line returns only
        // the second one, B1 at x = 6.
        Assert.Equal([0, 1], points.ValidIndices);
        var point = Assert.Single(await Model.GetConstructionPointsAsync([1]));
        Assert.Equal(("B1", 6.0), (point.Name, point.Coordinates.X));
        Assert.Equal([0, 1], Assert.Single(await Model.GetConstructionPointGroupsAsync()).Points);
        Assert.Equal(3, Assert.Single(await Model.GetLevelsAsync()).Level);
        // The magnitude is compared to 9 decimal places so that a rounding difference in the
        // computed length does not fail the test.
        Assert.Equal(6, Assert.Single(await Model.GetFramesAsync()).DefinitionSegment.Magnitude, 9);
        Assert.Equal(0.1, Assert.Single(await Model.GetSlopesAsync()).Slope);
    }

    [Fact]
    public async Task A_member_gives_its_spans_and_null_past_the_last()
    {
        var member = Assert.Single(await Model.GetMemberAsync());
        Assert.Equal((MemberId, MemberType.Beam, 1), (member.Id, member.Type, member.SpanCount));
        // The span is nullable, but with SpanCount 1 index 0 is the only span; index 1, one past
        // it, gives null rather than an error.
        var span = (await member.GetSpanAsync(0))!;
        Assert.Equal((6.0, "UB 305x165x40", "S355"), (span.Length, span.ExtendedSection.Name, span.Material.Name));
        Assert.Null(await member.GetSpanAsync(1));
    }

    [Fact]
    public async Task Slabs_with_their_items_openings_and_patches_are_read()
    {
        Assert.Equal([0], Assert.Single(await Model.GetSlabsAsync()).SlabItemIndices);
        Assert.Single(Assert.Single(await Model.GetSlabItemsAsync()).Edges);
        Assert.Equal(0.5, Assert.Single(await Model.GetSlabOpeningsAsync()).Width);
        var patch = Assert.Single(await Model.GetSlabPatchesAsync());
        Assert.Equal(4, Assert.Single(patch.SlabIntersections).Contour.Vertices.Count);
    }

    [Fact]
    public async Task Roofs_walls_supports_and_piles_are_read()
    {
        Assert.Equal(0.1, Assert.Single(await Model.GetRoofsAsync()).Thickness);
        var wall = Assert.Single(await Model.GetStructuralWallsAsync());
        Assert.Equal(0.2, Assert.Single(wall.Panels).Thickness);
        Assert.Null(wall.SupportData);
        Assert.Equal("Wind wall A", Assert.Single(await Model.GetWindWallsAsync()).Name);
        Assert.Equal(6, (await Model.GetSupportsAsync([1])).Single().Coordinates.X);
        Assert.Equal("P600", Assert.Single(await Model.GetPilesAsync()).PileType.Name);
    }

    [Fact]
    public async Task Combinations_read_their_loadcases_and_envelopes_their_combinations()
    {
        var combination = Assert.Single(await Model.GetCombinationAsync());
        Assert.Equal(LoadcaseId, (await combination.GetLoadcaseAsync(0)).Id);
        Assert.Equal(1.35, combination.GetFactors(0).StrengthFactor);
        // The envelope's first combination id links it back to the only combination.
        Assert.Equal(combination.Id, Assert.Single(await Model.GetEnvelopeAsync()).GetCombinationId(0));
    }

    [Fact]
    public async Task A_member_loading_gives_its_values_and_points_of_interest()
    {
        var member = Assert.Single(await Model.GetMemberAsync());
        // A fresh Guid matches no loadcase, so there is no loading.
        Assert.Null(await member.GetLoadingAsync(Guid.NewGuid(), AnalysisType.FirstOrderLinear, LoadingResultType.Base));
        var loading = (await member.GetLoadingAsync(LoadcaseId, AnalysisType.FirstOrderLinear, LoadingResultType.Base))!;
        var options = new LoadingValueOptions { ValueType = LoadingValueType.Moment, SeismicValueType = SeismicCombinationValueType.Design };
        // The call with 0 and 3 returns exactly one value, a major-axis design moment of 45.
        Assert.Equal(45, Assert.Single(await loading.GetValueAsync(options, LoadingDirection.Major, 0, 3)).Value);
        // With no type filter there are two points of interest, and filtering by Maximum leaves
        // one at position 3.0.
        Assert.Equal(2, (await loading.GetPointOfInterest(options, LoadingDirection.Major)).Count());
        var maximum = Assert.Single(await loading.GetPointOfInterest(options, LoadingDirection.Major, PointOfInterestType.Maximum));
        Assert.Equal((PointOfInterestType.Maximum, 3.0), (maximum.Type, maximum.Position));
    }
}
