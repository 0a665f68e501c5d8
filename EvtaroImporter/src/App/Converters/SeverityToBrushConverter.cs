/*
 * Maps a StatusSeverity to the brush for its line's text: fixed red for Error, amber for Warning,
 * and the system control-text brush for Info or any other value. It converts one way only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using EvtaroImporter.App.ViewModels;

namespace EvtaroImporter.App.Converters;

public sealed class SeverityToBrushConverter : IValueConverter
{
    private static readonly Brush ErrorBrush   = new SolidColorBrush(Color.FromRgb(0xC0, 0x1A, 0x1A));  // red
    private static readonly Brush WarningBrush = new SolidColorBrush(Color.FromRgb(0xB8, 0x5C, 0x00));  // amber

    /// <summary>
    /// Frozen brushes are immutable, so these shared static instances can be used by every binding
    /// and from any thread.
    /// </summary>
    static SeverityToBrushConverter()
    {
        ErrorBrush.Freeze();
        WarningBrush.Freeze();
    }

    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => value switch
    {
        StatusSeverity.Error   => ErrorBrush,
        StatusSeverity.Warning => WarningBrush,
        _                      => SystemColors.ControlTextBrush
    };

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}
