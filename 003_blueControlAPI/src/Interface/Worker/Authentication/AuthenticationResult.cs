// ReSharper disable once CheckNamespace
namespace blueControlAPI.Interface.Worker.Authentication;

using Datamodell.DTO;

/// <summary>
/// Continue and Success set only Login, and Failed sets only LoginFailed; the private constructor
/// makes these factories the only way to build a result.
/// </summary>
public class AuthenticationResult
{
    private AuthenticationResult()
    { }

    public LoginDTO? Login { get; init; }
    public LoginFailed? LoginFailed { get; init; }

    public static AuthenticationResult Continue(LoginDTO login) => new()
    {
        Login = login
    };

    public static AuthenticationResult Success(LoginDTO login) => new()
    {
        Login = login
    };

    /// <summary>
    /// The lock duration defaults to 0 and is passed unchanged into the LoginFailed record.
    /// </summary>
    public static AuthenticationResult Failed(LoginFailed.FailReason failReason, ushort loginLockedForMinutes = 0) => new()
    {
        LoginFailed = new LoginFailed(failReason, loginLockedForMinutes)
    };
}

/// <summary>
/// With no arguments this means reason None and zero locked minutes.
/// </summary>
public record LoginFailed(LoginFailed.FailReason Reason = LoginFailed.FailReason.None, ushort LoginLockedForMinutes = 0)
{
    public enum FailReason
    {
        None,
        UserNotFound,
        UserIsSystemuser,
        UserIsLocked,
        UserLoginIsLocked,
        PasswordWrong,
        TempPasswordExpired,
    }
}
