/*
 * Converts a double binding value into a Thickness on the sides chosen by a
 * DoubleToThicknessConverterSide parameter, using all sides when no such parameter is given. Any
 * value that is not a double yields a uniform thickness of 10.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace evmeMex.UI;

public class DoubleToThicknessConverter : IValueConverter
{
    private static Thickness DefaultThickness = new(10D);

    public object Convert(object value, Type targetType, object? parameter, CultureInfo culture)
    {
        DoubleToThicknessConverterSide targetSide = parameter is DoubleToThicknessConverterSide side ? side : DoubleToThicknessConverterSide.All;

        if (value is double srcDouble)
        {
            // Example: value 5 with a parameter flagging Top and Bottom gives Thickness(0, 5, 0,
            // 5), and sides without the flag stay 0.
            double top = targetSide.HasFlag(DoubleToThicknessConverterSide.Top) ? srcDouble : 0D;
            double bottom = targetSide.HasFlag(DoubleToThicknessConverterSide.Bottom) ? srcDouble : 0D;
            double left = targetSide.HasFlag(DoubleToThicknessConverterSide.Left) ? srcDouble : 0D;
            double right = targetSide.HasFlag(DoubleToThicknessConverterSide.Right) ? srcDouble : 0D;
            return new Thickness(left, top, right, bottom);
        }

        return DefaultThickness;
    }

    /// <summary>
    /// One-way only, so a two-way binding throws when writing back.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object? parameter, CultureInfo culture) => throw new System.NotSupportedException();
}
