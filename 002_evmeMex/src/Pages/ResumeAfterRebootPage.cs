/*
 * Page shown when a bundle resumes after a reboot. It asks the engine to plan the command's action
 * again and enables Resume once planning reports completion. Resume then hands over to
 * ProgressPage, and Dispose removes the PlanComplete handler.
 */
using evmeMex.Core;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.VisualStudio.Threading;
using WixToolset.BootstrapperApplicationApi;

namespace evmeMex.Pages
{
    internal partial class ResumeAfterRebootPage : Page, IDisposable
    {
        /// <summary>
        /// Guards ResumeCommand. Setting it re-evaluates the command's CanExecute, so the Resume
        /// button stays disabled until planning finishes.
        /// </summary>
        [ObservableProperty]
        [NotifyCanExecuteChangedFor(nameof(ResumeCommand))]
        private bool planSuccessfullyCompleted;

        public ResumeAfterRebootPage(
            IBootstrapperControl baControl,
            IMessenger messenger,
            JoinableTaskFactory joinableTaskFactory)
            : base(baControl, messenger, joinableTaskFactory)
        {
        }

        protected override Task OnInitializeAsync()
        {
            // Subscribing before calling Plan means the PlanComplete notification cannot be raised
            // before the handler is attached.
            BAControl.PlanComplete += this.OnPlanComplete;

            // Plan the resumed action again; resuming is allowed once planning has completed.
            BAControl.Engine.Plan(BAControl.Command.Action);

            return Task.CompletedTask;
        }

        private void OnPlanComplete(object? sender, PlanCompleteEventArgs e)
        {
            // The flag is set on the main thread because changing it raises CanExecuteChanged for
            // a bound command. Run blocks the engine callback until the flag is set.
            this.JoinableTaskFactory.Run(async () =>
            {
                await this.JoinableTaskFactory.SwitchToMainThreadAsync();
                this.PlanSuccessfullyCompleted = true;
            });
        }

        [RelayCommand(CanExecute = nameof(PlanSuccessfullyCompleted))]
        private async Task ResumeAsync()
        {
            // Execution itself starts in ProgressPage once it loads, using the plan made here.
            this.NavigateTo<ProgressPage>();
        }

        public void Dispose()
        {
            BAControl.PlanComplete -= this.OnPlanComplete;
        }
    }
}
