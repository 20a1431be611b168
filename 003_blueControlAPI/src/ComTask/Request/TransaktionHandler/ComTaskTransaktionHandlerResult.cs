/*
 * Carries a handler's sync requests and whether the transaction finishes at once.
 */
namespace blueControlAPI.ComTask.Request.TransaktionHandler;

public record ComTaskTransaktionHandlerResult()
{
    public bool MarkTransactionAsFinishedImmediately = false;

    public IReadOnlyCollection<ComTaskSyncRequest> SyncRequests = [];
}
