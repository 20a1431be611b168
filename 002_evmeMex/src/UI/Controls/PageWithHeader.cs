/*
 * Templated control for a page made of a header, an optional description and a main content area.
 * Its appearance comes from the default style keyed to this type, which the static constructor
 * sets up. Elements written inside it in XAML go to Content.
 */
using System.Windows;
using System.Windows.Controls;

namespace evmeMex.UI.Controls;

[System.Windows.Markup.ContentProperty(nameof(PageWithHeader.Content))]
public class PageWithHeader : Control
{
    /// <summary>
    /// Registered under the name MainContent, while the field and wrapper property use Content.
    /// </summary>
    public static readonly DependencyProperty ContentProperty =
        DependencyProperty.Register("MainContent", typeof(object), typeof(PageWithHeader));

    /// <summary>
    /// Until a value is set, the header shows the literal text Header.
    /// </summary>
    public static readonly DependencyProperty HeaderProperty =
        DependencyProperty.Register(nameof(Header), typeof(string), typeof(PageWithHeader), new PropertyMetadata("Header"));

    public static readonly DependencyProperty DescriptionProperty =
        DependencyProperty.Register(nameof(Description), typeof(string), typeof(PageWithHeader), new PropertyMetadata(null));

    public static readonly DependencyProperty DescriptionHeightProperty =
        DependencyProperty.Register(nameof(DescriptionHeight), typeof(double), typeof(PageWithHeader), new PropertyMetadata(0d));

    /// <summary>
    /// Without this override the control would look up the style for Control and get no template of
    /// its own.
    /// </summary>
    static PageWithHeader() => DefaultStyleKeyProperty.OverrideMetadata(typeof(PageWithHeader), new FrameworkPropertyMetadata(typeof(PageWithHeader)));

    public object Content
    {
        get => this.GetValue(ContentProperty);
        set => this.SetValue(ContentProperty, value);
    }

    public string Header
    {
        get => (string)this.GetValue(HeaderProperty);
        set => this.SetValue(HeaderProperty, value);
    }

    public string Description
    {
        get => (string)this.GetValue(DescriptionProperty);
        set => this.SetValue(DescriptionProperty, value);
    }

    public double DescriptionHeight
    {
        get => (double)this.GetValue(DescriptionHeightProperty);
        set => this.SetValue(DescriptionHeightProperty, value);
    }
}
