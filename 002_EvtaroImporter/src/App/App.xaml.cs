namespace EvtaroImporter.App;

using System.Windows;

public partial class App : Application
{
    protected override void OnStartup(StartupEventArgs e)
    {
        // App.xaml sets no StartupUri, so the main window opens only here.
        base.OnStartup(e);
        var window = new MainWindow();
        window.Show();
    }
}
