/*
 * Backs the final page: when the launch option is checked on finishing, it starts the init tool
 * executable from a subfolder of the engine's InstallFolder, logging any failure, and then closes
 * the main window whether or not the launch worked.
 */
using System.Threading.Tasks;
using evmeMex.Core;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.VisualStudio.Threading;
using WixToolset.BootstrapperApplicationApi;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System;

namespace evmeMex.Pages
{
    internal partial class FinishPage : Page
    {
        [ObservableProperty]
        private bool launchInitTool;

        public FinishPage(IBootstrapperControl baControl, IMessenger messenger, JoinableTaskFactory joinableTaskFactory)
            : base(baControl, messenger, joinableTaskFactory)
        {

        }

        /// <summary>
        /// The launch option is shown only for a first install.
        /// </summary>
        public bool LaunchInitToolVisible => BAControl.Intent == Intent.FirstInstall;
        public bool IsUninstalling => BAControl.Intent == Intent.Uninstall;

        [RelayCommand]
        private async Task FinishAsync()
        {
            if (LaunchInitTool)
            {
                try
                {
                    var installFolder = BAControl.Engine.GetVariableString("InstallFolder");
                    // With InstallFolder set to X, the working folder is X\WHInitBXP and the file
                    // is X\WHInitBXP\WHInitBXP.exe.
                    var initWorkingFolder = Path.Combine(installFolder, "WHInitBXP");
                    var initFile = Path.Combine(initWorkingFolder, "WHInitBXP.exe");

                    BAControl.Engine.Log(LogLevel.Standard, "Starting Init tool: " + initWorkingFolder);

                    // Started through the shell, with the tool's own folder as its working
                    // directory.
                    var startInfo = new ProcessStartInfo(initFile) { WorkingDirectory = initWorkingFolder, UseShellExecute = true };
                    Process.Start(startInfo);
                }
                catch (Exception ex)
                {
                    // A failed launch is only logged, so finishing still goes on to close the
                    // window.
                    BAControl.Engine.Log(LogLevel.Error, $"Couldn't launch the init tool\nException: {ex}");
                }
            }
            // Reached on every path, whether or not a launch was attempted.
            await BAControl.CloseMainWindowAsync();
        }
    }
}
