using System.Windows;
using System.Windows.Controls;

namespace evmeMex.UI.Controls;

/// <summary>
/// Interaction logic for ucSpinnerSwirl.xaml
/// </summary>
internal partial class ucSpinnerSwirl : UserControl
{
    /// <summary>
    /// Constructor with no body.
    /// </summary>
    public ucSpinnerSwirl()
    {
    }
}
