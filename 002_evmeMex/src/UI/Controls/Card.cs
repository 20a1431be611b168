using System.Windows;
using System.Windows.Controls;

namespace evmeMex.UI.Controls;

/// <summary>
/// Interaction logic for Card.xaml
/// </summary>
[System.Windows.Markup.ContentProperty(nameof(BaseCard.InnerContent))]
internal partial class Card : BaseCard
{
    /// <summary>
    /// The ContentProperty attribute routes child elements in markup into InnerContent.
    /// </summary>
    public Card() => this.InitializeComponent();
}
