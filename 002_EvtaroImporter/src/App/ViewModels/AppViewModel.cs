using System.Collections.ObjectModel;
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

namespace EvtaroImporter.App.ViewModels;

public partial class AppViewModel : ObservableObject
{
    private readonly EvtaroConnectionMonitor _monitor;
    private readonly UpdateService _updateService;
    private readonly Dispatcher _dispatcher;

    /// <summary>
    /// Separate sources let the preview and the full read be cancelled independently.
    /// </summary>
    private CancellationTokenSource? _previewCts;
    private CancellationTokenSource? _fullCts;

    internal AppViewModel(EvtaroConnectionMonitor monitor, UpdateService updateService)
    {
        _monitor = monitor;
        _updateService = updateService;
        // CurrentDispatcher belongs to whichever thread runs this constructor, and one is created
        // if that thread has none. Construct on the UI thread.
        _dispatcher = Dispatcher.CurrentDispatcher;

        monitor.StateChanged += OnEvtaroStateChanged;
        // Sets the summary before any file is chosen.
        UpdateSummary();
    }

    // ── Source selection ─────────────────────────────────────────────

    [ObservableProperty] private string? _selectedPath;
    [ObservableProperty] private string _sourceFileSummary = "Drop or browse to a RISA project file.";

    /// <summary>
    /// Computed properties here, such as ShowSummaryPrompt, CanImport, IsBuildBusy, CtaLabel and
    /// the Is* scope flags, refresh in the UI only when PropertyChanged is raised for their own
    /// names.
    /// </summary>
    public bool ShowSummaryPrompt
        => string.IsNullOrEmpty(SelectedPath) && Preview is null && !IsReadingFull;

    /// <summary>
    /// Only PreviewErrors gates CanImport. Errors, Warnings and DeferredItems never block an
    /// import.
    /// </summary>
    public ObservableCollection<ReadError> PreviewErrors { get; } = new();
    public ObservableCollection<ReadError> Errors { get; } = new();
    public ObservableCollection<ReadError> Warnings { get; } = new();
    public ObservableCollection<DeferredItem> DeferredItems { get; } = new();
    public ObservableCollection<PreviewCheckItem> PreviewChecks { get; } = new();
    public ObservableCollection<ResultCheckItem> ResultChecks { get; } = new();

    public bool ShowPreviewChecks => PreviewChecks.Count > 0;
    public bool ShowResultChecks => ResultChecks.Count > 0;

    // ── Preview / BLC ───────────────────────────────────────────────

    [ObservableProperty] private PreviewResult? _preview;
    public ObservableCollection<BlcRowVm> BlcRows { get; } = new();

    // ── Import scope ────────────────────────────────────────────────

    [ObservableProperty] private ImportScope _scope = ImportScope.ModelOnly;

    public bool IsModelOnly       => Scope == ImportScope.ModelOnly;
    public bool IsModelAndLoads   => Scope == ImportScope.ModelAndLoads;
    public bool IsFullAnalysis    => Scope == ImportScope.FullAnalysis;

    /// <summary>
    /// Any scope not named, which here means FullAnalysis, gets the analysis label.
    /// </summary>
    public string CtaLabel => Scope switch
    {
        ImportScope.ModelOnly     => "Build Model",
        ImportScope.ModelAndLoads => "Build Model + Loads",
        _                         => "Build & Run Analysis",
    };

    // ── Build state ─────────────────────────────────────────────────

    [ObservableProperty] private bool _isReadingFull;
    [ObservableProperty] private bool _isWriting;

    public bool IsBuildBusy => IsReadingFull || IsWriting;

    [ObservableProperty] private bool _cannotImportNoBlcs;

    /// <summary>
    /// Import needs no preview errors and at least one selected BLC. Warnings don't block.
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
}
