/*
 * Carries a remote logging status: whether it is active, an optional end time and a token.
 */
using System;

namespace blueControlAPI.Datamodell.DTO;

public class RemoteLoggingStatusDTO
{
    public RemoteLoggingStatusDTO(bool active, DateTime? activeUntil, string token)
    {
        Active = active;
        ActiveUntil = activeUntil;
        Token = token;
    }

    public bool Active { get; }
    public DateTime? ActiveUntil { get; }
    /// <summary>
    /// Unlike Active and ActiveUntil, Token also has an init accessor, so an object initializer can
    /// replace the value passed to the constructor.
    /// </summary>
    public string Token { get; init; }
}
