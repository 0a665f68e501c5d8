// The library's example: connects to the EVTARO program (or its stand-in) on a port, opens a
// document and prints what its model holds.
//
// dotnet run --project EVTARO.API.Remoting/example -- PORT DOCUMENT.json
using EVTARO.API.Remoting;
using EVTARO.API.Remoting.Loading;
using EVTARO.API.Remoting.Solver;

// Both args must be present and args[0] must be numeric. Otherwise the index or int.Parse throws
// before any connection is tried.
var application = await ApplicationFactory.ConnectToRunningApplicationAsync(int.Parse(args[0]));
// The null check comes first, so InitializationTask is never awaited on a missing application. A
// false result also exits with code 1.
if (application == null || !await application.InitializationTask)
{
    Console.WriteLine($"no compatible EVTARO program on port {args[0]}");
    return 1;
}
using (application)
{
    Console.WriteLine($"{await application.GetApplicationTitleAsync()} {await application.GetVersionStringAsync()}");
    // The program resolves the path itself, so send it in full.
    var document = await application.OpenDocumentAsync(Path.GetFullPath(args[1]), false);
    var model = await document.GetModelAsync();
    Console.WriteLine($"opened {document.Path}");

    // Loadcases and members are fetched once and kept, because the member loop and the reaction
    // heading below reuse them.
    var loadcases = await model.GetLoadcaseAsync();
    var members = await model.GetMemberAsync();
    Console.WriteLine($"construction points {(await model.GetConstructionPointsAsync()).Count()}");
    Console.WriteLine($"construction point groups {(await model.GetConstructionPointGroupsAsync()).Count()}");
    Console.WriteLine($"levels {(await model.GetLevelsAsync()).Count()}");
    Console.WriteLine($"frames {(await model.GetFramesAsync()).Count()}");
    Console.WriteLine($"slopes {(await model.GetSlopesAsync()).Count()}");
    Console.WriteLine($"members {members.Count()}");
    Console.WriteLine($"slabs {(await model.GetSlabsAsync()).Count()}");
    Console.WriteLine($"slab items {(await model.GetSlabItemsAsync()).Count()}");
    Console.WriteLine($"slab openings {(await model.GetSlabOpeningsAsync()).Count()}");
    Console.WriteLine($"roofs {(await model.GetRoofsAsync()).Count()}");
    Console.WriteLine($"structural walls {(await model.GetStructuralWallsAsync()).Count()}");
    Console.WriteLine($"slab patches {(await model.GetSlabPatchesAsync()).Count()}");
    Console.WriteLine($"wind walls {(await model.GetWindWallsAsync()).Count()}");
    Console.WriteLine($"supports {(await model.GetSupportsAsync()).Count()}");
    Console.WriteLine($"piles {(await model.GetPilesAsync()).Count()}");
    Console.WriteLine($"loadcases {loadcases.Count()}");
    Console.WriteLine($"combinations {(await model.GetCombinationAsync()).Count()}");
    Console.WriteLine($"envelopes {(await model.GetEnvelopeAsync()).Count()}");

    foreach (var member in members)
    {
        Console.WriteLine($"member {member.Name} ({member.Type}, {member.MaterialType}), {member.SpanCount} span(s)");
        for (var i = 0; i < member.SpanCount; i++)
        {
            var span = await member.GetSpanAsync(i);
            Console.WriteLine($"  span {i}: ({span.StartPoint.X}, {span.StartPoint.Y}, {span.StartPoint.Z}) to ({span.EndPoint.X}, {span.EndPoint.Y}, {span.EndPoint.Z}), length {span.Length}");
        }
    }

    foreach (var solverModel in await model.GetSolverModelsAsync([AnalysisType.FirstOrderLinear]))
    {
        var results = await (await solverModel.GetResultsAsync()).GetAnalysis3DAsync();
        // A null result set and an empty list of solved loadings both lead to the skip below.
        var loadingId = results == null ? Guid.Empty : (await results.GetSolvedLoadingAsync()).FirstOrDefault();
        if (loadingId == Guid.Empty)
        {
            continue;
        }
        // When the solved loading matches no loadcase, the heading falls back to the id text.
        var name = loadcases.FirstOrDefault(loadcase => loadcase.Id == loadingId)?.Name ?? loadingId.ToString();
        Console.WriteLine($"reactions for {name} ({solverModel.AnalysisType}):");
        // results cannot be null here, because a null result set was skipped above.
        foreach (var reaction in await results!.GetNodalReactionAsync(loadingId, LoadingResultType.Base, []))
        {
            var force = reaction.Force;
            Console.WriteLine($"  node {reaction.NodeIndex}: Fx {force.Fx} Fy {force.Fy} Fz {force.Fz} Mx {force.Mx} My {force.My} Mz {force.Mz}");
        }
        // Only the first solver model with a solved loading is printed.
        break;
    }
}
return 0;
