using System;
using System.Globalization;
using System.Windows.Data;

namespace EvtaroImporter.App.Converters;

/// <summary>Converter for RadioButton bindings against enum properties. ConvertBack only
/// writes the enum value when the button becomes checked; unchecking yields Binding.DoNothing.</summary>
public sealed class EnumMatchConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is null || parameter is null) return false;
        // Compares by name text, ordinal and case-sensitive. Scope ModelOnly with parameter
        // "ModelOnly" gives true, and "modelonly" gives false.
        return string.Equals(value.ToString(), parameter.ToString(), StringComparison.Ordinal);
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is bool isChecked && isChecked && parameter is not null && targetType.IsEnum)
            return Enum.Parse(targetType, parameter.ToString()!);
        return Binding.DoNothing;
    }
}
