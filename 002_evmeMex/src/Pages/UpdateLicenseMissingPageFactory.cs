using evmeMex.Core;
using evmeMex.Core.Licensing;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.VisualStudio.Threading;

namespace evmeMex.Pages
{
	/// <summary>
	/// Represents a class that is able to create instances of <see cref="UpdateLicenseMissingPage"/>.
	/// </summary>
	internal class UpdateLicenseMissingPageFactory
	{
		/// <summary>
		/// Shared dependencies are stored once and reused for every page this factory creates.
		/// </summary>
		private IBootstrapperControl _baControl;
		private IMessenger _messenger;
		private JoinableTaskFactory _joinableTaskFactory;

		/// <summary>
		/// Initialize a new instance of the <see cref="UpdateLicenseMissingPageFactory"/> class.
		/// </summary>
		/// <param name="baControl">Instance of the bootstrapper.</param>
		/// <param name="messenger">Instance of the messenger.</param>
		/// <param name="joinableTaskFactory">Instance of the join task factory for async operations.</param>
		public UpdateLicenseMissingPageFactory(IBootstrapperControl baControl, IMessenger messenger, JoinableTaskFactory joinableTaskFactory)
		{
			_baControl = baControl;
			_messenger = messenger;
			_joinableTaskFactory = joinableTaskFactory;
		}

		/// <summary>
		/// Create an instance of <see cref="UpdateLicenseMissingPage"/>.
		/// </summary>
		/// <param name="service">The service.</param>
		/// <returns>The page.</returns>
		public UpdateLicenseMissingPage CreateLicenseMissingPage(ISMAService service)
		{
			return new UpdateLicenseMissingPage(_baControl, _messenger, _joinableTaskFactory, service);
		}
	}
}
