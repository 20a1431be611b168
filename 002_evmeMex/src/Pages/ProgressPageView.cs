using evmeMex.UI.Controls;

namespace evmeMex.Pages
{
    /// <summary>
    /// Interaction logic for ProgressPageView.xaml
    /// </summary>
    internal partial class ProgressPageView : PageWithHeader
    {
        /// <summary>
        /// Only loads the XAML; the view has no logic of its own.
        /// </summary>
        public ProgressPageView()
        {
            InitializeComponent();
        }
    }
}
