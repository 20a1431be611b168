/*
 * Common base for the wizard page view models. It holds the engine control, the messenger and the
 * JoinableTaskFactory, and every page requires all three. OpenAsync runs the page's
 * initialization, clears the Initializing flag and re-enables closing. Only then does it register
 * the page for messages and run the loaded hook, so language-change messages reach a page only
 * after it has been opened. Navigation is done by sending a NavigationRequestedMessage carrying
 * the target page and an optional step number.
 */
using evmeMex.Core;
using static evmeMex.UI.Messages;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.VisualStudio.Threading;
using System;
using System.Threading.Tasks;

namespace evmeMex.Pages
{
    internal abstract partial class Page : ObservableObject, IPage, IRecipient<LanguageChangedMessage>
    {
        protected Page(IBootstrapperControl baControl, IMessenger messenger, JoinableTaskFactory joinableTaskFactory)
        {
            BAControl = baControl ?? throw new ArgumentNullException(nameof(baControl));
            Messenger = messenger ?? throw new ArgumentNullException(nameof(messenger));
            JoinableTaskFactory = joinableTaskFactory ?? throw new ArgumentNullException(nameof(joinableTaskFactory));
            // Initializing stays true from construction until OpenAsync has finished
            // OnInitializeAsync.
            initializing = true;
            canCloseApplication = true;
        }

        protected IBootstrapperControl BAControl { get; }
        protected IMessenger Messenger { get; }
        protected JoinableTaskFactory JoinableTaskFactory { get; }

        [ObservableProperty]
        private bool initializing;

        [ObservableProperty]
        private bool canCloseApplication;

        public async Task OpenAsync()
        {
            await OnInitializeAsync();
            Initializing = false;
            CanCloseApplication = true;
            // RegisterAll subscribes this instance to every IRecipient interface it implements,
            // here LanguageChangedMessage.
            Messenger.RegisterAll(this);
            await OnLoadedAsync();
        }

        void IRecipient<LanguageChangedMessage>.Receive(LanguageChangedMessage message)
        {
            // JoinableTaskFactory.Run blocks the caller until the async override completes, so the
            // messenger's synchronous Receive finishes only after the page has updated.
            this.JoinableTaskFactory.Run(this.OnLanguageChangedAsync);
        }

        /// <summary>
        /// The page is resolved from the bootstrapper's service container. GetRequiredService
        /// throws if TPage is not registered. A step of -1 is the value used when none is given.
        /// </summary>
        protected void NavigateTo<TPage>(int step = -1)
            where TPage : IPage
        {
            var page = BAControl.Services.GetRequiredService<TPage>();
            this.SendNavigationMessage(page, step);
        }

        protected void NavigateTo(IPage page, int step = -1)
        {
            ArgumentNullException.ThrowIfNull(page);
            this.SendNavigationMessage(page, step);
        }

        private void SendNavigationMessage<TPage>(TPage page, int step)
            where TPage : IPage
        {
            ArgumentNullException.ThrowIfNull(page);
            this.Messenger.Send(new NavigationRequestedMessage(page, step));
        }

        protected virtual Task OnLanguageChangedAsync() => Task.CompletedTask;

        protected virtual Task OnInitializeAsync() => Task.CompletedTask;

        protected virtual Task OnLoadedAsync() => Task.CompletedTask;
    }
}
