/*
 * Code-behind for the error page's XAML view; it only loads the markup, and the attribute silences
 * the empty-class warning.
 */
using evmeMex.UI.Controls;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace evmeMex.Pages
{
    [SuppressMessage("Minor Code Smell", "S2094:Classes should not be empty", Justification = "There is a XAML connected to this code behind")]
    internal partial class ErrorPageView : PageWithHeader
    {
        public ErrorPageView()
        {
            InitializeComponent();
        }
    }
}
