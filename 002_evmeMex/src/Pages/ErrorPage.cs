/*
 * View model for the error page, built through one of four constructors that each store the
 * message and, depending on the overload, also keep the engine's error arguments, a copied list of
 * log entries or the caught exception. The three richer overloads chain to the message-only one,
 * and the error arguments and the exception are rejected when null. Closing sends a CloseRequest
 * through the messenger and leaves the closing itself to whoever receives it.
 */
using evmeMex.Core;
using evmeMex.UI.Controls;
using static evmeMex.UI.Messages;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.VisualStudio.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WixToolset.BootstrapperApplicationApi;

namespace evmeMex.Pages
{
    internal partial class ErrorPage : Page
    {
        /// <summary>
        /// Plain auto-properties with no change notification; the constructors are what fill them
        /// in.
        /// </summary>
        public string ErrorMessage { get; set; }
        public ErrorEventArgs ErrorEventArgs { get; private set; }
        public ObservableCollection<LogEntry> Logs { get; set; }
        public Exception Exception { get; set; }        

        public ErrorPage(
            IBootstrapperControl baControl,
            IMessenger messenger,
            JoinableTaskFactory joinableTaskFactory,
            string message)
            : base(baControl, messenger, joinableTaskFactory)
        {
            this.ErrorMessage = message;
        }

        public ErrorPage(
            IBootstrapperControl baControl,
            IMessenger messenger,
            JoinableTaskFactory joinableTaskFactory,
            string message,
            ErrorEventArgs errorEventArgs)
            : this(baControl, messenger, joinableTaskFactory, message)
        {
            // Only this overload null-checks its extra argument; the message may still be null.
            this.ErrorEventArgs = errorEventArgs ?? throw new ArgumentNullException(nameof(errorEventArgs));
        }

        public ErrorPage(
            IBootstrapperControl baControl,
            IMessenger messenger,
            JoinableTaskFactory joinableTaskFactory,
            string message,
            IEnumerable<LogEntry> logs)
            : this(baControl, messenger, joinableTaskFactory, message)
        {
            // Copies the entries into a collection the view can bind to; a null sequence throws
            // from the collection constructor.
            this.Logs = new ObservableCollection<LogEntry>(logs);
        }

        public ErrorPage(
            IBootstrapperControl baControl,
            IMessenger messenger,
            JoinableTaskFactory joinableTaskFactory,
            Exception caughtException,
            string message)
            : this(baControl, messenger, joinableTaskFactory, message)
        {
            // The exception comes before the message in this overload's parameter list, and a null
            // exception is rejected.
            this.Exception = caughtException ?? throw new ArgumentNullException(nameof(caughtException));
        }

        [RelayCommand]
        private void Close()
        {
            // The page does not close anything directly; any recipient registered for CloseRequest
            // does it.
            this.Messenger.Send<CloseRequest>(new CloseRequest());
        }
    }
}
