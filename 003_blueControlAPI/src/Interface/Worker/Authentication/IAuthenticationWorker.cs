/*
 * Declares the authentication steps the API hands to a worker. These cover password login, token
 * refresh, logout, forgotten-password handling, user checks, reading a card for a hotline code and
 * one-time-password validation. Login, refresh and OTP validation each take the current
 * HttpContext.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.AspNetCore.Http;

namespace blueControlAPI.Interface.Worker.Authentication;

public interface IAuthenticationWorker
{
    Task<AuthenticationResult> AuthenticateAsync(LoginDTO authUser, HttpContext httpContext);

    Task<LoginDTO?> RefreshTokenAsync(HttpContext httpContext, string tokenFromRequest);

    Task LogoutAsync(SystemEreignis ereignis, string tokenFromRequest, IBlueControlPrincipal principal, bool logoutAll);

    Task ForgottenPasswordAsync(string userdata, long datenbankId);

    /// <summary>
    /// Two overloads check a user, one from a raw string and one from an existing Benutzer; both
    /// results are nullable.
    /// </summary>
    Task<Benutzer?> CheckBenutzerAsync(string userdata);

    Task<Benutzer?> CheckBenutzerAsync(Benutzer benutzer);

    Task<Benutzer?> CheckBenutzerLoginIsPossibleAsync(long benutzerId);

    /// <summary>
    /// The two card-reading variants differ in context: a user session id after login, or a web
    /// serial connection token before it.
    /// </summary>
    Task<string?> ReadCardAndGenerateHotlineCodeAsync(Benutzer benutzer, string userSessionId, SchliessmediumDTO.Bauformen expectedBauform);
    
    Task<string?> ReadCardAndGenerateHotlineCodePreLoginAsync(Benutzer benutzer, string webSerialConnectionToken, SchliessmediumDTO.Bauformen expectedBauform);

    Task<LoginDTO?> ValidateOneTimePasswordAsync(Benutzer benutzer, string oneTimePassword, HttpContext httpContext);
}
