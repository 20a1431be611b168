/*
 * Base class for card-style user controls that holds primary and secondary brushes, gray and light
 * gray by default, plus inner and icon content slots as dependency properties for derived cards'
 * templates.
 */
using System.Windows;
using System.Windows.Media;

namespace evmeMex.UI.Controls;

internal class BaseCard : System.Windows.Controls.UserControl
{
    private static readonly DependencyProperty PrimaryBrushProperty =
        DependencyProperty.Register(nameof(PrimaryBrush), typeof(Brush), typeof(BaseCard), new PropertyMetadata(Brushes.Gray));

    public Brush PrimaryBrush
    {
        get => (Brush)this.GetValue(PrimaryBrushProperty);
        set => this.SetValue(PrimaryBrushProperty, value);
    }

    private static readonly DependencyProperty SecondaryBrushProperty =
            DependencyProperty.Register(nameof(SecondaryBrush), typeof(Brush), typeof(BaseCard), new PropertyMetadata(Brushes.LightGray));

    public Brush SecondaryBrush
    {
        get => (Brush)this.GetValue(SecondaryBrushProperty);
        set => this.SetValue(SecondaryBrushProperty, value);
    }

    /// <summary>
    /// The registered name is InnerContent, matching the wrapper property, although the field name
    /// differs.
    /// </summary>
    private static readonly DependencyProperty InnerContentTemplateProperty =
        DependencyProperty.Register(nameof(InnerContent), typeof(object), typeof(BaseCard));

    /// <summary>
    /// Has no getter, so the value is set from code or XAML and read back only through the
    /// dependency property.
    /// </summary>
    public object InnerContent
    {
        set => this.SetValue(InnerContentTemplateProperty, value);
    }

    private static readonly DependencyProperty IconContentProperty =
        DependencyProperty.Register(nameof(IconContent), typeof(object), typeof(BaseCard));

    public object IconContent
    {
        set => this.SetValue(IconContentProperty, value);
    }
}
