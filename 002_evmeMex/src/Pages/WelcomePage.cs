using evmeMex.Core;
using evmeMex.Helper;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.VisualStudio.Threading;

namespace evmeMex.Pages
{
	/// <summary>
	/// Management object for the <see cref="WelcomePageView"/>.
	/// </summary>
	internal partial class WelcomePage : Page
	{
		public WelcomePage(IBootstrapperControl baControl, IMessenger messenger, JoinableTaskFactory joinableTaskFactory)
			: base(baControl, messenger, joinableTaskFactory)
		{
			// The bundle name is read once at construction; later changes to the engine variable
			// are not reflected.
			BundleName = baControl.Engine.GetVariableString("WixBundleName");
		}

		[ObservableProperty]
		private string bundleName;

		/// <summary>
		/// Gets the display version.
		/// </summary>
		public string DisplayVersion => BAControl.BundleDisplayVersion.ToString();

		/// <summary>
		/// Gets a value indicating whether the user is updating this product.
		/// </summary>
		public bool IsUpdating => BAControl.Intent == Intent.VersionChange;

		/// <summary>
		/// Gets a value indicating whether this is the first install.
		/// </summary>
		public bool IsFirstInstall => BAControl.Intent == Intent.FirstInstall;

		[RelayCommand]
		private void InstallationStart()
		{
			// First installs go to the licence page; updates and other intents skip it.
			if (BAControl.Intent == Intent.FirstInstall)
			{
				NavigateTo<LicensePage>(0);
			}
			else
			{
				// A nonzero ConfigureHttps turns on the certificate expiry check; zero goes
				// straight to confirmation.
				bool expirationVariableIsSet = BAControl.Engine.GetVariableNumeric("ConfigureHttps") != 0;

				// InstallFolder is passed through FormatString so variable references in it are
				// resolved before building file paths.
				if (expirationVariableIsSet && Certificates.CheckLocalCertificateExpiration(BAControl.Engine.FormatString(BAControl.Engine.GetVariableString("InstallFolder"))
					, BAControl.Engine.GetVariableNumeric("CertificateMaxExpiration")))
				{
					// Shown when the certificate is within CertificateMaxExpiration months of
					// expiry or could not be loaded.
					NavigateTo<HttpsConfigurationPage>();
				}
				else
				{
					NavigateTo<ConfirmInstallationPage>();
				}
			}
		}
	}
}
