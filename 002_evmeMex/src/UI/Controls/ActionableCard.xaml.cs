/*
 * A card control whose XAML child content is assigned to InnerContent, and which exposes a
 * bindable command and caption for its action through dependency properties.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

namespace evmeMex.UI.Controls;

[ContentProperty("InnerContent")]
internal partial class ActionableCard : BaseCard
{
    /// <summary>
    /// Registered without metadata, so the value is null until a binding or setter assigns a
    /// command.
    /// </summary>
    private static readonly DependencyProperty ActionProperty = DependencyProperty.Register("Action", typeof(ICommand), typeof(ActionableCard));
    private static readonly DependencyProperty ActionTextProperty = DependencyProperty.Register("ActionText", typeof(String), typeof(ActionableCard));

    public ICommand Action
    {
        get { return (ICommand)GetValue(ActionProperty); }
        set { SetValue(ActionProperty, value); }
    }

    public String ActionText
    {
        get { return (String)GetValue(ActionTextProperty); }
        set { SetValue(ActionTextProperty, value); }
    }

    public ActionableCard()
    {
        InitializeComponent();
    }
}
