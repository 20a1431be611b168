/*
 * Enqueues a ComTaskSyncRequest with an optional callback for its ICommSyncResponse, and
 * IComTaskSyncRequestChannel extends this interface.
 */
using blueControlAPI.WhComm;

namespace blueControlAPI.ComTask.Request.Channel;

public interface ITransientRequestQueueAccessor
{
	ValueTask EnqueueTransientAsync(ComTaskSyncRequest request, Func<ICommSyncResponse, Task>? responseCallback = null, CancellationToken cancellationToken = default);
}
