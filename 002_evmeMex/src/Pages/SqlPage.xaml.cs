/*
 * Code-behind for the SQL page view: it builds the components and opens the documentation
 * hyperlinks in the default browser through the shell.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;
using evmeMex.UI.Controls;

namespace evmeMex.Pages
{
    public partial class SqlPageView : PageWithHeader
    {
        public SqlPageView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens a fixed page on connection string syntax; UseShellExecute lets the shell open the
        /// URL in the default browser.
        /// </summary>
        private void ConnectionStringDocumentationLink_Click(object sender, RoutedEventArgs e)
        {
            // https://learn.microsoft.com/en-us/sql/connect/ado-net/connection-string-syntax?view=sql-server-ver16
            Process.Start(new ProcessStartInfo
            {
                FileName = "https://learn.microsoft.com/sql/connect/ado-net/connection-string-syntax",
                UseShellExecute = true
            });
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.ToString()) { UseShellExecute = true });
        }
    }
}
