using EVTARO.API.Remoting;
using EVTARO.API.Remoting.Loading;
using EVTARO.API.Remoting.Loading.Create;
using EVTARO.API.Remoting.Materials;
using EVTARO.API.Remoting.Sections;
using EVTARO.API.Remoting.Solver;
using EVTARO.API.Remoting.Structure;
using IModel = EVTARO.API.Remoting.Structure.IModel;

namespace Evtaro.Tests.Library;

/// <summary>The stand-in, and an empty document for each test to create its model in.</summary>
public sealed class CreationFixture : IAsyncLifetime
{
    private readonly string _emptyPath = Path.Combine(Path.GetTempPath(), $"creation-{Guid.NewGuid():N}.json");
    private StandIn? _standIn;
    private Application? _application;

    public async Task<IModel> OpenEmptyAsync() => await (await _application!.OpenDocumentAsync(_emptyPath, false)).GetModelAsync();

    public async Task InitializeAsync()
    {
        File.WriteAllText(_emptyPath, "{}");
        _standIn = new StandIn(_emptyPath);
        _application = await _standIn.ConnectAsync();
    }

    public Task DisposeAsync()
    {
        _application?.Dispose();
        _standIn?.Dispose();
        File.Delete(_emptyPath);
        return Task.CompletedTask;
    }
}

public class CreationTests(CreationFixture fixture) : IClassFixture<CreationFixture>
{
    [Fact]
    public async Task A_created_model_is_read_back_and_its_analysis_balances_each_loadcase()
    {
        var model = await fixture.OpenEmptyAsync();
        var section = (await model.SectionFactory.GetNonParametricSectionsAsync(HeadCode.UnitedStatesAISC, SectionGroup.SG_W)).First();
        var material = (await model.MaterialFactory.GetMaterialsAsync(HeadCode.UnitedStatesAISC, MaterialType.Steel)).First();
        var a = await model.CreateConstructionPointAsync(0, 0, 0);
        var b = await model.CreateConstructionPointAsync(6, 0, 0);
        var member = await model.CreateMemberAsync(MemberType.Beam, a, b, section, material, 0, DegreeOfFreedom.Free, DegreeOfFreedom.My | DegreeOfFreedom.Mz);
        await model.CreateSupportAsync(a, DegreeOfFreedom.Fx | DegreeOfFreedom.Fy | DegreeOfFreedom.Fz);
        await model.CreateSupportAsync(b, DegreeOfFreedom.Fz);
        var dead = await model.CreateLoadcaseAsync("Dead", LoadcaseType.Dead);
        var live = await model.CreateLoadcaseAsync("Live", LoadcaseType.Imposed);
        await model.CreateCombinationAsync("1.2D+1.6L", [new(dead, 1.2), new(live, 1.6)], strength: true);
        var span = (await member.GetSpanAsync(0))!;
        await model.CreatePointLoadAsync(b, dead, 1, 0, -10, 0, 0, 0);
        // Average -3 over half the 6 long span: -9.
        await model.CreateMemberLoadAsync(span, dead, new MemberLoadParams { Type = MemberLoadType.Trapezoidal, Direction = MemberLoadParams.LoadDirectionGlobal.Z, StartPosition = 0.5, EndPosition = 1, StartValue = -2, EndValue = -4 });
        await model.CreateMemberLoadAsync(span, live, new MemberLoadParams { Type = MemberLoadType.Force, Direction = MemberLoadParams.LoadDirectionGlobal.Y, StartPosition = 0.5, StartValue = 5 });
        Assert.True(await model.RunAnalysisAsync(AnalysisType.FirstOrderLinear));
        Assert.True(await model.RunAnalysisAsync(AnalysisType.FirstOrderLinear));

        Assert.Equal([0.0, 6.0], (await model.GetConstructionPointsAsync()).Select(p => p.Coordinates.X));
        var read = (await Assert.Single(await model.GetMemberAsync()).GetSpanAsync(0))!;
        Assert.Equal((section.LongName, material.Name, 6.0), (read.ExtendedSection.Name, read.Material.Name, read.Length));
        Assert.Equal((DegreeOfFreedom.Free, DegreeOfFreedom.My | DegreeOfFreedom.Mz), (read.StartPointDegreesOfFreedom, read.EndPointDegreesOfFreedom));
        var supports = await model.GetSupportsAsync();
        Assert.Equal([(0.0, SpringStiffness.Fixed), (6.0, SpringStiffness.Release)], supports.Select(s => (s.Coordinates.X, s.Data.GetStiffness(Direction.Minor).Type)));
        Assert.Equal([("Dead", LoadcaseType.Dead), ("Live", LoadcaseType.Imposed)], (await model.GetLoadcaseAsync()).Select(l => (l.Name, l.Type)));
        var combination = Assert.Single(await model.GetCombinationAsync());
        Assert.Equal(("Live", 1.6, true), ((await combination.GetLoadcaseAsync(1)).Name, combination.GetFactors(1).StrengthFactor, combination.Strength));

        var results = await (await Assert.Single(await model.GetSolverModelsAsync([AnalysisType.FirstOrderLinear])).GetResultsAsync()).GetAnalysis3DAsync();
        Assert.Equal([dead.Id, live.Id], await results.GetSolvedLoadingAsync());
        async Task<(double, double, double)> TotalAsync(ILoadcase loadcase)
        {
            var reactions = (await results.GetNodalReactionAsync(loadcase.Id, LoadingResultType.Base, null!)).Select(r => r.Force).ToList();
            Assert.Equal(2, reactions.Count);
            return (reactions.Sum(f => f.Fx), reactions.Sum(f => f.Fy), reactions.Sum(f => f.Fz));
        }
        Assert.Equal((-1.0, 0.0, 19.0), await TotalAsync(dead));
        Assert.Equal((0.0, -5.0, 0.0), await TotalAsync(live));
    }

    [Fact]
    public async Task Analysis_without_a_support_does_not_solve()
    {
        var model = await fixture.OpenEmptyAsync();
        await model.CreateConstructionPointAsync(0, 0, 0);
        Assert.False(await model.RunAnalysisAsync(AnalysisType.FirstOrderLinear));
        Assert.Empty(await model.GetSolverModelsAsync([AnalysisType.FirstOrderLinear]));
    }
}
