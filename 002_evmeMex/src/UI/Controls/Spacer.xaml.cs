using System.Windows;
using System.Windows.Controls;

namespace evmeMex.UI.Controls;

/// <summary>
/// Interaction logic for Spacer.xaml
/// </summary>
public partial class Spacer : Border
{
    /// <summary>
    /// A Border subclass used to insert fixed spacing between elements.
    /// </summary>
    public Spacer() => this.InitializeComponent();
}
