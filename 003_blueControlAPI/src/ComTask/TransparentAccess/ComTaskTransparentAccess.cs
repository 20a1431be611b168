/*
 * Wraps an IComTask for transparent access without a component session. StartAsync refuses a task
 * that is already paused, pauses its processing and returns the wrapper. SendRequestAsync logs
 * each request as indented JSON and forwards it through SendTransparentRequestAsync, and
 * DisposeAsync resumes processing. The generic overload narrows the untyped response with a type
 * check. Only StartAsync pauses the task, while DisposeAsync always tries to resume it.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using blueControlAPI.ComTask.Connection;
using blueControlAPI.ComTask.Request;
using blueControlAPI.WhComm;

namespace blueControlAPI.ComTask.TransparentAccess;

/// <inheritdoc cref="IComTaskTransparentAccess" />
public sealed class ComTaskTransparentAccess(IComTask comTask) : IComTaskTransparentAccess
{
    /// <summary>
    /// Shared by all instances and used only to log requests: indented output with null members
    /// left out.
    /// </summary>
    private static readonly JsonSerializerOptions JsonSerializerOptions = new()
    {
        WriteIndented = true,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
    };

    /// <inheritdoc />
    public IComTaskConnection Connection => comTask.Connection;

    /// <summary>
    /// Starts a <see cref="ComTaskTransparentAccess" />. Pauses the processing of the <see cref="IComTask" /> until the session is stopped.
    /// </summary>
    /// <param name="comTask">The <see cref="IComTask" />.</param>
    /// <returns>The started <see cref="ComTaskTransparentAccess" /> session.</returns>
    /// <exception cref="CannotStartComponentSessionOnAlreadyPausedComTask">If the <see cref="IComTask" /> is already paused.</exception>
    public static async Task<ComTaskTransparentAccess> StartAsync(IComTask comTask)
    {
        // Refusing here keeps this wrapper from later resuming processing that some other owner
        // paused.
        if (comTask.IsProcessingPaused)
        {
            throw new CannotStartComponentSessionOnAlreadyPausedComTask();
        }

        comTask.Logger.Info("Starting transparent access...");

        await comTask.PauseProcessingAsync(CancellationToken.None);

        return new ComTaskTransparentAccess(comTask);
    }

    /// <inheritdoc />
    public async Task<ICommSyncResponse> SendRequestAsync(
        ComTaskSyncRequest request,
        CancellationToken cancellationToken = default
    )
    {
        comTask.Logger.Info($"Sending transparent request.\nRequest:\n{JsonSerializer.Serialize(request, JsonSerializerOptions)}");

        return await comTask.SendTransparentRequestAsync(
            request,
            cancellationToken
        );
    }

    /// <inheritdoc />
    public async Task<TSyncResponse> SendRequestAsync<TSyncResponse>(
        ComTaskSyncRequest request,
        CancellationToken cancellationToken = default
    ) where TSyncResponse : ICommSyncResponse
    {
        ICommSyncResponse response = await SendRequestAsync(request, cancellationToken);

        // Any other response type raises InvalidOperationException naming both the actual and the
        // expected type, rather than returning a default.
        if (response is TSyncResponse typedResponse)
        {
            return typedResponse;
        }

        throw new InvalidOperationException($"Unexpected response type '{response.GetType().Name}' received, expected {typeof(TSyncResponse).Name}");
    }

    /// <inheritdoc />
    public async ValueTask DisposeAsync()
    {
        comTask.Logger.Info("Stopping transparent access...");

        // A failed resume is logged and swallowed, so it does not surface from disposal.
        try
        {
            await comTask.ResumeProcessingAsync(CancellationToken.None);
        }
        catch (Exception e)
        {
            comTask.Logger.Error(e, $"Error while stopping transparent access: {e.Message}");
        }
    }
}
