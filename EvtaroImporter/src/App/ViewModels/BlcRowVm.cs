/*
 * One BLC in the preview. Blc and Type are set from the preview, and IsSelected drives
 * SelectedBlcCount and CanImport.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using EvtaroImporter.Model;

namespace EvtaroImporter.App.ViewModels;

public partial class BlcRowVm : ObservableObject
{
    public string Blc { get; init; } = "";
    public LoadcaseType Type { get; init; }
    public string Description { get; init; } = "";

    [ObservableProperty] private bool _isSelected;
    [ObservableProperty] private string _status = "";
}
