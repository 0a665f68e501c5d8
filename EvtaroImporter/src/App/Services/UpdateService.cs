/*
 * Wraps a Velopack UpdateManager reading a fixed web release feed. CheckAsync returns null when
 * the app is not an installed copy, and otherwise returns Velopack's update answer.
 */
using Velopack;
using Velopack.Sources;

namespace EvtaroImporter.App.Services;

internal sealed class UpdateService
{
    private const string FeedUrl = "https://tsdimporter-updates.example/releases/";
    private readonly UpdateManager _mgr;

    public UpdateService()
    {
        // Explicit SimpleWebSource rather than letting Velopack auto-detect the source.
        _mgr = new UpdateManager(new SimpleWebSource(FeedUrl));
    }

    public async Task<UpdateInfo?> CheckAsync()
    {
        if (!_mgr.IsInstalled) return null;
        return await _mgr.CheckForUpdatesAsync();
    }

    public async Task DownloadAndApplyAsync(UpdateInfo info)
    {
        await _mgr.DownloadUpdatesAsync(info);
        // On success this exits and restarts the process, so the caller's code after the await
        // does not go on.
        _mgr.ApplyUpdatesAndRestart(info);
    }
}
