/*
 * Handles the choice for an existing install: change settings or uninstall. NextPage sets the
 * engine's Intent before navigating, and goes to the HTTPS configuration page or the uninstall
 * page with no step number.
 */
using evmeMex.Core;
using static evmeMex.UI.Messages;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.VisualStudio.Threading;

namespace evmeMex.Pages
{
	internal partial class ModifyPage : Page
	{
		public ModifyPage(IBootstrapperControl baControl, IMessenger messenger, JoinableTaskFactory joinableTaskFactory)
			: base(baControl, messenger, joinableTaskFactory)
		{
		}

		[ObservableProperty]
		private bool isModifySelected;

		[RelayCommand]
		private void NextPage()
		{
			// IsModifySelected starts false, so if nothing is chosen, Next takes the uninstall
			// path.
			if (IsModifySelected)
			{
				BAControl.Intent = evmeMex.Core.Intent.ChangeSettings;
				NavigateTo<HttpsConfigurationPage>(-1);
			}
			else
			{
				BAControl.Intent = evmeMex.Core.Intent.Uninstall;
				NavigateTo<UninstallPage>(-1);
			}
		}
		[RelayCommand]
		private void Close()
		{
			Messenger.Send(new CloseRequest());
		}
	}
}
