using blueControlAPI.ComTask.Connection;
using blueControlAPI.ComTask.Logging;
using blueControlAPI.ComTask.Request;
using blueControlAPI.ComTask.Request.Channel;
using blueControlAPI.Resources;
using blueControlAPI.WhComm;

namespace blueControlAPI.ComTask;

/// <summary>
/// <para>Defines the types of communication tasks that can be executed.</para>
/// </summary>
public enum ComTaskCase
{
    /// <summary>
    /// <para>Represents the "Tap" communication task case used for reading counters.</para>
    /// </summary>
    Tap,
    
    /// <summary>
    /// <para>Represents the "Zkz" communication task case used for writing counters.</para>
    /// </summary>
    Zkz,
}

/// <summary>
/// <para>Represents a communication task for managing antenna operations.</para>
/// </summary>
public interface IComTask: ITransientRequestQueueAccessor, IPausableTask
{
    /// <summary>
    /// <para>Gets the unique identifier for the ComBox controller.</para>
    /// </summary>
    public long AnlageId { get; }
    
    /// <summary>
    /// <para>Gets the communication connection to the ComBox.</para>
    /// </summary>
    public IComTaskConnection Connection { get; }
    
    /// <summary>
    /// <para>Gets a value indicating whether the communication task is completed.</para>
    /// </summary>
    public bool IsCompleted { get; }
    
    /// <summary>
    /// <para>Gets the logger for the communication task.</para>
    /// </summary>
    public ComTaskLogger Logger { get; }
    
    /// <summary>
    /// <para>Asynchronously sends a transparent request using the specified synchronization request and cancellation token.</para>
    /// </summary>
    /// <param name="syncRequest">The synchronization request to be sent.</param>
    /// <param name="cancellationToken">An optional cancellation token to cancel the operation.</param>
    /// <returns>A task representing the asynchronous operation, producing an <see cref="ICommSyncResponse"/>.</returns>
    public Task<ICommSyncResponse> SendTransparentRequestAsync(ComTaskSyncRequest syncRequest, CancellationToken cancellationToken = default);
}
