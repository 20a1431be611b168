/*
 * Backs the page shown when the license is missing. One command closes the installer through a
 * messenger request. The other asks the service for the SMA address, opens it through the shell,
 * and then closes.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using evmeMex.Core;
using evmeMex.Core.Licensing;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using static evmeMex.UI.Messages;
using Microsoft.VisualStudio.Threading;

namespace evmeMex.Pages
{
	/// <summary>
	/// Management object for the <see cref="UpdateLicenseMissingPageView"/>.
	/// </summary>
	internal partial class UpdateLicenseMissingPage : Page
	{
		private readonly ISMAService _smaService;

		public UpdateLicenseMissingPage(IBootstrapperControl baControl, IMessenger messenger, JoinableTaskFactory joinableTaskFactory, ISMAService smaService)
			: base(baControl, messenger, joinableTaskFactory)
		{
			_smaService = smaService ?? throw new ArgumentNullException(nameof(smaService));
		}

		/// <summary>
		/// Close the installer.
		/// </summary>
		[RelayCommand]
		public void Close()
		{
			Messenger.Send(new CloseRequest());
		}

		/// <summary>
		/// Open the SMA.
		/// </summary>
		[RelayCommand]
		public async Task OpenSMAAsync()
		{
			// ConfigureAwait(false) lets the code after the await run on a thread-pool thread, not
			// the UI thread.
			Uri smaUrl = await _smaService.GetSMAUrlAsync().ConfigureAwait(false);
			// UseShellExecute lets the operating system open the URL with its registered handler.
			Process.Start(new ProcessStartInfo { FileName = smaUrl.ToString(), UseShellExecute = true });

			Close();
		}
	}
}
