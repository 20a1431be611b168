/*
 * Binding converter that collapses an element when the bound value is null and shows it otherwise;
 * ConvertBack throws, so only one-way use works.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace evmeMex.UI;

internal class NullToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is null ? Visibility.Collapsed : Visibility.Visible;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
