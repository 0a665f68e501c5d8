/*
 * Runs EvtaroStandIn.dll under dotnet with a document and port 0, then reads its output until the
 * "listening on " line and takes the port after the last colon. ConnectAsync can be called only
 * after the constructor has found that port. It connects and waits for initialization. Dispose
 * ends the whole process.
 */
using System.Diagnostics;
using EVTARO.API.Remoting;

namespace Evtaro.Tests;

/// <summary>
/// Starts the EVTARO stand-in (stubs/EvtaroStandIn) on a free port with a document, and stops it.
/// </summary>
public sealed class StandIn : IDisposable
{
    private readonly Process _process;

    // The stand-in is built beside the tests (the test project references it), its sample with it.
    private static readonly string StandInDirectory = AppContext.BaseDirectory.Replace("tests/Evtaro.Tests", "stubs/EvtaroStandIn").Replace("Evtaro.Tests", "EvtaroStandIn");

    public static string SamplePath => Path.Combine(StandInDirectory, "sample.json");

    public int Port { get; }

    public StandIn() : this(SamplePath) { }

    public StandIn(string documentPath)
    {
        var start = new ProcessStartInfo("dotnet")
        {
            RedirectStandardOutput = true,
            RedirectStandardInput = true,
            UseShellExecute = false,
        };
        // Port 0 lets the process choose a free port, which it then reports on standard output.
        foreach (var arg in new[] { Path.Combine(StandInDirectory, "EvtaroStandIn.dll"), "--port", "0", documentPath })
        {
            start.ArgumentList.Add(arg);
        }
        _process = Process.Start(start)!;
        string? line;
        // Earlier lines are skipped; if output ends first, line stays null and parsing the port
        // throws.
        while ((line = _process.StandardOutput.ReadLine()) != null && !line.StartsWith("listening on "))
        {
        }
        Port = int.Parse(line!.Split(':').Last());
        // Draining the output keeps the child from blocking on a full pipe; the copy is not
        // awaited.
        _process.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
    }

    public async Task<Application> ConnectAsync()
    {
        var application = (await ApplicationFactory.ConnectToRunningApplicationAsync(Port))!;
        Assert.True(await application.InitializationTask);
        return application;
    }

    public void Dispose()
    {
        // Passing true also kills any processes the child started.
        _process.Kill(true);
        _process.WaitForExit();
        _process.Dispose();
    }
}

