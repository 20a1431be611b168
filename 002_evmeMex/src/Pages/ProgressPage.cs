/*
 * Drives the install/uninstall progress screen while the bootstrapper engine caches and executes
 * packages. OnInitializeAsync subscribes to the engine events, and OnLoadedAsync arms the
 * cancellation token and starts Apply. The handlers then turn cache and execute callbacks into
 * OverallProgress, status text and log entries. On progress callbacks they report a pending user
 * cancellation back to the engine through the event args. ApplyComplete picks the next page:
 * restart-required, finish, or an error page that receives the collected log. Dispose detaches
 * every handler added in OnInitializeAsync.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows;
using evmeMex.Core;
using evmeMex.UI;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.VisualStudio.Threading;
using WixToolset.BootstrapperApplicationApi;

namespace evmeMex.Pages
{
    internal sealed partial class ProgressPage : Page, IDisposable
    {
        /// <summary>
        /// Resolves the localized resource keys used for status and log text.
        /// </summary>
        private readonly StringLocator stringLocator;

        /// <summary>
        /// Builds the error page view model shown when Apply finishes with a failure status.
        /// </summary>
        private readonly IErrorPageFactory errorPageFactory;

        /// <summary>
        /// Supplies the window handle that Engine.Apply receives.
        /// </summary>
        private readonly WindowHandleHolder windowHandleHolder;

        /// <summary>
        /// Running log shown on the page and handed to the error page on failure. It is only
        /// appended to on the main thread.
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<LogEntry> logs;

        [ObservableProperty]
        private string statusMessage;

        /// <summary>
        /// True during the caching phase. It is cleared when execution begins.
        /// </summary>
        [ObservableProperty]
        private bool isPreparing;

        /// <summary>
        /// Percentage reported by whichever phase is currently running. The execute phase resets it
        /// to 0 when it begins.
        /// </summary>
        [ObservableProperty]
        private double overallProgress;

        public ProgressPage(
            IBootstrapperControl baControl,
            IMessenger messenger,
            JoinableTaskFactory joinableTaskFactory,
            StringLocator stringLocator,
            IErrorPageFactory errorPageFactory,
            WindowHandleHolder windowHandleHolder)
            : base(baControl, messenger, joinableTaskFactory)
        {
            this.stringLocator = stringLocator;
            this.errorPageFactory = errorPageFactory;
            this.windowHandleHolder = windowHandleHolder;

            // Created here but only read by the page once it loads, when its token is copied into
            // ExecutionCancellationToken.
            ExecutionCancellationTokenSource = new CancellationTokenSource();
            this.logs = [];
            this.isPreparing = true;
        }

        private CancellationTokenSource? ExecutionCancellationTokenSource { get; init; }

        /// <summary>
        /// Null until OnLoadedAsync. Before that, progress callbacks never set Cancel.
        /// </summary>
        private CancellationToken? ExecutionCancellationToken { get; set; }

        public Intent Intent => BAControl.Intent;

        public bool IsExpertMode => BAControl.IsExpertMode;

        [RelayCommand]
        private async Task CancelAsync()
        {
            // Only marks the token as cancelled. The engine learns of it on its next progress
            // callback, when a handler sets e.Cancel.
            await this.ExecutionCancellationTokenSource!.CancelAsync();
        }

        protected override Task OnInitializeAsync()
        {
            // subscribe to events
            BAControl.PropertyChanged += OnBAPropertyChanged;
            BAControl.CacheAcquireProgress += this.OnCacheAcquireProgress;
            BAControl.CacheVerifyProgress += this.OnCacheVerifyProgress;
            BAControl.CacheComplete += this.OnCacheComplete;
            BAControl.Progress += this.OnProgress;
            BAControl.ExecuteBegin += this.OnExecuteBegin;
            BAControl.ExecutePackageBegin += this.OnExecutePackageBegin;
            BAControl.ExecutePackageComplete += this.OnExecutePackageComplete;
            BAControl.ExecuteProgress += this.OnExecuteProgress;
            BAControl.ExecuteMsiMessage += this.OnExecuteMsiMessage;
            BAControl.ApplyComplete += this.OnApplyComplete;

            return Task.CompletedTask;
        }

        protected override Task OnLoadedAsync()
        {
            // The token is taken before Apply starts, so the very first progress callback can
            // already see a cancellation.
            this.ExecutionCancellationToken = this.ExecutionCancellationTokenSource!.Token;

            // disable stopping the app while executing. This can be considered bad practice
            // and is only done in a few bootstrappers but is really necessary to prevent errors.
            // It is possible to cancel the BA execution cooperatively (which is already done in this BA).
            // Closing the BA while executing is dangerous because the state of the machine
            // is not consistent and forcing the process to close would only make it worse.
            // So this really disables Alt+F4 and all other ways of closing the BA.
            // This is important if the engine cannot be cancelled (e.g. while updating the bundle)
            // but the CancellationToken is still used to communicate this.
            CanCloseApplication = false;

            // Starts the engine's apply phase. From here the results arrive only through the
            // handlers subscribed in OnInitializeAsync.
            BAControl.Engine.Apply(this.windowHandleHolder.WindowHandle);
            SetStatusMessage(this.stringLocator.Get("ProgressPage.StatusMessage.ExtractingBundle"));
            return Task.CompletedTask;
        }

        private void SetStatusMessage(string message)
        {
            // Each status text is also kept in the log as an Important entry.
            AddLog(message, LogEntryType.Important);

            // JoinableTaskFactory.Run blocks the caller until the switch to the main thread and
            // the assignment complete. The event handler therefore returns only after the bound
            // property is updated.
            JoinableTaskFactory.Run(async () =>
            {
                await JoinableTaskFactory.SwitchToMainThreadAsync();
                StatusMessage = message;
            });
        }

        private void AddLog(string message, LogEntryType type)
        {
            JoinableTaskFactory.Run(async () =>
            {
                await JoinableTaskFactory.SwitchToMainThreadAsync();
                Logs.Add(new LogEntry(message, type));
            });
        }

        /// <summary>
        /// The engine reads e.Cancel after the handler returns. Setting it is how a cancelled token
        /// stops caching or execution cooperatively.
        /// </summary>
        private void CommunicateCancellationToEngineIfRequested(CancellableHResultEventArgs e)
        {
            if (this.ExecutionCancellationToken.HasValue)
            {
                if (this.ExecutionCancellationToken.Value.IsCancellationRequested)
                {
                    e.Cancel = true;
                }
            }
        }

        private void OnBAPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Forwards the control's expert-mode change as this page's own IsExpertMode
            // notification, because that property only wraps BAControl.
            if (e.PropertyName == nameof(BAControl.IsExpertMode))
            {
                this.OnPropertyChanged(nameof(IsExpertMode));
            }
        }

        private void OnCacheVerifyProgress(object sender, CacheVerifyProgressEventArgs e)
        {
            this.OverallProgress = e.OverallPercentage;
            this.CommunicateCancellationToEngineIfRequested(e);
        }

        private void OnCacheAcquireProgress(object sender, CacheAcquireProgressEventArgs e)
        {
            this.OverallProgress = e.OverallPercentage;
            this.CommunicateCancellationToEngineIfRequested(e);
        }

        private void OnCacheComplete(object sender, CacheCompleteEventArgs e)
        {
            // Caching is done, but OverallProgress is left as is until ExecuteBegin resets it.
            SetStatusMessage(this.stringLocator.Get("ProgressPage.StatusMessage.CacheComplete"));
        }

        private void OnExecuteBegin(object sender, ExecuteBeginEventArgs e)
        {
            // Leaves the preparing state and restarts the bar at 0, because the cache phase had
            // filled the same OverallProgress property.
            this.IsPreparing = false;
            this.OverallProgress = 0;
            SetStatusMessage(this.stringLocator.Get("ProgressPage.StatusMessage.OnExecuteBegin"));
        }

        private void OnExecuteMsiMessage(object sender, ExecuteMsiMessageEventArgs e)
        {
            // Ignore action data and common data packets
            if (e.MessageType == InstallMessage.ActionData || e.MessageType == InstallMessage.CommonData)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(e.Message))
            {
                return;
            }

            // It is possible to have message substitution
            string logMessage = e.Data != null && e.Data.Count > 0
                ? string.Format(e.Message, e.Data.Cast<object>().ToArray())
                : e.Message;

            // Error and FatalExit messages are marked Important; every other message type is
            // logged as Default.
            AddLog(
                logMessage,
                e.MessageType is InstallMessage.Error or InstallMessage.FatalExit
                    ? LogEntryType.Important
                    : LogEntryType.Default);
        }

        private void OnExecuteProgress(object sender, ExecuteProgressEventArgs e)
        {
            // A nonzero HResult is only written to the engine log. Progress and the cancellation
            // check still go ahead.
            if (e.HResult != 0)
            {
                BAControl.Engine.Log(LogLevel.Standard, $"ExecuteProgress, Result: {e.HResult}, package: {e.PackageId}, percentage {e.OverallPercentage}");
            }

            this.OverallProgress = e.OverallPercentage;
            this.CommunicateCancellationToEngineIfRequested(e);
        }

        private void OnProgress(object sender, ProgressEventArgs e)
        {
            // Overall progress events carry no percentage used here. They serve only as one more
            // point where cancellation reaches the engine.
            this.CommunicateCancellationToEngineIfRequested(e);
        }

        private void OnExecutePackageBegin(object sender, ExecutePackageBeginEventArgs e)
        {
            // Picks the status text by package action. Mend uses the Repair text, and any action
            // not listed, such as None, uses the Default text.
            string actionStringResourceKey = e.Action switch
            {
                ActionState.Install => "ProgressPage.OnExecutePackageBeginStatusMessage.Install",
                ActionState.Uninstall => "ProgressPage.OnExecutePackageBeginStatusMessage.Uninstall",
                ActionState.Mend => "ProgressPage.OnExecutePackageBeginStatusMessage.Repair",
                ActionState.Modify => "ProgressPage.OnExecutePackageBeginStatusMessage.Modify",
                _ => "ProgressPage.OnExecutePackageBeginStatusMessage.Default",
            };

            // Uses the display name when BAControl knows the package, and otherwise the raw
            // package id.
            string statusMessage = this.stringLocator.GetFormatted(
                actionStringResourceKey,
                BAControl.TryGetPackageName(e.PackageId, out string packageName)
                    ? packageName
                    : e.PackageId);

            this.SetStatusMessage(statusMessage);
        }

        private void OnExecutePackageComplete(object sender, ExecutePackageCompleteEventArgs e)
        {
            string packageName = BAControl.TryGetPackageName(e.PackageId, out string name) ? name : e.PackageId;
            // A negative status is a failing HRESULT. The failure is only logged as an Error entry
            // and the status text is left unchanged, while success updates the status text.
            if (e.Status < 0)
            {
                this.AddLog(
                    this.stringLocator.GetFormatted("ProgressPage.StatusMessage.OnExecutePackageComplete.Failure", packageName),
                    LogEntryType.Error);
            }
            else
            {
                this.SetStatusMessage(
                    this.stringLocator.GetFormatted("ProgressPage.StatusMessage.OnExecutePackageComplete.Success", packageName));
            }
        }

        private void OnApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
            BAControl.Engine.Log(LogLevel.Standard, $"Apply Complete, Result: {e.Action.ToString()}, Return code: {e.Status.ToString()}");

            // The success status is shown only for a non-negative result. A failure leaves the
            // last status text in place.
            if (e.Status >= 0)
            {
                this.SetStatusMessage(this.stringLocator.GetFormatted("ProgressPage.StatusMessage.OnApplyComplete.Success"));
            }

            // Attention is requested for every outcome, before navigating away.
            BAControl.RequestAttention();

            // A required or initiated restart takes priority over the status. Even a failed apply
            // goes to the restart page in that case, and the error page is reached only when no
            // restart is pending and the status is negative.
            if (e.Restart is ApplyRestart.RestartRequired or ApplyRestart.RestartInitiated)
            {
                this.NavigateTo<RestartRequiredPage>();
            }
            else if (e.Status >= 0)
            {
                this.NavigateTo<FinishPage>();
            }
            else
            {
                // The error description includes the primary package id and the status code. The
                // log collection is passed along so the error page can show what happened.
                this.NavigateTo(
                    this.errorPageFactory.CreateErrorViewModel(
                        this.stringLocator.GetFormatted("UnknownErrorDescriptionWithErrorCode", BAControl.PrimaryPackageID, e.Status),
                        Logs));
            }
        }

        public void Dispose()
        {
            // Detaches exactly the handlers added in OnInitializeAsync, so the engine keeps no
            // reference to this page after it is disposed.
            BAControl.PropertyChanged -= OnBAPropertyChanged;
            BAControl.CacheAcquireProgress -= this.OnCacheAcquireProgress;
            BAControl.CacheVerifyProgress -= this.OnCacheVerifyProgress;
            BAControl.CacheComplete -= this.OnCacheComplete;
            BAControl.Progress -= this.OnProgress;
            BAControl.ExecuteBegin -= this.OnExecuteBegin;
            BAControl.ExecutePackageBegin -= this.OnExecutePackageBegin;
            BAControl.ExecutePackageComplete -= this.OnExecutePackageComplete;
            BAControl.ExecuteProgress -= this.OnExecuteProgress;
            BAControl.ExecuteMsiMessage -= this.OnExecuteMsiMessage;
            BAControl.ApplyComplete -= this.OnApplyComplete;
        }
    }
}
