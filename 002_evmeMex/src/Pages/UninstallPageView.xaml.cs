using evmeMex.UI.Controls;

namespace evmeMex.Pages
{
	/// <summary>
	/// Interaction logic for UninstallPageView.xaml
	/// </summary>
	public partial class UninstallPageView : PageWithHeader
	{
		/// <summary>
		/// Loads the XAML-defined layout for the uninstall page.
		/// </summary>
		public UninstallPageView()
		{
			InitializeComponent();
		}
	}
}
