namespace blueControlAPI.Helper;

/// <summary>
/// A disposable that invokes a given action on dispose.
/// </summary>
public sealed class ActionAsDisposable : IDisposable
{
    private Action _action;
    private int _disposed = 0;

    /// <summary>
    /// Creates a disposable that invokes <paramref name="action"/> once on dispose.
    /// </summary>
    public ActionAsDisposable(Action action)
    {
        this._action = action;
    }

    /// <inheritdoc />
    public void Dispose()
    {
        // Swapping 0 to -1 atomically lets only the first of concurrent or repeated Dispose calls
        // run the action.
        if (Interlocked.CompareExchange(ref this._disposed, -1, 0) == 0)
        {
            // If the action throws, the flag is already set, so later Dispose calls will not retry
            // it.
            this._action.Invoke();
        }
    }
}
