/*
 * Turns the view's two option selections into IsModifySelected on the ModifyPage view model.
 */
using System.Windows;


namespace evmeMex.Pages
{
	/// <summary>
	/// Interaction logic for ModifyPageView.xaml
	/// </summary>
	internal partial class ModifyPageView
	{
		public ModifyPageView()
		{
			InitializeComponent();
		}

		private void UninstallOption_Selected(object sender, RoutedEventArgs e)
		{
			// The type check makes the handler do nothing when the DataContext is not a
			// ModifyPage.
			if (DataContext is ModifyPage pageViewModel)
			{
				pageViewModel.IsModifySelected = false;
			}
		}

		private void ServerConfigurationOption_Selected(object sender, RoutedEventArgs e)
		{
			if (DataContext is ModifyPage pageViewModel)
			{
				pageViewModel.IsModifySelected = true;
			}
		}
	}
}
