using System.Diagnostics;
using System.Windows.Threading;
using EvtaroImporter.App.ViewModels;

namespace EvtaroImporter.App.Services;

/// <summary>
/// Checks only whether a process named "EVTARO" exists, every 2 s. StateChanged fires only when the
/// result differs from the last one raised.
/// </summary>
internal sealed class EvtaroConnectionMonitor
{
    private static readonly TimeSpan PollInterval = TimeSpan.FromSeconds(2);
    private const string EvtaroProcessName = "EVTARO";
    private readonly DispatcherTimer _timer;
    private bool _paused;

    public event EventHandler<EvtaroConnectionState>? StateChanged;

    private EvtaroConnectionState _last = EvtaroConnectionState.Disconnected;

    public EvtaroConnectionMonitor()
    {
        // DispatcherTimer ticks on the creating thread's dispatcher, so StateChanged handlers run
        // on that thread.
        _timer = new DispatcherTimer { Interval = PollInterval };
        _timer.Tick += (_, _) => Poll();
    }

    public void Start()
    {
        _timer.Start();
        // Poll once now so subscribers don't wait for the first tick.
        Poll();
    }

    /// <summary>Pause polling; ticks are ignored until <see cref="Resume"/> is called.</summary>
    public void Pause() => _paused = true;

    public void Resume() => _paused = false;

    private void Poll()
    {
        // A change that happens while paused is reported on the first tick after Resume.
        if (_paused) return;
        bool running;
        try { running = Process.GetProcessesByName(EvtaroProcessName).Length > 0; }
        catch { running = false; }

        var next = running ? new EvtaroConnectionState(true, "EVTARO 2026") : EvtaroConnectionState.Disconnected;
        // _last starts as Disconnected, so nothing fires until EVTARO is first seen running.
        if (!Equals(next, _last))
        {
            _last = next;
            StateChanged?.Invoke(this, next);
        }
    }
}
