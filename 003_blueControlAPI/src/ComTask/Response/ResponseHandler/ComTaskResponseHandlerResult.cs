namespace blueControlAPI.ComTask.Response.ResponseHandler;

/// <summary>
/// What a response handler tells the task to do after it handled a response.
/// </summary>
public record ComTaskResponseHandlerResult(ComTaskResponseAction ResponseAction = ComTaskResponseAction.Default)
{
    public static readonly ComTaskResponseHandlerResult Default =
        new(ComTaskResponseAction.Default);

    public static readonly ComTaskResponseHandlerResult ContinueReading =
        new(ComTaskResponseAction.ContinueReading);

    public static readonly ComTaskResponseHandlerResult StopComTask =
        new(ComTaskResponseAction.StopComTask);
}
