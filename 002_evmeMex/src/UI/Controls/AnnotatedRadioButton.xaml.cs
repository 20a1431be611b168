/*
 * Wraps a radio button with display text, an annotation and a group name, each exposed as a
 * dependency property for the control's XAML to bind. A click is turned into a bubbling Selected
 * routed event raised from this control, so a parent can handle selection without reaching into
 * the inner button.
 */
using System.Windows;
using System.Windows.Controls;

namespace evmeMex.UI.Controls;

/// <summary>
/// Interaction logic for AnnotatedRadioButton.xaml
/// </summary>
internal partial class AnnotatedRadioButton : UserControl
{
    public AnnotatedRadioButton() => this.InitializeComponent();

    public static readonly DependencyProperty DisplayTextProperty =
        DependencyProperty.Register(nameof(DisplayText), typeof(string), typeof(AnnotatedRadioButton));

    public string DisplayText
    {
        get => (string)this.GetValue(DisplayTextProperty);
        set => this.SetValue(DisplayTextProperty, value);
    }

    public static readonly DependencyProperty AnnotationProperty =
        DependencyProperty.Register(nameof(Annotation), typeof(string), typeof(AnnotatedRadioButton));

    public string Annotation
    {
        get => (string)this.GetValue(AnnotationProperty);
        set => this.SetValue(AnnotationProperty, value);
    }

    public static readonly DependencyProperty RadioGroupNameProperty =
        DependencyProperty.Register(nameof(RadioGroupName), typeof(string), typeof(AnnotatedRadioButton));

    public string RadioGroupName
    {
        get => (string)this.GetValue(RadioGroupNameProperty);
        set => this.SetValue(RadioGroupNameProperty, value);
    }

    /// <summary>
    /// Bubbling lets one handler on an ancestor panel catch Selected from every annotated radio
    /// button inside it.
    /// </summary>
    public static readonly RoutedEvent SelectedEvent =
        EventManager.RegisterRoutedEvent(nameof(Selected), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AnnotatedRadioButton));

    public event RoutedEventHandler Selected
    {
        add => this.AddHandler(SelectedEvent, value);
        remove => this.RemoveHandler(SelectedEvent, value);
    }

    /// <summary>
    /// Raised on each click with no check of the checked state, so clicking an already selected
    /// button raises Selected again.
    /// </summary>
    private void RadioButton_Click(object sender, RoutedEventArgs e)
    {
        this.RaiseEvent(new RoutedEventArgs(SelectedEvent));
    }
}
