/*
 * Carries the fields of a login request: credentials, target database id, token, session id,
 * temporary-password flag, the current LoginStep, a four-eyes user id and the web serial
 * connection state.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

public class LoginDTO
{
    public string? BenutzerName { get; set; }
    public string? Passwort { get; set; }
    public long? DatenbankId { get; set; }
    public string? Token { get; set; }
    public bool? TempPwdLogin { get; set; }
    public string? SessionId { get; set; }
    public GlobalEnums.LoginSteps LoginStep { get; set; }
    public long Benutzer46AugenId { get; set; }
    public bool IsWebSerialDeviceConnected { get; set; }
    public string? WebSerialConnectionToken { get; set; }
}
