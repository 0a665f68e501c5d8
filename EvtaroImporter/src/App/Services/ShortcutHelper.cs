using System.IO;
using System.Runtime.InteropServices;

namespace EvtaroImporter.App.Services;

/// <summary>
/// Creates the desktop shortcut to the running executable.
/// Idempotent: re-running just overwrites the shortcut.
/// </summary>
internal static class ShortcutHelper
{
    /// <remarks>
    /// WScript.Shell is reached through late-bound dynamic dispatch.
    /// </remarks>
    public static void CreateDesktopShortcut()
    {
        // Writes to the current user's desktop folder.
        var desktopDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        var lnkPath = Path.Combine(desktopDir, "EvtaroImporter.lnk");

        // ProcessPath can be null, so throw rather than save a shortcut with no target.
        var appPath = Environment.ProcessPath
            ?? throw new InvalidOperationException("Environment.ProcessPath is null; cannot determine shortcut target.");

        var wshShellType = Type.GetTypeFromProgID("WScript.Shell")
            ?? throw new InvalidOperationException("WScript.Shell COM is not registered on this machine.");
        dynamic shell = Activator.CreateInstance(wshShellType)
            ?? throw new InvalidOperationException("Could not instantiate WScript.Shell.");

        dynamic? shortcut = null;
        try
        {
            shortcut = shell.CreateShortcut(lnkPath);
            shortcut.TargetPath = appPath;
            // GetDirectoryName returns null for a root path, so fall back to an empty string.
            shortcut.WorkingDirectory = Path.GetDirectoryName(appPath) ?? string.Empty;
            shortcut.Description = "EvtaroImporter — push structural models from RISA xlsm into EVTARO 2026";
            // Save overwrites any existing EvtaroImporter.lnk, so repeat calls leave one shortcut.
            shortcut.Save();
        }
        finally
        {
            // shortcut is still null if CreateShortcut threw. Both COM objects are released even
            // on failure, so neither lingers until finalization.
            if (shortcut is not null) Marshal.ReleaseComObject(shortcut);
            Marshal.ReleaseComObject(shell);
        }
    }
}
