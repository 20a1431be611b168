/*
 * Code-behind for the confirmation page's XAML view, which only loads its markup.
 */
using evmeMex.UI.Controls;
using System.Windows.Controls;
using Page = evmeMex.Pages.Page;

namespace evmeMex.Pages
{
    internal partial class ConfirmInstallationPageView : PageWithHeader
    {
        public ConfirmInstallationPageView()
        {
            InitializeComponent();
        }
    }
}
