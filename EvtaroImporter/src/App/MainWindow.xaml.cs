namespace EvtaroImporter.App;

using System.Windows;
using EvtaroImporter.App.Services;
using EvtaroImporter.App.ViewModels;

public partial class MainWindow : Window
{
    private readonly AppViewModel _viewModel;

    public MainWindow()
    {
        InitializeComponent();
        // App.OnStartup runs this on the UI thread, which the monitor's timer and the view model's
        // dispatcher both belong to.
        var monitor = new EvtaroConnectionMonitor();
        _viewModel = new AppViewModel(monitor, new UpdateService());
        DataContext = _viewModel;
        monitor.Start();
    }

    /// <summary>A dropped file is chosen as if browsed to; only the first of several counts.</summary>
    private void OnDrop(object sender, DragEventArgs e)
    {
        if (e.Data.GetData(DataFormats.FileDrop) is string[] { Length: > 0 } files)
            _viewModel.SelectedPath = files[0];
    }
}
