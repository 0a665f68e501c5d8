/*
 * Drives the importer window. Choosing a workbook path starts a cancellable background preview
 * that fills the BLC rows and the error and warning lists. BuildAsync then reads the whole
 * workbook for the chosen scope and ticked BLCs, writes the model into the first running EVTARO's
 * document, and lists issues, deferred items and equilibrium checks. Reader and writer progress
 * becomes status lines on the dispatcher captured at construction. Derived flags such as
 * CanImport, ShowSummaryPrompt and IsBuildBusy are raised by attributes or by hand whenever an
 * input changes.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Win32;
using EvtaroImporter.App.Services;
using EvtaroImporter.Model;
using EvtaroImporter.Reading;
using EvtaroImporter.Readers.Xlsm;
using EvtaroImporter.Writer;
using EvtaroImporter.Verification;
using EVTARO.API.Remoting;

namespace EvtaroImporter.App.ViewModels;

public partial class AppViewModel : ObservableObject
{
    private readonly EvtaroConnectionMonitor _monitor;
    private readonly UpdateService _updateService;
    private readonly Dispatcher _dispatcher;

    /// <summary>
    /// Belongs to the latest preview. Each new preview cancels it and replaces it, so an older
    /// preview that finishes late sees its own token cancelled and drops its result.
    /// </summary>
    private CancellationTokenSource? _previewCts;
    /// <summary>
    /// Replaced by each build; Cancel signals whichever build started last.
    /// </summary>
    private CancellationTokenSource? _fullCts;

    /// <summary>
    /// Must be built on the UI thread: Dispatcher.CurrentDispatcher captures the calling thread's
    /// dispatcher, and StatusProgress posts every progress line there.
    /// </summary>
    internal AppViewModel(EvtaroConnectionMonitor monitor, UpdateService updateService)
    {
        _monitor = monitor;
        _updateService = updateService;
        _dispatcher = Dispatcher.CurrentDispatcher;

        monitor.StateChanged += OnEvtaroStateChanged;
        // SelectedPath is still null here, so this sets the drop-or-browse prompt.
        UpdateSummary();

        // The properties computed from these collections are announced whenever they change.
        PreviewErrors.CollectionChanged += (_, _) => OnPropertyChanged(nameof(CanImport));
        PreviewChecks.CollectionChanged += (_, _) => OnPropertyChanged(nameof(ShowPreviewChecks));
        ResultChecks.CollectionChanged += (_, _) => OnPropertyChanged(nameof(ShowResultChecks));
        // Covers rows being added or cleared. A single row's IsSelected change arrives through
        // OnBlcRowChanged instead.
        BlcRows.CollectionChanged += (_, _) => OnBlcSelectionChanged();
    }

    // ── Source selection ─────────────────────────────────────────────

    [NotifyPropertyChangedFor(nameof(ShowSummaryPrompt))]
    [ObservableProperty] private string? _selectedPath;
    /// <summary>
    /// Matches the text UpdateSummary gives for an empty path.
    /// </summary>
    [ObservableProperty] private string _sourceFileSummary = "Drop or browse to a RISA project file.";

    /// <summary>
    /// True only while no path is chosen, no preview exists and no full read runs. SelectedPath,
    /// Preview and IsReadingFull each raise it through NotifyPropertyChangedFor.
    /// </summary>
    public bool ShowSummaryPrompt
        => string.IsNullOrEmpty(SelectedPath) && Preview is null && !IsReadingFull;

    /// <summary>
    /// Error-severity preview findings; a single entry makes CanImport false. Preview warnings go
    /// to Warnings instead.
    /// </summary>
    public ObservableCollection<ReadError> PreviewErrors { get; } = new();
    /// <summary>
    /// Filled only by BuildAsync, from the full read's error-severity findings.
    /// </summary>
    public ObservableCollection<ReadError> Errors { get; } = new();
    public ObservableCollection<ReadError> Warnings { get; } = new();
    public ObservableCollection<DeferredItem> DeferredItems { get; } = new();
    public ObservableCollection<PreviewCheckItem> PreviewChecks { get; } = new();
    public ObservableCollection<ResultCheckItem> ResultChecks { get; } = new();

    public bool ShowPreviewChecks => PreviewChecks.Count > 0;
    public bool ShowResultChecks => ResultChecks.Count > 0;

    // ── Preview / BLC ───────────────────────────────────────────────

    [NotifyPropertyChangedFor(nameof(ShowSummaryPrompt))]
    [ObservableProperty] private PreviewResult? _preview;
    /// <summary>
    /// One row per BLC in the preview, each with its PropertyChanged handled by OnBlcRowChanged.
    /// </summary>
    public ObservableCollection<BlcRowVm> BlcRows { get; } = new();

    /// <summary>
    /// Recounted over all rows on every read.
    /// </summary>
    public int SelectedBlcCount => BlcRows.Count(r => r.IsSelected);

    /// <summary>
    /// Reached both from collection changes and from a row's IsSelected change, since CanImport
    /// depends on the count.
    /// </summary>
    private void OnBlcSelectionChanged()
    {
        OnPropertyChanged(nameof(SelectedBlcCount));
        OnPropertyChanged(nameof(CanImport));
    }

    /// <summary>The file name and, once the preview is in, its counts.</summary>
    private void UpdateSummary()
    {
        // Example: path C:\jobs\Frame.xlsm with a preview of 12 nodes, 20 members, 4 combinations
        // and 3 BLCs gives "Frame.xlsm: 12 nodes, 20 members, 4 combinations, 3 BLCs". Before the
        // preview arrives it gives just "Frame.xlsm".
        SourceFileSummary = string.IsNullOrEmpty(SelectedPath)
            ? "Drop or browse to a RISA project file."
            : Preview is null
                ? Path.GetFileName(SelectedPath)
                : $"{Path.GetFileName(SelectedPath)}: {Preview.NodeCount} nodes, {Preview.MemberCount} members, "
                  + $"{Preview.CombinationCount} combinations, {Preview.AvailableBlcs.Count} BLCs";
    }

    [RelayCommand]
    private void Browse()
    {
        var dialog = new OpenFileDialog { Filter = "RISA export workbook (*.xlsm)|*.xlsm|All files (*.*)|*.*" };
        // Setting SelectedPath starts the preview. Picking the same path again changes nothing and
        // so runs no new preview.
        if (dialog.ShowDialog() == true) SelectedPath = dialog.FileName;
    }

    /// <summary>Choosing a file (browse or drop) runs its preview.</summary>
    partial void OnSelectedPathChanged(string? value)
    {
        UpdateSummary();
        // The task is discarded. Failures inside the read become status lines instead of escaping.
        _ = PreviewAsync(value);
    }

    /// <summary>
    /// Also runs when PreviewAsync resets Preview to null, so the counts vanish from the summary at
    /// once.
    /// </summary>
    partial void OnPreviewChanged(PreviewResult? value) => UpdateSummary();

    private async Task PreviewAsync(string? path)
    {
        // A new choice cancels the preview still running for the last one.
        _previewCts?.Cancel();
        // The local keeps this call's token even after a later call replaces _previewCts.
        var cts = _previewCts = new CancellationTokenSource();

        // The reset comes before the empty-path check, so clearing the path also empties the rows,
        // the lists and the summary counts.
        Preview = null;
        BlcRows.Clear();
        PreviewErrors.Clear();
        Warnings.Clear();
        Errors.Clear();
        DeferredItems.Clear();
        ResultChecks.Clear();
        CannotImportNoBlcs = false;
        if (string.IsNullOrEmpty(path)) return;

        PreviewResult preview;
        try
        {
            // ReadPreviewAsync does all its work before it returns, so it runs off the UI thread.
            var reader = new XlsmReader(new StatusProgress(this));
            // A token cancelled before the task starts throws there. That lands in the catch below
            // and is silent, because the token is cancelled.
            preview = await Task.Run(() => reader.ReadPreviewAsync(path, cts.Token), cts.Token);
        }
        catch (Exception ex)
        {
            // A failure from a superseded or cancelled preview is not reported.
            if (!cts.IsCancellationRequested) AddStatus(StatusSeverity.Error, $"Preview failed: {ex.Message}");
            return;
        }
        // Cancelled after the read finished: a later choice or Cancel has replaced this preview.
        if (cts.IsCancellationRequested) return;

        // New rows start unticked, so CanImport stays false until the user ticks one.
        foreach (var blc in preview.AvailableBlcs)
        {
            var row = new BlcRowVm { Blc = blc.Name, Type = blc.Type };
            row.PropertyChanged += OnBlcRowChanged;
            BlcRows.Add(row);
        }
        foreach (var error in preview.Errors)
            (error.Severity == ReadErrorSeverity.Error ? PreviewErrors : Warnings).Add(error);
        // With no BLCs, CanImport is false even if the preview has no errors.
        CannotImportNoBlcs = preview.AvailableBlcs.Count == 0;
        // Set last, so the summary counts appear only once the rows and lists are filled.
        Preview = preview;
    }

    private void OnBlcRowChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(BlcRowVm.IsSelected)) OnBlcSelectionChanged();
    }

    // ── Import scope ────────────────────────────────────────────────

    [NotifyPropertyChangedFor(nameof(IsModelOnly), nameof(IsModelAndLoads), nameof(IsFullAnalysis), nameof(CtaLabel))]
    [ObservableProperty] private ImportScope _scope = ImportScope.ModelOnly;

    public bool IsModelOnly       => Scope == ImportScope.ModelOnly;
    public bool IsModelAndLoads   => Scope == ImportScope.ModelAndLoads;
    public bool IsFullAnalysis    => Scope == ImportScope.FullAnalysis;

    /// <summary>
    /// Any value other than the first two, FullAnalysis included, shows the analysis label.
    /// </summary>
    public string CtaLabel => Scope switch
    {
        ImportScope.ModelOnly     => "Build Model",
        ImportScope.ModelAndLoads => "Build Model + Loads",
        _                         => "Build & Run Analysis",
    };

    // ── Build state ─────────────────────────────────────────────────

    [NotifyPropertyChangedFor(nameof(ShowSummaryPrompt), nameof(IsBuildBusy))]
    [ObservableProperty] private bool _isReadingFull;
    [NotifyPropertyChangedFor(nameof(IsBuildBusy))]
    [ObservableProperty] private bool _isWriting;

    public bool IsBuildBusy => IsReadingFull || IsWriting;

    [NotifyPropertyChangedFor(nameof(CanImport))]
    [ObservableProperty] private bool _cannotImportNoBlcs;

    /// <summary>
    /// Example: no preview errors, BLCs present and 2 of 3 rows ticked gives true; no rows ticked
    /// gives false. The rule holds for every scope, ModelOnly included, even though ModelOnly reads
    /// no BLCs.
    /// </summary>
    public bool CanImport => !CannotImportNoBlcs && PreviewErrors.Count == 0 && SelectedBlcCount > 0;

    // ── Special modeling toggles ────────────────────────────────────

    [ObservableProperty] private bool _groupJoistStrings;
    [ObservableProperty] private bool _groupOtherStrings;
    [ObservableProperty] private bool _dropEqualityLinks;
    [ObservableProperty] private bool _dropTcunits;
    [ObservableProperty] private string? _stringConfigPath;

    // ── Write / analysis ────────────────────────────────────────────

    [ObservableProperty] private bool _runAnalysis;

    /// <summary>Only FullAnalysis runs the analysis.</summary>
    partial void OnScopeChanged(ImportScope value) => RunAnalysis = value == ImportScope.FullAnalysis;

    /// <summary>
    /// Reads the workbook for the scope (ModelOnly reads no BLCs, so no Excel; the other scopes read
    /// the selected BLCs), writes the model into the running EVTARO's open document, and shows what
    /// came back.
    /// </summary>
    [RelayCommand]
    private async Task BuildAsync()
    {
        // Without a path the command does nothing and writes no status line.
        if (string.IsNullOrEmpty(SelectedPath)) return;
        Errors.Clear();
        Warnings.Clear();
        DeferredItems.Clear();
        ResultChecks.Clear();
        var progress = new StatusProgress(this);
        _fullCts = new CancellationTokenSource();
        var ct = _fullCts.Token;

        ReadResult read;
        // The scope is taken once, at the start: the loads read and the analysis follow the same one.
        var runAnalysis = RunAnalysis;
        // Raises IsBuildBusy and hides the summary prompt while the workbook is read.
        IsReadingFull = true;
        try
        {
            // ModelOnly passes an empty list. Other scopes pass the ticked rows' BLC names in row
            // order.
            IReadOnlyCollection<string> blcs = Scope == ImportScope.ModelOnly
                ? Array.Empty<string>()
                : BlcRows.Where(r => r.IsSelected).Select(r => r.Blc).ToList();
            read = await new XlsmReader(progress).ReadFullAsync(SelectedPath, blcs, ct);
        }
        catch (OperationCanceledException)
        {
            AddStatus(StatusSeverity.Warning, "Build cancelled.");
            return;
        }
        catch (Exception ex)
        {
            AddStatus(StatusSeverity.Error, $"Reading the workbook failed: {ex.Message}");
            return;
        }
        finally
        {
            // Also runs on the early returns above, so the busy flag never sticks.
            IsReadingFull = false;
        }

        foreach (var error in read.Errors)
            (error.Severity == ReadErrorSeverity.Error ? Errors : Warnings).Add(error);
        foreach (var item in read.DeferredItems) DeferredItems.Add(item);
        // The errors are already listed, so the user can see why no model came back.
        if (read.Model is null)
        {
            AddStatus(StatusSeverity.Error, "The workbook gave no model; see the errors.");
            return;
        }

        IsWriting = true;
        // Starts empty so the finally's dispose loop works even if fetching the applications
        // throws.
        IList<EVTARO.API.Remoting.Application> applications = [];
        try
        {
            applications = await ApplicationFactory.GetRunningApplicationsAsync();
            // Only the first running application is written to; every one returned is disposed in
            // the finally.
            var application = applications.FirstOrDefault();
            // An application whose initialization yields false counts as not running. This return
            // still passes through the finally.
            if (application is null || !await application.InitializationTask)
            {
                AddStatus(StatusSeverity.Error, "No running EVTARO to build in.");
                return;
            }
            var document = await application.GetDocumentAsync();
            var evtaroModel = await document.GetModelAsync();
            AddStatus(StatusSeverity.Info, $"Writing into {document.Path}...");

            // Uses the runAnalysis value captured before the read, not the current property.
            var result = await new EvtaroWriter(evtaroModel, progress).WriteAsync(read.Model, runAnalysis, ct);

            // Writer Errors stay Errors; any other writer severity is shown as a Warning.
            foreach (var issue in result.Issues)
                AddStatus(issue.Severity == WriteIssueSeverity.Error ? StatusSeverity.Error : StatusSeverity.Warning,
                    $"{issue.Location}: {issue.Message}");
            // A null DeferredItems list counts as empty.
            foreach (var item in result.DeferredItems ?? []) DeferredItems.Add(item);
            // Equilibrium rows come only from a solved analysis; without one there are none.
            foreach (var row in EquilibriumReport.Generate(read.Model, result.Analysis))
                ResultChecks.Add(new ResultCheckItem(
                    row.Balanced ? StatusSeverity.Info : row.FlaggedAsSelfWeightLoadcase ? StatusSeverity.Warning : StatusSeverity.Error,
                    $"{row.LoadcaseName}: applied ({row.AppliedFx:0}, {row.AppliedFy:0}, {row.AppliedFz:0}) N, "
                    + $"reactions ({row.ReactionFx:0}, {row.ReactionFy:0}, {row.ReactionFz:0}) N, "
                    + (row.Balanced ? "balanced" : row.FlaggedAsSelfWeightLoadcase ? "out of balance (self-weight)" : "out of balance")));
            // The last line follows result.Success only. Out-of-balance equilibrium rows appear as
            // Error or Warning check lines but do not change it.
            AddStatus(result.Success ? StatusSeverity.Info : StatusSeverity.Error,
                result.Success ? "Build finished." : "Build failed; see the status lines above.");
        }
        catch (OperationCanceledException)
        {
            AddStatus(StatusSeverity.Warning, "Build cancelled.");
        }
        catch (Exception ex)
        {
            AddStatus(StatusSeverity.Error, $"Building in EVTARO failed: {ex.Message}");
        }
        finally
        {
            // Dispose waits for the event stream to end: off the UI thread.
            await Task.Run(() => { foreach (var application in applications) application.Dispose(); });
            // Cleared only after every application has been disposed.
            IsWriting = false;
        }
    }

    /// <summary>Cancels the preview and the build that are running.</summary>
    [RelayCommand]
    private void Cancel()
    {
        // Either source may be null or already cancelled; cancelling again does nothing. A
        // cancelled preview leaves the window in the reset state set when that preview started.
        _previewCts?.Cancel();
        _fullCts?.Cancel();
    }

    // ── RISA post-analysis supplement (.xlsx) ──────────────────────────

    /// <summary>Optional post-analysis .xlsx path.</summary>
    [ObservableProperty] private string? _supplementalXlsxPath;

    /// <summary>Summary of the staged supplemental .xlsx, if one was read.</summary>
    [ObservableProperty] private ResultsXlsxSupplemental? _supplementalSummary;

    [ObservableProperty] private bool _isReadingSupplement;

    /// <summary>Error from reading the supplemental .xlsx, if any.</summary>
    [ObservableProperty] private string? _supplementalError;

    /// <summary>Post-build axial sign check against the supplemental results.</summary>
    [ObservableProperty] private ResultsSignCheck? _signCheck;

    // ── Updates and the desktop shortcut ────────────────────────────

    [RelayCommand]
    private async Task CheckForUpdatesAsync()
    {
        try
        {
            // Null both when the app is not installed and when there is no newer release, so both
            // cases show the same message.
            var update = await _updateService.CheckAsync();
            if (update is null)
            {
                AddStatus(StatusSeverity.Info, "No update available.");
                return;
            }
            var version = update.TargetFullRelease.Version;
            // Only Yes goes on; closing the box or choosing No ends the command silently.
            if (System.Windows.MessageBox.Show($"Version {version} is available. Install it and restart?", "Update",
                    System.Windows.MessageBoxButton.YesNo) != System.Windows.MessageBoxResult.Yes)
                return;
            AddStatus(StatusSeverity.Info, $"Installing version {version}...");
            // When this succeeds the process restarts, so no finishing status line is added.
            await _updateService.DownloadAndApplyAsync(update);
        }
        catch (Exception ex)
        {
            AddStatus(StatusSeverity.Error, $"Update failed: {ex.Message}");
        }
    }

    [RelayCommand]
    private void CreateDesktopShortcut()
    {
        try
        {
            // An existing shortcut is overwritten. Any failure becomes an Error status line
            // instead of escaping.
            ShortcutHelper.CreateDesktopShortcut();
            AddStatus(StatusSeverity.Info, "Desktop shortcut created.");
        }
        catch (Exception ex)
        {
            AddStatus(StatusSeverity.Error, $"Creating the desktop shortcut failed: {ex.Message}");
        }
    }

    // ── EVTARO connection ───────────────────────────────────────────

    /// <summary>The last state the monitor reported; its Description is null while EVTARO is not running.</summary>
    [ObservableProperty] private EvtaroConnectionState _evtaroState = EvtaroConnectionState.Disconnected;

    /// <summary>
    /// Raises change only when the new state differs from the stored one.
    /// </summary>
    private void OnEvtaroStateChanged(object? sender, EvtaroConnectionState state) => EvtaroState = state;

    // ── Status lines ────────────────────────────────────────────────

    /// <summary>Progress of the reader and the writer, and the outcome of each command, oldest first.</summary>
    public ObservableCollection<StatusLine> StatusLines { get; } = new();

    /// <summary>
    /// Touches an ObservableCollection bound to the view, so it must run on the UI thread.
    /// Off-thread callers go through StatusProgress.
    /// </summary>
    private void AddStatus(StatusSeverity severity, string text) => StatusLines.Add(new StatusLine(severity, text));

    /// <summary>Reader and writer progress arrives on any thread; each report becomes an Info line on the dispatcher.</summary>
    private sealed class StatusProgress(AppViewModel owner) : IProgress<string>
    {
        /// <summary>
        /// Queues the line on the captured dispatcher and returns without waiting for it to be
        /// added.
        /// </summary>
        public void Report(string value) => owner._dispatcher.InvokeAsync(() => owner.AddStatus(StatusSeverity.Info, value));
    }
}
