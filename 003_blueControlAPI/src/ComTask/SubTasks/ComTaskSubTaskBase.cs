using blueControlAPI.ComTask.Logging;

namespace blueControlAPI.ComTask.SubTasks;

/// <summary>
/// Base of the workers a ComTask runs side by side for one session; the ComTask disposes each
/// when its session ends.
/// </summary>
public abstract class ComTaskSubTaskBase(string name, ComTaskLogger logger) : IDisposable
{
    private bool _disposed;

    public void Dispose()
    {
        if (_disposed)
            return;

        _disposed = true;
        logger.Debug($"{name} disposed");
    }
}
