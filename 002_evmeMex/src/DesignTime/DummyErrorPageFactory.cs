/*
 * Builds error pages for design-time previews. Every method passes null for the three leading
 * constructor arguments and supplies either a fixed message or the caller's message, adding the
 * event args, log entries or exception when the overload takes them.
 */
using evmeMex.Core;
using evmeMex.Pages;
using WixToolset.BootstrapperApplicationApi;

namespace evmeMex.DesignTime;

class DummyErrorPageFactory : IErrorPageFactory
{
    public ErrorPage CreateDetectErrorVM()
    {
        return new ErrorPage(null, null, null, "Detection Error");
    }

    public ErrorPage CreateErrorViewModel(string message)
    {
        return new ErrorPage(null, null, null, message);
    }

    public ErrorPage CreateErrorViewModel(WixToolset.BootstrapperApplicationApi.ErrorEventArgs e)
    {
        return new ErrorPage(null, null, null, "dummy message", e);
    }

    public ErrorPage CreateErrorViewModel(string message, IEnumerable<LogEntry> logs)
    {
        return new ErrorPage(null, null, null, message, logs);
    }

    public ErrorPage CreateErrorViewModel(Exception e)
    {
        // This ErrorPage overload takes the exception before the text. Here the message is fixed
        // and does not come from the exception.
        return new ErrorPage(null, null, null, e, "unhandled exception");
    }

    public ErrorPage FromReason(CannotContinueReason reason)
    {
        return new ErrorPage(null,null,null, "Error Reason: " + reason.ToString());
    }
}
