/*
 * Builds ErrorPage view models, turning each kind of failure into localized text from the string
 * locator and passing on the bootstrapper control, messenger and task factory held since
 * construction. Engine error events, unhandled exceptions, known reasons that stop setup,
 * detection failures and caller-supplied messages, with or without logs, each have their own
 * method.
 */
using evmeMex.Core;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.VisualStudio.Threading;
using System;
using System.Collections.Generic;
using WixToolset.BootstrapperApplicationApi;

namespace evmeMex.Pages
{
    internal class ErrorPageFactory : IErrorPageFactory
    {
        private readonly IBootstrapperControl _bootstrapperControl;
        private readonly IMessenger _messenger;
        private readonly JoinableTaskFactory _joinableTaskFactory;
        private readonly StringLocator _stringLocator;

        public ErrorPageFactory(
            IBootstrapperControl bootstrapperControl,
            IMessenger messenger,
            JoinableTaskFactory joinableTaskFactory,
            StringLocator stringLocator)
        {
            // All four dependencies are required, so a missing one fails here instead of later,
            // when an error page is needed.
            this._bootstrapperControl = bootstrapperControl ?? throw new ArgumentNullException(nameof(bootstrapperControl));
            this._messenger = messenger ?? throw new ArgumentNullException(nameof(messenger));
            this._joinableTaskFactory = joinableTaskFactory ?? throw new ArgumentNullException(nameof(joinableTaskFactory));
            this._stringLocator = stringLocator ?? throw new ArgumentNullException(nameof(stringLocator));
        }


        public ErrorPage CreateErrorViewModel(ErrorEventArgs errorEventArgs)
        {
            // The failing package's ID fills the template's placeholder, and the full event
            // arguments are kept on the page.
            var errorMessage = _stringLocator.GetFormatted("UnknownErrorDescription", errorEventArgs.PackageId);
            return new ErrorPage(_bootstrapperControl, _messenger, _joinableTaskFactory, errorMessage, errorEventArgs);
        }

        /// <summary>
        /// The caller's message is used as given, without lookup or formatting.
        /// </summary>
        public ErrorPage CreateErrorViewModel(string message)
        {
            return new ErrorPage(_bootstrapperControl, _messenger, _joinableTaskFactory, message);
        }
        public ErrorPage CreateErrorViewModel(string message, IEnumerable<LogEntry> logs)
        {
            return new ErrorPage(_bootstrapperControl, _messenger, _joinableTaskFactory, message, logs);
        }

        public ErrorPage FromReason(CannotContinueReason reason)
        {
            // Each supported reason has its own resource key; any other value throws
            // NotSupportedException, so a new reason needs a case here.
            string errorMessage = reason switch
            {
                CannotContinueReason.AlreadyInstalled => _stringLocator.Get("AlreadyInstalled"),
                CannotContinueReason.NewerVersionInstalled => _stringLocator.Get("NewerVersionAlreadyInstalled"),
                CannotContinueReason.UnsupportedOS => _stringLocator.Get("UnsupportedOsMessage"),
                CannotContinueReason.RebootPending => _stringLocator.Get("RebootPending"),
                CannotContinueReason.ChromiumBrowserNotInstalled => _stringLocator.Get("ChromiumBrowserNotInstalled"),
                _ => throw new NotSupportedException(),
            };

            return new ErrorPage(_bootstrapperControl, _messenger, _joinableTaskFactory, errorMessage);
        }

        public ErrorPage CreateDetectErrorVM()
        {
            // Detection failures get fixed localized text, fetched without format arguments.
            var errorMessage = _stringLocator.Get("UnknownErrorDescriptionWithErrorCode");
            return new ErrorPage(_bootstrapperControl, _messenger, _joinableTaskFactory, errorMessage);
        }
        
        public ErrorPage CreateErrorViewModel(Exception caughtException)
        {
            // Shows generic localized text while the page keeps the exception itself; a null
            // exception throws in the ErrorPage constructor.
            var errorMessage = _stringLocator.Get("ErrorPage.UnhandledException");
            return new ErrorPage(_bootstrapperControl, _messenger, _joinableTaskFactory, caughtException, errorMessage);
        }
    }
}
