/*
 * Code-behind for the page view that filters keystrokes typed into a port text box.
 */
using System.Windows.Input;

namespace evmeMex.Pages
{
    /// <summary>
    /// Interaction logic for HttpsConfigurationPageView.xaml
    /// </summary>
    internal partial class HttpsConfigurationPageView : evmeMex.UI.Controls.PageWithHeader
    {

        public HttpsConfigurationPageView()
        {
            InitializeComponent();
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var text = (sender as System.Windows.Controls.TextBox)?.Text + e.Text;

            // Blocks input unless the current text with the typed characters appended parses as a
            // port from 1 to 65535; for example, "6553" plus "6" gives 65536 and is rejected.
            if (string.IsNullOrWhiteSpace(e.Text) ||
                !ushort.TryParse(text, out var port) ||
                port == 0)
            {
                e.Handled = true;
            }
        }
    }
}
