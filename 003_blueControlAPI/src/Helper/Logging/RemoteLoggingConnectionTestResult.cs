namespace blueControlAPI.Helper.Logging;

/// <summary>
///     Represents the outcome of a remote logging connection test.
/// </summary>
public enum RemoteLoggingConnectionTestResult
{
    /// <summary>
    ///     No remote logging configuration is available.
    /// </summary>
    NotConfigured,

    /// <summary>
    ///     The stored configuration is incomplete or invalid.
    /// </summary>
    ConfigurationInvalid,

    /// <summary>
    ///     The remote endpoint could not be reached.
    /// </summary>
    ConnectionFailed,

    /// <summary>
    ///     Authentication against the logging endpoint failed.
    /// </summary>
    Unauthorized,

    /// <summary>
    ///     The connection test was successful.
    /// </summary>
    Success
}
