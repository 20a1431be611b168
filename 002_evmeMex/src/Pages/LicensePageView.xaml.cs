/*
 * Code-behind for the license view, which shows the EULA PDF in a WebView2 control. When the view
 * loads, it starts the control's core and, once that succeeds, locks the PDF viewer down. Save,
 * print, zoom, search and the other toolbar items are hidden, and context menus, the status bar
 * and dev tools are switched off. When the DataContext is cleared, the browser is pointed at a
 * blank page.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace evmeMex.Pages
{
    /// <summary>
    /// Interaction logic for LicensePageView.xaml
    /// </summary>
    internal partial class LicensePageView
    {
        public LicensePageView()
        {
            InitializeComponent();
        }

        private async void LicensePageView_Loaded(object sender, RoutedEventArgs e)
        {
            // The completion handler is attached before EnsureCoreWebView2Async is awaited, so the
            // settings are applied as soon as initialization finishes. On failure (IsSuccess
            // false) the defaults stay in place.
            await base.Dispatcher.InvokeAsync<Task>(async () =>
            {
                webView.CoreWebView2InitializationCompleted += (object sender, Microsoft.Web.WebView2.Core.CoreWebView2InitializationCompletedEventArgs e) =>
                {
                    if (e.IsSuccess)
                    {
                        webView.CoreWebView2.Settings.HiddenPdfToolbarItems = Microsoft.Web.WebView2.Core.CoreWebView2PdfToolbarItems.Save
                            | Microsoft.Web.WebView2.Core.CoreWebView2PdfToolbarItems.Print
                            | Microsoft.Web.WebView2.Core.CoreWebView2PdfToolbarItems.SaveAs
                            | Microsoft.Web.WebView2.Core.CoreWebView2PdfToolbarItems.ZoomIn
                            | Microsoft.Web.WebView2.Core.CoreWebView2PdfToolbarItems.ZoomOut
                            | Microsoft.Web.WebView2.Core.CoreWebView2PdfToolbarItems.Rotate
                            | Microsoft.Web.WebView2.Core.CoreWebView2PdfToolbarItems.FitPage
                            | Microsoft.Web.WebView2.Core.CoreWebView2PdfToolbarItems.PageLayout
                            | Microsoft.Web.WebView2.Core.CoreWebView2PdfToolbarItems.Bookmarks
                            | Microsoft.Web.WebView2.Core.CoreWebView2PdfToolbarItems.PageSelector
                            | Microsoft.Web.WebView2.Core.CoreWebView2PdfToolbarItems.Search;

                        webView.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;
                        webView.CoreWebView2.Settings.IsStatusBarEnabled = false;
                        webView.CoreWebView2.Settings.AreDevToolsEnabled = false;
                    }
                };
                await webView.EnsureCoreWebView2Async();
            });
        }

        /// <summary>
        /// Lets the view be built directly with its view model as the DataContext, in addition to
        /// the parameterless XAML constructor.
        /// </summary>
        public LicensePageView(LicensePage licensePageViewModel)
            : this()
        {
            DataContext = licensePageViewModel;
        }

        /// <summary>
        /// Only a null new context is acted on. Navigating to about:blank unloads the PDF when the
        /// view loses its page model.
        /// </summary>
        private void LicensePageView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is null)
            {
                webView.Source = new Uri("about:blank");
            }
        }
    }
}
