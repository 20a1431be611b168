/*
 * Code-behind for the install location view that only loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace evmeMex.Pages
{
    /// <summary>
    /// Interaction logic for InstallLocationPageView.xaml
    /// </summary>
    internal partial class InstallLocationPageView
    {
        public InstallLocationPageView()
        {
            InitializeComponent();
        }
    }
}
