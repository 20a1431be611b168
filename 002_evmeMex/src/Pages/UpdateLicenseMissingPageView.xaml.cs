using evmeMex.UI.Controls;

namespace evmeMex.Pages
{
	/// <summary>
	/// Interaction logic for UpdateLicenseMissingPageView.xaml
	/// </summary>
	public partial class UpdateLicenseMissingPageView : PageWithHeader
	{
		public UpdateLicenseMissingPageView()
		{
			InitializeComponent();
		}
	}
}
