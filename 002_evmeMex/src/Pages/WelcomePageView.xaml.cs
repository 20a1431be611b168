/*
 * Code-behind for the welcome view. The second constructor builds the UI and binds it to the given
 * view model.
 */
using System.Windows.Controls;

namespace evmeMex.Pages
{
	/// <summary>
	/// Interaction logic for WelcomePageView.xaml
	/// </summary>
	internal partial class WelcomePageView : UserControl
	{
		public WelcomePageView()
		{
			InitializeComponent();
		}

		public WelcomePageView(WelcomePage welcomePageViewModel)
			: this()
		{
			DataContext = welcomePageViewModel;
		}
	}
}
