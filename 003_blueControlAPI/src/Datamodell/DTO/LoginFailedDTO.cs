/*
 * Reports a failed login for a user name, with LockedForMinutes defaulting to zero.
 */
namespace blueControlAPI.Datamodell.DTO;

public record LoginFailedDTO(string BenutzerName, ushort LockedForMinutes = 0);
