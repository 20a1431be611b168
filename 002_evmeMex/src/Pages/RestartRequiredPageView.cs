using evmeMex.UI.Controls;

namespace evmeMex.Pages
{
    /// <summary>
    /// Interaction logic for RestartRequiredPageView.xaml
    /// </summary>
    internal partial class RestartRequiredPageView : PageWithHeader
    {
        /// <summary>
        /// Only loads the XAML; the view has no logic of its own.
        /// </summary>
        public RestartRequiredPageView()
        {
            this.InitializeComponent();
        }
    }
}
