/*
 * Keeps a bindable list of error and warning messages for pages that validate input. Each Emit
 * method builds a message from a resource key and format arguments and adds it only if an equal
 * one is not already present. Any property change on the page empties the list first, so messages
 * last only until the next change.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using evmeMex.Core;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.VisualStudio.Threading;

namespace evmeMex.Pages
{
    internal abstract partial class PageWithDiagnostics : Page
    {
        /// <summary>
        /// Collection that the view binds to. Entries are appended by the Emit methods and removed
        /// all at once by ClearDiagnostics.
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<DiagnosticMessage> diagnostics = [];

        protected PageWithDiagnostics(
            IBootstrapperControl baControl,
            IMessenger messenger,
            JoinableTaskFactory joinableTaskFactory)
            : base(baControl, messenger, joinableTaskFactory)
        {
        }

        protected void EmitError(string resourceKey, params object[] formatArgs)
        {
            DiagnosticMessage diagnostic = new(resourceKey, DiagnosticSeverity.Error, formatArgs);

            // The Contains check stops a repeated validation from showing the same message twice.
            // Equality is decided by the message type.
            if (!this.Diagnostics.Contains(diagnostic))
            {
                this.Diagnostics.Add(diagnostic);
            }
        }

        protected void EmitErrorWithHelpUrl(string resourceKey, string helpUrl, params object[] formatArgs)
        {
            // Only the help link is set here; the details argument is passed as null.
            AdvancedDiagnosticMessage diagnostic = new(
                resourceKey,
                DiagnosticSeverity.Error,
                null,
                formatArgs,
                helpUrl);

            if (!this.Diagnostics.Contains(diagnostic))
            {
                this.Diagnostics.Add(diagnostic);
            }
        }

        protected void EmitErrorWithDetails(string resourceKey, string details, params object[] formatArgs)
        {
            // Only the details text is set here; the help link argument is passed as null.
            AdvancedDiagnosticMessage diagnostic = new(
                resourceKey,
                DiagnosticSeverity.Error,
                details,
                formatArgs,
                null);

            if (!this.Diagnostics.Contains(diagnostic))
            {
                this.Diagnostics.Add(diagnostic);
            }
        }

        protected void EmitWarning(string resourceKey, params object[] formatArgs)
        {
            DiagnosticMessage diagnostic = new(resourceKey, DiagnosticSeverity.Warning, formatArgs);

            if (!this.Diagnostics.Contains(diagnostic))
            {
                this.Diagnostics.Add(diagnostic);
            }
        }

        protected override void OnPropertyChanging(PropertyChangingEventArgs e)
        {
            // Clearing happens before the base raises PropertyChanging, so any handler reacting to
            // the change sees an empty list. This includes a change of the Diagnostics property
            // itself.
            this.ClearDiagnostics();
            base.OnPropertyChanging(e);
        }

        protected void ClearDiagnostics()
        {
            this.Diagnostics.Clear();
        }
    }
}
