/*
 * Plain Exception subclass with the standard parameterless, message, and message-plus-inner
 * constructors, and no members of its own.
 */
namespace blueControlAPI.Helper.Exceptions;

public class DatabaseAccessException : Exception
{
    public DatabaseAccessException()
        : base() { }

    public DatabaseAccessException(string message)
        : base(message) { }

    public DatabaseAccessException(string message, Exception inner)
        : base(message, inner) { }
}
