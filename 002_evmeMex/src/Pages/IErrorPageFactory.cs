/*
 * Builds an ErrorPage for each way a failure can reach the UI: a failed detect phase, a plain
 * message, a WiX engine error event, a message with its log entries, a caught exception, or a
 * CannotContinueReason. Argument validation is waived here through a suppressed analyzer rule.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using WixToolset.BootstrapperApplicationApi;
using evmeMex.Core;

namespace evmeMex.Pages;

[SuppressMessage("Design", "CA1062:Validate arguments of public methods", Justification = "Is handled by pages injector")]
internal interface IErrorPageFactory
{
	ErrorPage CreateDetectErrorVM();
	ErrorPage CreateErrorViewModel(string message);
	ErrorPage CreateErrorViewModel(ErrorEventArgs errorEventArgs);
	ErrorPage CreateErrorViewModel(string message, IEnumerable<LogEntry> logs);
	ErrorPage CreateErrorViewModel(Exception caughtException);
	ErrorPage FromReason(CannotContinueReason reason);
}
