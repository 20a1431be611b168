/*
 * Lets the user pick the install folder and stores it in the bootstrapper engine's InstallFolder
 * variable. The folder shown is held in InstallLocation, which starts from the engine value and
 * can be replaced through Browse. Browse passes the chosen folder through ModifyPath so that the
 * result always ends in exactly one blueControl segment. NextPage writes InstallLocation back to
 * the engine and moves to step 2. PreviousPage returns to the license page at step 0.
 */
using evmeMex.Core;
using static evmeMex.UI.Messages;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.VisualStudio.Threading;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace evmeMex.Pages
{
    internal partial class InstallLocationPage : Page
    {
        public InstallLocationPage(IBootstrapperControl baControl, IMessenger messenger, JoinableTaskFactory joinableTaskFactory)
            : base(baControl, messenger, joinableTaskFactory)
        {
            // The stored variable is run through the engine's FormatString before it is shown, so
            // the user sees the formatted value rather than the raw one.
            InstallLocation = BAControl.Engine.FormatString(BAControl.Engine.GetVariableString("InstallFolder"));
        }

        [ObservableProperty]
        private string installLocation;

        [RelayCommand]
        private void NextPage()
        {
            // The engine is only updated here, so browsing or editing the path has no effect until
            // the user moves forward.
            BAControl.Engine.SetVariableString("InstallFolder", InstallLocation, false);
            NavigateTo<SqlPage>(step: 2);
        }

        [RelayCommand]
        private void PreviousPage()
        {
            NavigateTo<LicensePage>(step: 0);
        }

        [RelayCommand]
        private void Browse()
        {
            var dialog = new OpenFolderDialog
            {
                InitialDirectory = InstallLocation,
            };

            // ShowDialog returns a nullable bool, so a cancelled or closed dialog leaves
            // InstallLocation unchanged.
            if (dialog.ShowDialog() == true)
            {
                InstallLocation = ModifyPath(dialog.FolderName);
            }
        }

        private const string BlueControlPath = "blueControl";
        /// <summary>
        /// Drops any trailing blueControl segments (compared without regard to case) and appends
        /// one. For example, D:\Tools\blueControl\blueControl becomes D:\Tools\blueControl, and
        /// D:\Tools becomes D:\Tools\blueControl.
        /// </summary>
        static string ModifyPath(string selectedPath)
        {
            // Replace multiple backslashes with a single backslash
            string modifiedPath = Regex.Replace(selectedPath, @"\\{2,}", @"\");

            // Split the path into components
            var pathComponents = modifiedPath.Split('\\');

            // Find the index of the last component that is not the word to remove
            int lastIndexToKeep = -1;
            for (int i = pathComponents.Length - 1; i >= 0; i--)
            {
                if (!string.Equals(pathComponents[i], BlueControlPath, StringComparison.OrdinalIgnoreCase))
                {
                    lastIndexToKeep = i;
                    break;
                }
            }

            // Reconstruct the path up to and including that component, then append the word
            modifiedPath = string.Join(@"\", pathComponents, 0, lastIndexToKeep + 1);
            // For a drive root such as D:\, splitting leaves an empty last component, so this join
            // yields D:\\blueControl; the regex below collapses that to D:\blueControl.
            modifiedPath = string.Join(@"\", [modifiedPath, BlueControlPath]);

            // Eliminate redundant backslashes
            modifiedPath = Regex.Replace(modifiedPath, @"\\{2,}", @"\");

            return modifiedPath;
        }
    }
}
