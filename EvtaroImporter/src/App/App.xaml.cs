namespace EvtaroImporter.App;

using System.Windows;
using Velopack;

public partial class App : Application
{
    protected override void OnStartup(StartupEventArgs e)
    {
        // Velopack first: it handles its install and update hooks (and exits for them), and
        // UpdateManager, which the window's UpdateService creates, throws until it has run.
        VelopackApp.Build().Run();
        // App.xaml sets no StartupUri, so the main window opens only here.
        base.OnStartup(e);
        var window = new MainWindow();
        window.Show();
    }
}
