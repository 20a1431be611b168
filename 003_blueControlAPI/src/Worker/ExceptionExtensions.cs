using System.Runtime.ExceptionServices;

namespace blueControlAPI.Worker;

/// <summary>
/// For exceptions that are built but not thrown at once (kept on a record as its processing error,
/// or thrown later with ExceptionDispatchInfo.Throw): they get the stack trace of the place they
/// were built.
/// </summary>
public static class ExceptionExtensions
{
    public static TException SetCurrentStackTrace<TException>(this TException exception) where TException : Exception
        => (TException)ExceptionDispatchInfo.SetCurrentStackTrace(exception);
}
