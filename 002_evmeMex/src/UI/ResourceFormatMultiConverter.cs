/*
 * Multi-binding converter that looks up a string resource by key and, when an argument array is
 * supplied, formats it with the binding's culture.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace evmeMex.UI;
internal class ResourceFormatMultiConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values is not null)
        {
            int numValues = values.Length;

            // Accepts one or two values: the key, then an optional object[] of format arguments.
            // An empty key, a missing or non-string resource, or any other count yields
            // UnsetValue.
            if (numValues is >= 1 and <= 2)
            {
                if (values[0] is string resourceKey && resourceKey.Length > 0 && Application.Current.TryFindResource(resourceKey) is string resourceString)
                {
                    if (numValues > 1 && values[1] is object[] arguments && arguments.Length > 0)
                        return DoFormat(culture, resourceString, arguments);
                    return resourceString;
                }
            }
        }
        return DependencyProperty.UnsetValue;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    private static string DoFormat(IFormatProvider provider, string resourceString, params object?[]? args) => string.Format(provider, resourceString, args);
}
