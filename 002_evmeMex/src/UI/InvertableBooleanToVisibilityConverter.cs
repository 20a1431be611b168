/*
 * Maps a bool to Visible or Collapsed and back, where a parameter that parses as true inverts the
 * mapping. A value that is not a bool becomes Collapsed, and a value that is not a Visibility
 * becomes false.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace evmeMex.UI;

[ValueConversion(typeof(bool), typeof(Visibility))]
internal class InvertableBooleanToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is not bool isVisible)
        {
            return Visibility.Collapsed;
        }

        // The parameter is parsed from its string form, so a "True" string from XAML and a boxed
        // bool both work; unparsable text means no inversion. Example: isVisible true with invert
        // true gives Collapsed.
        if (parameter != null && bool.TryParse(parameter.ToString(), out bool invert))
        {
            return invert != isVisible
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        return isVisible
            ? Visibility.Visible
            : Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is not Visibility visibility)
        {
            return false;
        }

        if (parameter != null && bool.TryParse(parameter.ToString(), out bool invert))
        {
            // Hidden counts as not visible, so with inversion both Hidden and Collapsed map back
            // to true.
            return invert == (visibility != Visibility.Visible);
        }

        return visibility == Visibility.Visible;
    }
}
