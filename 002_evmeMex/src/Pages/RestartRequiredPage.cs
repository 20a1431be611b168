/*
 * Final page after an apply that needs a reboot. It lets the user restart now or later, and the
 * main window closes either way.
 */
using evmeMex.Core;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.VisualStudio.Threading;

namespace evmeMex.Pages
{
    internal partial class RestartRequiredPage : Page
    {
        public RestartRequiredPage(
            IBootstrapperControl baControl,
            IMessenger messenger,
            JoinableTaskFactory joinableTaskFactory)
            : base(baControl, messenger, joinableTaskFactory)
        {
        }

        [RelayCommand]
        private async Task RestartAsync(string restartNow)
        {
            // Only an argument that bool.TryParse reads as true requests a restart. Null or any
            // other text skips it, and the window is closed in every case.
            if (bool.TryParse(restartNow, out bool result) && result)
            {
                BAControl.RequestRestart();
            }

            await BAControl.CloseMainWindowAsync();
        }
    }
}
