using EVTARO.API.Remoting;
using EVTARO.API.Remoting.Loading;
using EVTARO.API.Remoting.Solver;
using StructureModel = EVTARO.API.Remoting.Structure.IModel;

namespace Evtaro.Tests.Library;

/// <summary>The stand-in with the sample open, and its structure model read through the library.</summary>
public sealed class SampleFixture : IAsyncLifetime
{
    private readonly StandIn _standIn = new();
    private Application? _application;

    public StructureModel Model { get; private set; } = null!;

    public async Task InitializeAsync()
    {
        _application = await _standIn.ConnectAsync();
        Model = await (await _application.GetDocumentAsync()).GetModelAsync();
    }

    public Task DisposeAsync()
    {
        _application?.Dispose();
        _standIn.Dispose();
        return Task.CompletedTask;
    }
}

[CollectionDefinition("Sample")]
public class SampleCollection : ICollectionFixture<SampleFixture>;

[Collection("Sample")]
public class SolverTests(SampleFixture fixture)
{
    private static readonly Guid LoadcaseId = Guid.Parse("5a3c0f52-0000-4000-8000-000000000001");

    private async Task<IModel> SolverModelAsync(AnalysisType analysis) => Assert.Single(await fixture.Model.GetSolverModelsAsync([analysis]));

    private async Task<IAnalysisResults> ResultsAsync(AnalysisType analysis) => await (await SolverModelAsync(analysis)).GetResultsAsync();

    [Fact]
    public async Task Solver_models_are_filtered_by_analysis_type_and_their_entities_by_index()
    {
        Assert.Equal(5, (await fixture.Model.GetSolverModelsAsync([])).Count());
        var model = await SolverModelAsync(AnalysisType.FirstOrderLinear);
        var nodes = await model.GetEntityCollectionAsync(ModelEntityType.Node);
        Assert.Equal(3, nodes.Count);
        Assert.Equal([0, 1, 2], nodes.ValidIndices);
        var node = Assert.Single(await model.GetNodeAsync([2]));
        Assert.Equal((6.0, 1, true), (node.Coordinates.X, node.CountOfElement1D, node.HasSupport(SupportType.Structure3D)));
        Assert.Equal(15, (await node.GetSupportReactionAsync(AnalysisType.FirstOrderLinear, LoadcaseId, false))!.Fz);
        var element = Assert.Single(await model.GetElement1DAsync([1]));
        Assert.Equal((1, 2, "UB 305x165x40"), (element.GetNode(0), element.GetNode(1), element.ExtendedSection.Name));
        Assert.Equal(3, Assert.Single(await model.GetElement2DAsync(null)).CountOfNodes);
        Assert.Equal(0.2, Assert.Single(await model.GetPanelAsync(null)).Thickness);
        Assert.Equal(1, Assert.Single(await model.GetDiaphragmAsync(null)).MasterNode);
        var line = Assert.Single(await model.GetResultLineAsync(null));
        Assert.Equal(1, Assert.Single(line.GetElement1DInfo(ResultLineSide.Right)).Element1DIndex);
        Assert.Single(Assert.Single(await model.GetWallLineAsync(null)).Stations);
    }

    [Fact]
    public async Task Static_results_are_read_per_loading_and_a_result_kind_the_model_lacks_is_null()
    {
        var results = await ResultsAsync(AnalysisType.FirstOrderLinear);
        Assert.Null(await results.GetVibrationAsync());
        var statics = (await results.GetAnalysis3DAsync())!;
        Assert.Equal([LoadcaseId], await statics.GetSolvedLoadingAsync());
        Assert.Equal([0, 2], (await statics.GetNodalReactionAsync(LoadcaseId, LoadingResultType.Base, null)).Select(force => force.NodeIndex));
        Assert.Equal(-30, Assert.Single(await statics.GetNodalSlabForceAsync(LoadcaseId, LoadingResultType.Base, null)).Force.Fz);
        Assert.Empty(await statics.GetNodalReactionAsync(LoadcaseId, LoadingResultType.NotionalLoadsDirection1Positive, null));
        Assert.Equal(-0.004, Assert.Single(await statics.GetNodalDisplacementAsync(LoadcaseId, LoadingResultType.Base, [1])).Displacement.Mz);
        Assert.Equal(22.5, Assert.Single(await statics.GetEndForcesAsync(LoadcaseId, LoadingResultType.Base, [1])).StartForce.My);
        Assert.Equal(14.5, Assert.Single(await statics.GetOffsetForcesAsync(LoadcaseId, LoadingResultType.Base, null)).StartForce.Fz);
        Assert.Equal(-0.004, Assert.Single(await statics.GetOffsetDisplacementsAsync(LoadcaseId, LoadingResultType.Base, null)).EndOffsetDisplacement.Mz);
        Assert.Equal(2.5, Assert.Single(await statics.GetNodalMeshForcesAsync(LoadcaseId, null)).GetPanelForces(0).Mx);
        Assert.Equal(7.5, Assert.Single(await statics.GetResultLineForcesAsync(LoadcaseId, LoadingResultType.Base, null)).LeftForce.Fz);
        Assert.Equal(30, Assert.Single(await statics.GetWallLineForcesAsync(LoadcaseId, LoadingResultType.Base, null)).StationForces[0].LeftForce.Fz);
        Assert.Equal((-1.0, 2.5), ((await statics.GetMinMeshForcesAsync(LoadcaseId)).Mx, (await statics.GetMaxMeshForcesAsync(LoadcaseId)).Mx));
        Assert.Equal(0.001, (await statics.GetDriftCheckAsync(EntityType.HorizontalConstructionPlane, 0)).GetFirstOrderDrift(BuildingDirection.Direction1));
    }

    [Fact]
    public async Task Vibration_results_give_the_modes_and_node_vibrations_of_a_loading()
    {
        var vibration = (await (await ResultsAsync(AnalysisType.FirstOrderVibration)).GetVibrationAsync())!;
        Assert.Equal([LoadcaseId], await vibration.GetSolvedLoadingAsync());
        var loading = await vibration.GetLoadingVibrationAsync(LoadcaseId);
        Assert.Equal(4.2, Assert.Single(loading.Modes).Frequency);
        Assert.Equal((1.0, 3.0), (Assert.Single(loading.NodeVibrations[1].Displacements).Mz, loading.SummedTotalMass.Mz));
    }

    [Fact]
    public async Task Seismic_vibration_results_give_the_periods_per_direction()
    {
        var seismic = (await (await ResultsAsync(AnalysisType.SeismicVibration)).GetSeismicVibrationAsync())!;
        Assert.Equal((0.5, 0.48), (seismic.GetFundamentalPeriod(BuildingDirection.Direction2), seismic.GetUnconstrainedFundamentalPeriod(BuildingDirection.Direction1)));
    }

    [Fact]
    public async Task Buckling_results_give_the_load_factors_and_node_bucklings_of_a_loading()
    {
        var buckling = (await (await ResultsAsync(AnalysisType.SecondOrderBuckling)).GetBucklingAsync())!;
        Assert.Equal([LoadcaseId], await buckling.GetSolvedLoadingAsync());
        var loading = await buckling.GetLoadingBucklingAsync(LoadcaseId);
        Assert.Equal((12.5, 1.0), (Assert.Single(loading.Modes).LoadFactor, Assert.Single(loading.NodeBucklings[1].Displacements).My));
    }

    [Fact]
    public async Task Rsa_torque_results_give_the_node_loads_and_level_amplifications_of_a_loading()
    {
        var torque = (await (await ResultsAsync(AnalysisType.FirstOrderRsaSeismic)).GetRsaTorqueAsync())!;
        Assert.True(torque.Amplified);
        Assert.Equal([LoadcaseId], await torque.GetSolvedLoadingAsync());
        var loading = await torque.GetLoadingRsaAsync(LoadcaseId);
        Assert.Equal(0.8, loading.NodeLoad[1].Mz);
        Assert.Equal(0.83, loading.LevelAmplification[Guid.Parse("5a3c0f52-0000-4000-8000-000000000401")].AxCalculated);
    }

    [Fact]
    public async Task Rsa_seismic_results_give_the_combined_modes_and_each_mode_its_own_results()
    {
        var seismic = (await (await ResultsAsync(AnalysisType.FirstOrderRsaSeismic)).GetRsaSeismicAsync())!;
        Assert.Equal(ModalCombinationMethod.CompleteQuadraticCombination, seismic.CombinationMethod);
        Assert.Equal([LoadcaseId], await seismic.GetSolvedLoadingAsync());
        var loading = await seismic.GetLoadingRsaAsync(LoadcaseId);
        Assert.Equal(1.1, loading.ForcesScaleFactor);
        Assert.Equal(1.5, Assert.Single(await loading.GetNodalForcesAsync(null)).Force.Fx);
        var mode = Assert.Single(loading.Modes);
        Assert.Equal((3.0, 1.4), (mode.BaseShear, Assert.Single(await mode.GetNodalForcesAsync([0])).Force.Fx));
    }

    [Fact]
    public async Task A_member_span_gives_its_solver_elements_and_the_reaction_and_end_force_at_each_end()
    {
        var span = (await Assert.Single(await fixture.Model.GetMemberAsync()).GetSpanAsync(0))!;
        Assert.Equal([0, 1], (await span.GetSolverElementsAsync(AnalysisType.FirstOrderLinear)).Select(element => element.Index));
        Assert.Empty(await span.GetSolverElementsAsync(AnalysisType.SecondOrderLinear));
        Assert.Equal(15, Assert.Single(await span.GetSupportReactionAsync(1, AnalysisType.FirstOrderLinear, LoadcaseId, false)).Fz);
        Assert.Equal(15, (await span.GetEndForceAsync(0, AnalysisType.FirstOrderLinear, LoadcaseId, LoadingResultType.Base))!.Fz);
        Assert.Equal(-15, (await span.GetEndForceAsync(1, AnalysisType.FirstOrderLinear, LoadcaseId, LoadingResultType.Base))!.Fz);
        Assert.Null(await span.GetEndForceAsync(0, AnalysisType.FirstOrderLinear, LoadcaseId, LoadingResultType.NotionalLoadsDirection1Positive));
    }
}
