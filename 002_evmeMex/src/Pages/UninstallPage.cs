/*
 * Drives the uninstall step of the installer. The Uninstall command subscribes to PlanComplete,
 * asks the engine to plan an uninstall, and blocks until the handler sets the wait handle. It then
 * unsubscribes and moves to the progress page. The other commands go back or request closing.
 * Dispose detaches the handler and releases the handle.
 */
using System;
using System.Threading;
using evmeMex.Core;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using static evmeMex.UI.Messages;
using Microsoft.VisualStudio.Threading;
using WixToolset.BootstrapperApplicationApi;

namespace evmeMex.Pages
{
	internal sealed partial class UninstallPage : Page, IDisposable
	{
		private readonly ManualResetEventSlim _planWaitHandle = new ManualResetEventSlim(false);

		public UninstallPage(IBootstrapperControl baControl, IMessenger messenger, JoinableTaskFactory joinableTaskFactory)
			: base(baControl, messenger, joinableTaskFactory)
		{
		}

		[RelayCommand]
		private void Uninstall()
		{
			// The handler is attached before Plan is requested, so PlanComplete is not missed.
			BAControl.PlanComplete += OnPlanComplete;
			BAControl.Engine.Plan(LaunchAction.Uninstall);
			// Blocks the calling thread until OnPlanComplete signals.
			_planWaitHandle.Wait();
			BAControl.PlanComplete -= OnPlanComplete;
			NavigateTo<ProgressPage>();
		}

		private void OnPlanComplete(object? sender, PlanCompleteEventArgs e)
		{
			_planWaitHandle.Set();
		}

		/// <summary>
		/// True when the installer was started with an intent other than uninstall.
		/// </summary>
		public bool IntentIsNotUninstall => BAControl.Intent != Intent.Uninstall;

		[RelayCommand]
		private void PreviousPage()
		{
			NavigateTo<ModifyPage>();
		}

		[RelayCommand]
		private void Close()
		{
			Messenger.Send(new CloseRequest());
		}

		public void Dispose()
		{
			BAControl.PlanComplete -= OnPlanComplete;
			_planWaitHandle?.Dispose();
		}
	}
}
