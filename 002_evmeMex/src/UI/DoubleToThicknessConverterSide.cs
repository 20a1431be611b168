/*
 * Combinable side flags; each combination is a sum, for example TopLeft = 1 + 4 = 5.
 */
using System;
namespace evmeMex.UI;

[Flags]
internal enum DoubleToThicknessConverterSide
{
	Top = 1,
	Bottom = 2,
	Left = 4,
	Right = 8,
	TopLeft = 5,
	TopRight = 9,
	BottomLeft = 6,
	BottomRight = 10,
	TopBottom = 3,
	TopLeftBottom = 7,
	TopRightBottom = 11,
	All = 15,
}
