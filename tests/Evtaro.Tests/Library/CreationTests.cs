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
    public async Task Analysis_without_a_support_does_not_solve()
    {
        var model = await fixture.OpenEmptyAsync();
        await model.CreateConstructionPointAsync(0, 0, 0);
        Assert.False(await model.RunAnalysisAsync(AnalysisType.FirstOrderLinear));
        Assert.Empty(await model.GetSolverModelsAsync([AnalysisType.FirstOrderLinear]));
    }
}
