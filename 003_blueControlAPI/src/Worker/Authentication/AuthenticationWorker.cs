/*
 * Authenticates a Benutzer against one Anlage and manages the bearer tokens issued afterwards.
 * AuthenticateAsync checks the account state and the login lock, then verifies the regular or
 * temporary password. It may require a Programmierkarte read over a WebSerial connection, and it
 * steps through a 4- or 6-eyes sequence whose progress is kept in TempData between requests.
 * CreateTokenAsync binds each token to a random fingerprint cookie and to the Benutzer's
 * TokenSalt. The static OnTokenValidatedAsync re-checks both on every request, together with the
 * account state and a blacklist. Refresh and logout blacklist the old token, while forgotten
 * passwords and hotline one-time passwords install a temporary password and clear the TokenSalt.
 */
using System.Buffers.Text;
using System.Globalization;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.DependencyInjection;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.Passwort;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Interface.Worker.Authentication;
using blueControlAPI.Resources.Localization;
using blueControlAPI.WebSerial.Authentication;
using blueControlAPI.WebSerial.Connection;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using static blueControlAPI.Helper.GlobalEnums;
using Anlage = blueControlAPI.Anlagenverwaltung.Datamodell.DbModell.Anlage;

namespace blueControlAPI.Worker.Authentication;

public sealed partial class AuthenticationWorker : IAuthenticationWorker
{
    private IApiEnvironment _apiEnvironment;

    /// <summary>
    /// Maximal duration of a login process involving multiple persons (max. 30 minutes)
    /// </summary>
    public const ushort MaximumTotalLoginProcessDurationInMinutes = 30;

    /// <summary>
    /// Prefix that marks the WebSocket sub-protocol entry carrying the access token. The token is
    /// the text after the prefix, so an entry made of the prefix alone is ignored.
    /// </summary>
    public const string WebSocketSecondaryProtocolAccessTokenPrefix = "X-AT-";

    private readonly ITokenBlacklistManager _tokenBlacklistManager;
    private readonly TimeProvider _timeProvider;
    private readonly IAnlagenBenutzerManager _anlagenBenutzerManager;
    private readonly IBenutzergruppenManager _benutzergruppenManager;
    private readonly IBenutzerManager _benutzerManager;
    private readonly ILizenzenManager _lizenzenManager;
    private readonly IProgrammierkartenManager _programmierkartenManager;
    private readonly ISystemeinstellungenManager _systemeinstellungenManager;
    private readonly SystemprotokollWriter _systemprotokoll;
    private readonly ICommSchliessmedienWorker _commSchliessmedienWorker;
    private readonly ILogger<AuthenticationWorker> _logger;
    private readonly IWebSerialAuthenticationTokenHandler _webSerialAuthenticationTokenHandler;
    private readonly IWebSerialConnectionManager _webSerialConnectionManager;

    /// <summary>
    /// TempData keys that carry the multi-person login state between requests: the last step, the
    /// first Benutzer's id, the time that id was stored, and the Benutzergruppe already used in the
    /// 4-eyes step. ClearStoreTempData removes all four together.
    /// </summary>
    private const string LoginStepDataKey = "loginstep";
    private const string LoginUserDataKey = "loginuser";
    private const string LoginTimeDataKey = "logintime";
    private const string Login4AugenBenutzergruppeIdDataKey = "login4augenbenutzergruppeid";
    /// <summary>
    /// Scheme prefix stripped case-insensitively from raw Authorization values before a token is
    /// blacklisted.
    /// </summary>
    private const string TokenPrefix = "Bearer ";
    /// <summary>
    /// Number of random bytes used for both the fingerprint cookie and the token salt. 51 bytes
    /// encode to exactly 68 Base64Url characters, with no padding.
    /// </summary>
    private const int TokenFingerprintLength = 51;

    /// <summary>
    /// Resolves each collaborator once from the given environment; only SystemprotokollWriter is
    /// constructed directly around that same environment.
    /// </summary>
    public AuthenticationWorker(IApiEnvironment apiEnvironment)
    {
        _apiEnvironment = apiEnvironment;
        _tokenBlacklistManager = _apiEnvironment.ResolveService<ITokenBlacklistManager>();
        _timeProvider = _apiEnvironment.ResolveService<TimeProvider>();
        _anlagenBenutzerManager = _apiEnvironment.ResolveService<IAnlagenBenutzerManager>();
        _benutzergruppenManager = _apiEnvironment.ResolveService<IBenutzergruppenManager>();
        _benutzerManager = _apiEnvironment.ResolveService<IBenutzerManager>();
        _lizenzenManager = _apiEnvironment.ResolveService<ILizenzenManager>();
        _programmierkartenManager = _apiEnvironment.ResolveService<IProgrammierkartenManager>();
        _systemeinstellungenManager = _apiEnvironment.ResolveService<ISystemeinstellungenManager>();
        _systemprotokoll = new SystemprotokollWriter(_apiEnvironment);
        _commSchliessmedienWorker = _apiEnvironment.ResolveService<ICommSchliessmedienWorker>();
        _logger = _apiEnvironment.ResolveService<ILogger<AuthenticationWorker>>();
        _webSerialAuthenticationTokenHandler = _apiEnvironment.ResolveService<IWebSerialAuthenticationTokenHandler>();
        _webSerialConnectionManager = _apiEnvironment.ResolveService<IWebSerialConnectionManager>();
    }

    /// <summary>
    /// Outcome of VerifyUserPasswordAsync. It keeps failures of the regular and the temporary
    /// password apart, and it flags legacy hashes whose password is saved again after a correct
    /// login.
    /// </summary>
    private enum VerifyPasswordResult
    {
        Success,
        SuccessRehashNeeded,
        PasswordWrong,
        TempPasswordWrong,
        TempPasswordOkButExpired
    }

    /// <summary>
    /// Authenticate User
    ///
    /// Returns <see cref="AuthenticationResult.Continue">LoginStep != LoginSuccess</see> when there was a successful password validation but login is not
    /// complete yet (e.g. card login or 4eyes login required).
    /// </summary>
    /// <param name="authUser"></param>
    /// <param name="httpContext"></param>
    /// <returns></returns>
    public async Task<AuthenticationResult> AuthenticateAsync(LoginDTO authUser, HttpContext httpContext)
    {
        // A missing DatenbankId falls back to 1. The Anlage id is set before the user lookup, and
        // the same fallback is used again for the token claim further down.
        long datenbankId = authUser.DatenbankId ?? 1;
        _apiEnvironment.SetAnlagenId(datenbankId);

        var benutzer = await _benutzerManager.GetBenutzerByUsernameAsync(authUser.BenutzerName);

        if (benutzer == null)
        {
            // An unknown name fails with zero lock minutes. Unlike the other early exits, it
            // writes no protocol entry.
            return AuthenticationResult.Failed(LoginFailed.FailReason.UserNotFound, 0);
        }

        // The user is set on the environment before the protocol writes below, because they take
        // their principal from it.
        _apiEnvironment.SetUser(benutzer);

        if (benutzer.Systembenutzer)
        {
            await _systemprotokoll.WriteProtokollAsync(SystemEreignisGruppe.Benutzer, SystemEreignis.BenutzerNotActiv, benutzer.BenutzerName, _apiEnvironment.GetUserPrincipal());
            return AuthenticationResult.Failed(LoginFailed.FailReason.UserIsSystemuser, 0);
        }

        if (benutzer.Gesperrt)
        {
            await _systemprotokoll.WriteProtokollAsync(SystemEreignisGruppe.Benutzer, SystemEreignis.BenutzerLocked, benutzer.BenutzerName, _apiEnvironment.GetUserPrincipal());
            return AuthenticationResult.Failed(LoginFailed.FailReason.UserIsLocked, 0);
        }

        // One timestamp serves the lock check and all failure bookkeeping of this attempt.
        DateTimeOffset now = _timeProvider.GetUtcNow();

        // Returns a LoginLock only while a lock is still running. An expired lock is reset inside
        // that call, and the attempt then proceeds normally.
        LoginLock? userLoginLocked = await CheckIsUserLoginLockedAsync(benutzer, now);

        if (userLoginLocked != null)
        {
            // During a lock only the regular password hash is checked, and the result never lets
            // the login through. It only decides which minutes are reported back.
            var result = ValidatePassword(
                benutzer,
                authUser.Passwort,
                benutzer.Salt,
                benutzer.Passwort);

            // When password is correct extend the lockout time but do not tell the client
            if (result == PasswordVerificationResult.Success || result == PasswordVerificationResult.SuccessRehashNeeded)
            {
                // Correct password: no failure is recorded, and the client gets the minutes still
                // left on the current lock.
                var minutes = userLoginLocked.CalculateLockedForMinutesRemaining(now);

                return AuthenticationResult.Failed(LoginFailed.FailReason.UserLoginIsLocked, minutes);
            }

            // A wrong password during a lock counts as one more failure, and the reported minutes
            // come from the new failure count.
            userLoginLocked = await HandleFailedLoginAttemptAsync(benutzer, now);

            return AuthenticationResult.Failed(LoginFailed.FailReason.UserLoginIsLocked,
                userLoginLocked.CalculateLockedForMinutes());
        }

        // From here on the attempt is not locked. If a temporary password is set, it is checked
        // instead of the regular one.
        VerifyPasswordResult verifyPasswordResult = await VerifyUserPasswordAsync(authUser, benutzer, now);

        switch (verifyPasswordResult)
        {
            // An expired temporary password is refused without recording a failure, because the
            // password itself matched.
            case VerifyPasswordResult.TempPasswordOkButExpired:
                return AuthenticationResult.Failed(LoginFailed.FailReason.TempPasswordExpired, 0);
            case VerifyPasswordResult.SuccessRehashNeeded:
                // The plain input is put on the entity and saved through UpdateAsync as the answer
                // to the legacy-hash result. After that the failure counter is reset, as on a
                // normal success.
                benutzer.Passwort = authUser.Passwort;
                await _benutzerManager.UpdateAsync(benutzer.Id, benutzer, false, _apiEnvironment.GetSystemUserPrincipal());
                await HandleSuccessfulLoginAttemptAsync(benutzer.Id);
                break;
            case VerifyPasswordResult.PasswordWrong:
            case VerifyPasswordResult.TempPasswordWrong:
            default:
                // Wrong temporary passwords, wrong regular passwords and any other value are all
                // counted the same way.
                userLoginLocked = await HandleFailedLoginAttemptAsync(benutzer, now);

                // Only the exact fourth consecutive failure reports the lock start and sends the
                // mail. Later failures return PasswordWrong with the minutes from
                // CalculateLockedForMinutes, and no further mail is sent.
                bool userLoginLockStarted = userLoginLocked.FailedConsecutiveAttempts == 4;

                if (userLoginLockStarted)
                    await SendUserLoginLockedMailAsync(benutzer);

                // Example: failures one to three return PasswordWrong and the fourth returns
                // UserLoginIsLocked. A further attempt made while that lock runs goes through the
                // locked branch above instead.
                return AuthenticationResult.Failed(userLoginLockStarted
                        ? LoginFailed.FailReason.UserLoginIsLocked
                        : LoginFailed.FailReason.PasswordWrong,
                    userLoginLocked.CalculateLockedForMinutes());
            case VerifyPasswordResult.Success:
                // Success resets the failure counter before the card and multi-person steps run,
                // so a later card failure does not undo that reset.
                await HandleSuccessfulLoginAttemptAsync(benutzer.Id);
                break;
        }

        // DecryptTpmKey runs with the verified password before any card or multi-person step.
        var anlage = _apiEnvironment.GetAnlage();
        _anlagenBenutzerManager.DecryptTpmKey(benutzer, authUser.Passwort, anlage);

        // Truncated to whole seconds, so 10:15:42.738 becomes 10:15:42. The same value goes to the
        // card authentication and to the stored login date.
        DateTime anmeldeDatum = _timeProvider.GetUtcNow().UtcDateTime.Truncate(TimeSpan.FromSeconds(1));
        // Benutzergruppe must be loaded here, because both the card check and the step calculation
        // read it.
        await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(benutzer, b => b.Benutzergruppe);
        bool anmeldungMitKarteRequired = await IsAnmeldungMitKarteRequiredAsync(authUser, benutzer, benutzer.Benutzergruppe);

        if (anmeldungMitKarteRequired)
        {
            string? webSerialConnectionToken = null;
            // First card round: there is no connection token yet, but the client reports a
            // WebSerial device. A transient connection is opened, and the method returns early
            // without advancing the step. The next call runs the whole password check again.
            if (string.IsNullOrEmpty(authUser.WebSerialConnectionToken)
                && authUser?.IsWebSerialDeviceConnected == true
                && authUser.LoginStep is LoginSteps.NormaleAnmeldung or LoginSteps.Mit4Augen or LoginSteps.Mit6Augen)
            {
                // The connection may live for up to MaximumTotalLoginProcessDurationInMinutes, the
                // same window as the 4/6-eyes timeout.
                webSerialConnectionToken = _webSerialConnectionManager.AddTransientConnectionForAuthentication(
                    anlage.Id,
                    benutzer.Id,
                    TimeSpan.FromMinutes(MaximumTotalLoginProcessDurationInMinutes));

                // The token is built from the Anlage id, the Benutzer id and the connection id,
                // and it travels back to the client inside the Continue result.
                authUser.WebSerialConnectionToken = _webSerialAuthenticationTokenHandler.CreateToken(
                    anlage.Id,
                    benutzer.Id,
                    webSerialConnectionToken);

                // Clear password - authentication will only continue after card was read. In case of a 4 eye login the whole
                // login process will be repeated again after login steps are completed.
                authUser.Passwort = null;

                // Returns the caller's own DTO rather than a mapped one, so LoginStep comes back
                // unchanged for the retry.
                return AuthenticationResult.Continue(authUser);
            }

            // Later round: the returned token must parse and name a live connection of this
            // Anlage. Without both a token and a device, the card authentication below runs with a
            // null connection id.
            if (!string.IsNullOrEmpty(authUser.WebSerialConnectionToken)
                && authUser.LoginStep is LoginSteps.NormaleAnmeldung or LoginSteps.Mit4Augen or LoginSteps.Mit6Augen)
            {
                (long claimedAnlageId, _, string parsedWebSerialConnectionId) =
                    _webSerialAuthenticationTokenHandler.ValidateAndParseToken(authUser.WebSerialConnectionToken);

                webSerialConnectionToken = parsedWebSerialConnectionId;

                // Validate that the connection and the token belong to the current Anlage.
                if (!_webSerialConnectionManager.TryGetConnection(parsedWebSerialConnectionId,
                        out WebSerialConnection? webSerialConnection)
                    || webSerialConnection!.AnlageId != anlage.Id
                    || claimedAnlageId != anlage.Id)
                {
                    throw new WebSerialConnectionNotFound(webSerialConnectionToken, null);
                }
            }

            // The card check runs before the step logic, so a failed read throws and leaves the
            // step stored in TempData as it was.
            await AuthenticateUserWithCardAsync(benutzer, webSerialConnectionToken, anmeldeDatum);

            // Here the webSerialConnection must still be kept open
        }

        // === SUCCESS === //
        var loginDto = _apiEnvironment.Mapper.Map<LoginDTO>(benutzer);
        // The mapped token is cleared and is set again only when the login is complete.
        loginDto.Token = null;
        // Computes the next step and validates it against the multi-person store. Any out-of-order
        // step throws.
        var loginStep = BenutzeranmeldungStep(authUser, benutzer, benutzer.Benutzergruppe);
        if (loginStep == LoginSteps.LoginSuccess)
        {
            // Only a completed login stores the login date, writes the login protocol entry and
            // stores the password-encrypted DbKey.
            await _benutzerManager.StoreAnmeldungSuccessAsync(benutzer, anmeldeDatum);

            await _systemprotokoll.WriteProtokollAsync(SystemEreignisGruppe.Benutzer, SystemEreignis.BenutzerLogin,
                benutzer.BenutzerName, _apiEnvironment.GetUserPrincipal());

            _anlagenBenutzerManager.StorePasswordEncryptedDbKey(benutzer, authUser.Passwort, _apiEnvironment.GetAnlage());

            // Each completed login starts a new session id, which is carried both in the token
            // claim and in the DTO.
            string sessionId = Guid.NewGuid().ToString();
            loginDto.Token = await CreateTokenAsync(benutzer, sessionId, authUser.DatenbankId ?? 1, httpContext);
            loginDto.SessionId = sessionId;
            // Zero tells the client that no multi-person login is pending.
            loginDto.Benutzer46AugenId = 0;

            // The login's WebSerial connection is closed only after the token exists. A missing or
            // invalid connection token skips the close.
            if (_webSerialAuthenticationTokenHandler.TryValidateAndParseToken(authUser.WebSerialConnectionToken, out var tokenResult))
            {
                LogClosingWebSerialAuthConnectionAfterSuccesfulLogin(tokenResult.Value.ConnectionId);
                await _webSerialConnectionManager.TryCloseConnectionAsync(tokenResult.Value.ConnectionId);
            }
        }
        else
        {
            // Intermediate steps log the user name with a localized suffix for the step that was
            // entered. They also hand the first Benutzer's id on to the next request.
            string logText = benutzer.BenutzerName!;
            switch (authUser.LoginStep)
            {
                case LoginSteps.NormaleAnmeldung:
                    // The first person's id becomes the reference that every later step must
                    // present.
                    loginDto.Benutzer46AugenId = benutzer.Id;
                    logText = logText + " " + _apiEnvironment.Loc.ValueForKey(L10n.Login46Augen);
                    break;
                case LoginSteps.Mit4Augen:
                    loginDto.Benutzer46AugenId = authUser.Benutzer46AugenId;
                    logText = logText + " " + _apiEnvironment.Loc.ValueForKey(L10n.Login4Augen);
                    break;
                case LoginSteps.Mit6Augen:
                    loginDto.Benutzer46AugenId = authUser.Benutzer46AugenId;
                    logText = logText + " " + _apiEnvironment.Loc.ValueForKey(L10n.Login6Augen);
                    break;
            }

            await _systemprotokoll.WriteProtokollAsync(SystemEreignisGruppe.Benutzer, SystemEreignis.BenutzerLogin,
                logText, _apiEnvironment.GetUserPrincipal());
        }

        // The password is never echoed back, and LoginStep tells the client which request comes
        // next.
        loginDto.TempPwdLogin = authUser.TempPwdLogin;
        loginDto.DatenbankId = authUser.DatenbankId;
        loginDto.LoginStep = loginStep;
        loginDto.Passwort = null;

        return loginDto.LoginStep == LoginSteps.LoginSuccess
            ? AuthenticationResult.Success(loginDto)
            : AuthenticationResult.Continue(loginDto);
    }

    /// <summary>
    /// OnTokenValidated
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    internal static async Task OnTokenValidatedAsync(TokenValidatedContext context)
    {
        // Any token carrying the WebSerial connection id claim is refused here as a bearer token.
        if (context.Principal?.HasClaim(claim => claim.Type == "urn.cytanex.webserialconnectionid") ?? false)
        {
            context.Fail("Invalid token.");
        }
        else if (context.Principal?.Identity is not ClaimsIdentity { IsAuthenticated: true } identity)
        {
            // Skip
        }
        else
        {
            // The Fgp cookie set by CreateTokenAsync is hashed with SHA-256 and compared in fixed
            // time against the userFingerprint claim. A token sent without its matching cookie
            // fails.
            if (!context.Request.Cookies.TryGetValue("Fgp", out var fingerprint)
                || HashHelper.CreateSHA256HashAsBase64Url(fingerprint) is not { } fingerprintHash
                || !identity.HasClaim(claim => claim.Type == "userFingerprint" &&
                                               StringHelper.FixedTimeEquals(claim.Value, fingerprintHash)))
            {
                context.Fail("Fingerprint invalid");
            }
            else
            {
                // The principal is replaced before the database checks, so the protocol entries
                // below carry the token's user and Anlage ids.
                var principal = new BlueControlPrincipal(identity);
                context.Principal = principal;
                var anlagenManager = context.HttpContext.RequestServices.GetRequiredService<IAnlagenManager>();
                // The Anlage comes from the token's claim, not from the request.
                var anlage = await anlagenManager.GetByIdAsync(principal.AnlageId);
                if (anlage == null)
                {
                    context.Fail("Invalid System");
                }
                else
                {
                    // A DbContext for that Anlage is built for this validation and disposed when
                    // the method ends.
                    await using ApiDbContext dbContext = anlagenManager.BuildApiDbContext(anlage);

                    // Only the four fields that the checks below need are loaded.
                    var queryUser = await dbContext
                        .Benutzer.Where(b => b.Id == principal.UserId)
                        .Select(b => new
                        {
                            b.BenutzerName,
                            b.Systembenutzer,
                            b.Gesperrt,
                            b.TokenSalt,
                        })
                        .SingleOrDefaultAsync();

                    // The checks run in order, and the first one that fails ends validation. If
                    // none fails, the context is left as it is and the token is accepted with the
                    // BlueControlPrincipal.
                    if (queryUser == null)
                    {
                        context.Fail("User not found");
                    }
                    else if (queryUser.Systembenutzer)
                    {
                        await SystemprotokollWriter.WriteProtokollAsync(dbContext,
                            SystemEreignisGruppe.Benutzer,
                            SystemEreignis.BenutzerNotActiv,
                            queryUser.BenutzerName, principal);
                        context.Fail(L10nExtensionMethods.GetLocalizedExceptionMessage(WeblateStringLocalizer.Instance,
                            new Systemuser(),
                            "Systemuser"));
                    }
                    else if (queryUser.Gesperrt)
                    {
                        await SystemprotokollWriter.WriteProtokollAsync(dbContext,
                            SystemEreignisGruppe.Benutzer, SystemEreignis.BenutzerLocked,
                            queryUser.BenutzerName, principal);
                        context.Fail(L10nExtensionMethods.GetLocalizedExceptionMessage(WeblateStringLocalizer.Instance,
                            new UserIsLocked(), "User is locked"));
                    }
                    else if (string.IsNullOrWhiteSpace(queryUser.TokenSalt) ||
                             HashHelper.CreateSHA256HashAsBase64Url(queryUser.TokenSalt) is not { } tokenSaltHash ||
                             !identity.HasClaim(claim => claim.Type == "tokenSalt" &&
                                                         StringHelper.FixedTimeEquals(claim.Value, tokenSaltHash)))
                    {
                        // A blank TokenSalt, or one whose hash differs from the claim, means the
                        // salt was cleared or replaced, for example by SaveTempPasswordAsync.
                        // Every older token is then treated as an automatic logout.
                        await SystemprotokollWriter.WriteProtokollAsync(dbContext,
                            SystemEreignisGruppe.Benutzer, SystemEreignis.BenutzerLogoutAuto,
                            queryUser.BenutzerName, principal);
                        context.Fail(L10nExtensionMethods.GetLocalizedExceptionMessage(WeblateStringLocalizer.Instance,
                            new UserIsAutoLogout(), "TokenSalt invalid"));
                    }
                    else if (await
                             TokenBlacklistManager.ExistsAsync(dbContext.TokenBlacklist,
                                 context.SecurityToken.UnsafeToString()))
                    {
                        // Tokens added by RefreshTokenAsync and LogoutAsync are matched here by
                        // their encoded string.
                        await SystemprotokollWriter.WriteProtokollAsync(dbContext,
                            SystemEreignisGruppe.Benutzer, SystemEreignis.BenutzerTokenOnBlacklist,
                            queryUser.BenutzerName, principal);
                        context.Fail(L10nExtensionMethods.GetLocalizedExceptionMessage(WeblateStringLocalizer.Instance,
                            new TokenOnBlacklist(), "Token on Blacklist"));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Erneuert den Zugangstoken, z.B für eine neue Session eines externen Services
    /// </summary>
    /// <returns></returns>
    public async Task<LoginDTO> RefreshTokenAsync(HttpContext httpContext, string tokenFromRequest)
    {
        // The raw header value is required, because the old token is what gets blacklisted.
        if (string.IsNullOrEmpty(tokenFromRequest))
        {
            throw new ObjectIsNull();
        }

        var benutzer = _apiEnvironment.GetUser() ?? throw new UserNotExist();

        LogTokenRefresh(benutzer.BenutzerName);

        // The new token keeps the current session id and Anlage id, and it also issues a new
        // fingerprint cookie.
        var loginDto = new LoginDTO
        {
            BenutzerName = benutzer.BenutzerName,
            Passwort = null,
            DatenbankId = _apiEnvironment.GetAnlagenId(),
            SessionId = _apiEnvironment.GetUserSessionId(),
            Token = await CreateTokenAsync(benutzer, _apiEnvironment.GetUserSessionId(), _apiEnvironment.GetAnlagenId(), httpContext),
        };

        // The old token is blacklisted only after the new one exists. The prefix is removed so the
        // entry matches the encoded token that OnTokenValidatedAsync compares.
        tokenFromRequest = StringHelper.RemovePrefix(tokenFromRequest, TokenPrefix, StringComparison.OrdinalIgnoreCase);
        await AddTokenToBlacklist(benutzer, tokenFromRequest, _apiEnvironment.GetUserPrincipal());

        return loginDto;
    }

    public async Task LogoutAsync(SystemEreignis ereignis, string tokenFromRequest,
        IBlueControlPrincipal principal, bool logoutAll)
    {
        // User ids of 1 or lower are refused before any lookup.
        if (principal.UserId <= 1)
        {
            throw new ObjectNotFound();
        }

        Benutzer benutzer = await _benutzerManager.GetByIdAsync(principal.UserId) ?? throw new ObjectNotFound();

        // Only the manual and the automatic logout events are accepted.
        if (ereignis != SystemEreignis.BenutzerLogout && ereignis != SystemEreignis.BenutzerLogoutAuto)
        {
            throw new ObjectNotFound();
        }

        if (string.IsNullOrEmpty(tokenFromRequest))
        {
            throw new ObjectIsNull();
        }

        // The protocol entry and the logout state are written before the token is blacklisted;
        // logoutAll is passed through to StoreLogoutSuccessAsync unchanged.
        await _systemprotokoll.WriteProtokollAsync(SystemEreignisGruppe.Benutzer, ereignis, benutzer.BenutzerName, principal);
        await _benutzerManager.StoreLogoutSuccessAsync(benutzer, logoutAll);

        tokenFromRequest = StringHelper.RemovePrefix(tokenFromRequest, TokenPrefix, StringComparison.OrdinalIgnoreCase);
        await AddTokenToBlacklist(benutzer, tokenFromRequest, principal);
    }

    private async Task AddTokenToBlacklist(Benutzer benutzer, string tokenFromRequest, IBlueControlPrincipal principal)
    {
        // The blacklist entry lives until the token's own expiry.
        DateTime validTo;
        try
        {
            var token = new JsonWebToken(tokenFromRequest);
            validTo = token.ValidTo;
        }
        catch
        {
            // A token that cannot be parsed falls through to the fallback below.
            validTo = DateTime.MinValue;
        }

        if (validTo == DateTime.MinValue)
        {
            // Fallback when the expiry is unknown: now plus the user's Abmeldezeit in minutes, so
            // 15 gives now + 15 minutes. CreateTokenAsync clamps Abmeldezeit to 1..60, but this
            // fallback uses the raw value.
            validTo = _timeProvider.GetUtcNow().UtcDateTime.AddTicks(TimeSpan.TicksPerMinute * benutzer.Abmeldezeit);
        }
        await _tokenBlacklistManager.AddAsync(tokenFromRequest, validTo, principal);
    }

    public async Task ForgottenPasswordAsync(string userdata, long datenbankId)
    {
        // An empty string is refused before the Anlage is selected.
        if (userdata.Length == 0)
        {
            throw new UserNotExist();
        }

        _apiEnvironment.SetAnlagenId(datenbankId);
        // Throws UserNotExist or SpecificationIsNotUnique unless the name or mail identifies
        // exactly one Benutzer.
        var benutzer = await GetBenutzerByUsernameOrEmailAsync(userdata);

        _apiEnvironment.SetUser(benutzer);

        if (benutzer.Systembenutzer)
        {
            throw new Systemuser();
        }

        if (benutzer.Gesperrt)
        {
            throw new UserIsLocked();
        }

        // A missing mail address or mail server ends in ManageExceptionAsync. That method throws
        // on every path, so the returns after it are not reached in practice.
        if (!HasEmailAddress(benutzer))
        {
            await ManageExceptionAsync(benutzer, new UserHasNoMailAdress());
            return;
        }

        if (!_systemeinstellungenManager.IsMailServerConfigured())
        {
            await ManageExceptionAsync(benutzer, new SystemsettingsNoMailServerSettings());
            return;
        }

        var sprache = benutzer.SpracheCbNr;
        // Subject, headline and template are localized in the Benutzer's language for the duration
        // of this block.
        using (L10nExtensionMethods.SetAsUiCulture(sprache))
        {
            try
            {
                var systemeinstellungen = await _systemeinstellungenManager.GetSystemeinstellungenAsync();

                // A random 22-character string is mailed, and it is then stored hashed as the
                // temporary password.
                var tempPwd = LicenceHelper.GenerateRandomString(22);

                var subject = _apiEnvironment.Loc.ValueForKey(L10n.PWVergessenMailSubject);
                var mailSenderWorker = _apiEnvironment.ResolveService<IMailSender>();
                // The mail goes out before the password is saved. A failure in either step is
                // logged and turned into a mail error by ManageExceptionAsync.
                await mailSenderWorker.SendMailAsync(
                    MimeKit.InternetAddressList.Parse(benutzer.EmailAdresse ?? ""),
                    "ForgotPasswordMailTemplate",
                    sprache,
                    tempPwd,
                    subject,
                    _apiEnvironment.Loc.ValueForKey(L10n.PWVergessenMailHeadline),
                    null,
                    new()
                    {
                        ["username"] = benutzer.BenutzerName,
                        ["temporary_password"] = tempPwd,
                        ["validity_hours"] = systemeinstellungen.TemporaryPasswordValidity
                    });

                // Stores the hash and sets the expiry from TemporaryPasswordValidity hours. It
                // also clears the TokenSalt, which logs out every existing token.
                await SaveTempPasswordAsync(benutzer, tempPwd, systemeinstellungen.TemporaryPasswordValidity);
            }
            catch (Exception e)
            {
                LogExceptionWhileTryingToSendTemporaryPassword(e, benutzer.Id, benutzer.BenutzerName);
                await ManageExceptionAsync(benutzer, new MailCouldNotBeSendNormalUser());
            }
        }
    }

    public async Task<Benutzer> CheckBenutzerAsync(string userdata)
    {
        // An empty string is refused. Otherwise the user name is tried first and then the mail,
        // and the admin checks of the overload below apply.
        if (userdata.Length == 0)
        {
            throw new UserNotExist();
        }

        var benutzer = await GetBenutzerByUsernameOrEmailAsync(userdata);
        return await CheckBenutzerAsync(benutzer);
    }

    public async Task<Benutzer> CheckBenutzerAsync(Benutzer benutzer)
    {
        if (benutzer.Systembenutzer)
        {
            throw new Systemuser();
        }

        if (benutzer.Gesperrt)
        {
            throw new UserIsLocked();
        }

        // Only members of an admin Benutzergruppe pass. The order of the checks decides which
        // exception a caller sees first.
        var isAdmin = await _benutzerManager.IsAdminAsync(benutzer.BenutzergruppeId);
        if (!isAdmin)
        {
            throw new UserIsNoAdmin();
        }

        return benutzer;
    }

    /// <summary>
    /// Checks if login is possible for the user identified by the given database id.
    /// Returns the user if login is possible,
    /// null otherwise.
    /// </summary>
    /// <param name="benutzerId">Database id (PK) of the user</param>
    /// <returns>The user or null</returns>
    public async Task<Benutzer?> CheckBenutzerLoginIsPossibleAsync(long benutzerId)
    {
        Benutzer? benutzer = await _benutzerManager.GetByIdAsync(benutzerId);

        if (benutzer == null || benutzer.Systembenutzer || benutzer.Gesperrt)
        {
            return null;
        }

        // Reads the wall clock directly instead of the TimeProvider. The lock check may reset
        // expired failure data as a side effect.
        var userLoginLocked = await CheckIsUserLoginLockedAsync(benutzer, DateTimeOffset.UtcNow);

        if (userLoginLocked != null)
        {
            return null;
        }

        return benutzer;
    }

    public async Task<string> ReadCardAndGenerateHotlineCodeAsync(Benutzer benutzer, string userSessionId, SchliessmediumDTO.Bauformen expectedBauform)
    {
        // The card is read through the user's session connection, and the result is then checked
        // against the Anlage in GenerateHotlineCodeAsync.
        var (bauform, _, lanbeNex, anlagennummer) = await _commSchliessmedienWorker.ReadBauformAsync(benutzer, userSessionId, expectedBauform);
        string hotlineCode = await GenerateHotlineCodeAsync(benutzer, bauform, anlagennummer, lanbeNex);
        return hotlineCode;
    }

    // As ReadCardAndGenerateHotlineCodeAsync but uses the WebSerial connection of the login process and closes it afterwards
    public async Task<string> ReadCardAndGenerateHotlineCodePreLoginAsync(
        Benutzer benutzer,
        string webSerialConnectionToken,
        SchliessmediumDTO.Bauformen expectedBauform)
    {
        if (string.IsNullOrEmpty(webSerialConnectionToken))
        {
            throw new ArgumentException("Value cannot be null or empty.", nameof(webSerialConnectionToken));
        }

        (long claimedAnlageId, _, string webSerialConnectionId) =
            _webSerialAuthenticationTokenHandler.ValidateAndParseToken(webSerialConnectionToken);

        // Both the connection and the token's claim must belong to the Anlage currently selected
        // in the environment.
        long currentAnlageId = _apiEnvironment.GetAnlagenId();

        if (!_webSerialConnectionManager.TryGetConnection(webSerialConnectionId,
                out WebSerialConnection? webSerialConnection)
            || webSerialConnection!.AnlageId != currentAnlageId
            || claimedAnlageId != currentAnlageId)
        {
            throw new ProgrammiergeraetErrorPing("WebSerialConnection " + webSerialConnectionId);
        }

        // The connection is closed in the finally block, whether the read and code generation
        // succeed or throw.
        try
        {
            var (bauform, _, lanbeNex, anlagennummer) = await _commSchliessmedienWorker.ReadBauformPreLoginAsync(
                benutzer,
                webSerialConnection.ConnectionId,
                expectedBauform);

            return await GenerateHotlineCodeAsync(benutzer, bauform, anlagennummer, lanbeNex);
        }
        finally
        {
            await _webSerialConnectionManager.TryCloseConnectionAsync(webSerialConnection.ConnectionId);
        }
    }

    private async Task<string> GenerateHotlineCodeAsync(Benutzer benutzer, SchliessmediumDTO.Bauformen bauform, string anlagennummer, uint lanbeNex)
    {
        // The Anlage number configured for the current system is compared against the number read
        // from the card.
        string anlageAnlagennummer = _apiEnvironment.GetAnlage()!.Anlagennummer!;
        switch (bauform)
        {
            // Programmierkarte: the number must match, and the card must be found by its lanbeNex,
            // must not be locked and must be assigned to this Benutzer.
            case SchliessmediumDTO.Bauformen.Programmierkarte:
                {
                    if (!string.Equals(anlageAnlagennummer, anlagennummer))
                    {
                        throw new AnlagennummerIsWrong();
                    }

                    var programmierkartenManager = _apiEnvironment.ResolveService<IProgrammierkartenManager>();
                    var programmierkarte = await programmierkartenManager.GetByLanbeNexAsync(lanbeNex) ?? throw new ProgrammierkarteNotFound();
                    if (programmierkarte.Gesperrt == true)
                    {
                        throw new ProgrammierkarteIsLocked();
                    }

                    if (benutzer.ProgrammierkarteId != programmierkarte.Id)
                    {
                        throw new ProgrammierkarteIsNotAssignedToUser();
                    }

                    break;
                }
            // Aktivierungskarte: the number check is skipped when the system's number is DEMO, and
            // no assignment to the Benutzer is checked.
            case SchliessmediumDTO.Bauformen.Aktivierungskarte:
                {
                    if (anlageAnlagennummer != "DEMO" && !string.Equals(anlageAnlagennummer, anlagennummer))
                    {
                        throw new AnlagennummerIsWrong();
                    }

                    break;
                }
            // Any other Bauform is treated as no card being present.
            default:
                {
                    throw new NoCardOnProgrammiergeraet();
                }
        }

        var otpHelper = _apiEnvironment.ResolveService<IOneTimePasswordHelper>();
        // The code is built from the number read from the card together with the Bauform. For a
        // Programmierkarte that number has already been shown to match the system number.
        var code = await otpHelper.GenerateHotlineCodeAsync(anlagennummer, bauform);
        return code;
    }

    /// <summary>
    /// Validate One Time Password
    /// </summary>
    /// <param name="benutzer"></param>
    /// <param name="oneTimePassword"></param>
    /// <returns></returns>
    public async Task<LoginDTO> ValidateOneTimePasswordAsync(Benutzer benutzer, string oneTimePassword,
        HttpContext httpContext)
    {
        var systemeinstellungen = await _systemeinstellungenManager.GetSystemeinstellungenAsync();

        const char expectedLastChar = '0';

        var basicKey = await _lizenzenManager.GetBasicKeyAsync();

        var counter = systemeinstellungen.HotlineCodeCounter;
        var anlagenNr = _apiEnvironment.GetAnlage().Anlagennummer ?? "";

        var otpHelper = _apiEnvironment.ResolveService<IOneTimePasswordHelper>();
        // The code is accepted if it validates at the current HotlineCodeCounter with last
        // character 0 or with 1; 0 is tried first.
        if (!otpHelper.ValidateOneTimePasswort(oneTimePassword, basicKey, counter, anlagenNr, expectedLastChar)
            && !otpHelper.ValidateOneTimePasswort(oneTimePassword, basicKey, counter, anlagenNr, '1'))
        {
            throw new OneTimePasswordIsInvalid();
        }

        // A valid code becomes the temporary password with the normal validity. This clears the
        // TokenSalt, so older tokens fail their next validation.
        await SaveTempPasswordAsync(benutzer, oneTimePassword, systemeinstellungen.TemporaryPasswordValidity);

        // The counter is incremented only after a successful validation, under the system
        // principal.
        await _systemeinstellungenManager.IncrementHotlineCodeCounterAsync(_apiEnvironment.GetSystemUserPrincipal());

        // A new session and token are created right away, and the DTO marks the login as a
        // temporary-password login.
        string sessionId = Guid.NewGuid().ToString();
        var token = await CreateTokenAsync(benutzer, sessionId, _apiEnvironment.GetAnlagenId(), httpContext);
        var loginDto = _apiEnvironment.Mapper.Map<LoginDTO>(benutzer);
        loginDto.Token = token;
        loginDto.TempPwdLogin = true;
        loginDto.DatenbankId = _apiEnvironment.GetAnlagenId();
        loginDto.Passwort = null;
        loginDto.SessionId = sessionId;

        return loginDto;
    }

    /// <summary>
    /// Picks the first entry that starts with the prefix and has at least one character after it.
    /// </summary>
    public static string? GetWebSocketAccessTokenSubProtocol(IList<string> subProtocols) =>
        subProtocols.FirstOrDefault(p => p.StartsWith(WebSocketSecondaryProtocolAccessTokenPrefix) &&
                                         p.Length > WebSocketSecondaryProtocolAccessTokenPrefix.Length);

    /// <summary>
    /// For path /ws?id={clientid}, Websites pass the secondaryProtocols [.., "X-AT-{AccessToken}"] for authentication as the Browser API has no custom header support for websockets.
    /// This implementation also works for native websocket clients.
    /// </summary>
    public static string? GetAccessTokenFromWebSocketSubProtocols(string protocolHeader)
    {
        if (string.IsNullOrWhiteSpace(protocolHeader))
        {
            return null;
        }

        // Example: "chat, X-AT-abc" splits into "chat" and "X-AT-abc" and yields "abc". Blank
        // entries and surrounding spaces are dropped by the split options, and a bare "X-AT-" is
        // skipped.
        var subProtocols = protocolHeader.Split([','], StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        var accessTokenProtocol = GetWebSocketAccessTokenSubProtocol(subProtocols);

        if (accessTokenProtocol is null)
        {
            return null;
        }

        return accessTokenProtocol[WebSocketSecondaryProtocolAccessTokenPrefix.Length..];
    }

    private async Task<Benutzer> GetBenutzerByUsernameOrEmailAsync(string userdata)
    {
        // The user name wins; the mail address is searched only when no user name matches.
        var benutzer = await _benutzerManager.GetBenutzerByUsernameAsync(userdata);

        if (benutzer == null)
        {
            var benutzerMitEmail = await _benutzerManager.GetBenutzerByEmailAdresseAsync(userdata);

            // Mail lookup: no match throws UserNotExist, one match returns that Benutzer, and two
            // or more throw SpecificationIsNotUnique.
            benutzer = benutzerMitEmail switch
            {
                { Count: 0 } => throw new UserNotExist(),
                { Count: 1 } => benutzerMitEmail[0],
                _ => throw new SpecificationIsNotUnique()
            };
        }

        return benutzer;
    }

    private async Task<string> CreateTokenAsync(Benutzer user, string userSessionId, long datenbankId, HttpContext httpContext)
    {
        var tokenHandler = new JwtSecurityTokenHandler();
        // The HMAC signing key is the UTF-8 bytes of Settings.Secret.
        byte[] key = string.IsNullOrEmpty(_apiEnvironment.Settings.Secret) ? [] : Encoding.UTF8.GetBytes(_apiEnvironment.Settings.Secret);
        // The client receives the fingerprint in plain form as the Fgp cookie, while the token
        // carries only its SHA-256 hash. OnTokenValidatedAsync recomputes the hash and compares
        // the two.
        string fingerprint = Base64Url.EncodeToString(RandomNumberGenerator.GetBytes(TokenFingerprintLength));

        // An existing TokenSalt is reused so that earlier tokens stay valid. A missing one is
        // generated and saved first.
        string tokenSalt = !string.IsNullOrWhiteSpace(user.TokenSalt)
            ? user.TokenSalt
            : await SaveNewTokenSaltAsync(user);

        DateTime now = _timeProvider.GetUtcNow().UtcDateTime;

        // The expiry is Abmeldezeit clamped to 1..60, plus one minute, minus one tick. For
        // example, 15 gives 16 minutes less a tick, 0 gives 2 minutes less a tick, and 120 gives
        // 61 minutes less a tick.
        var tokenDescriptor = new SecurityTokenDescriptor
        {
            Subject = new ClaimsIdentity(
            [
                new Claim(ClaimTypes.NameIdentifier, user.Id.ToString(CultureInfo.InvariantCulture)),
                new Claim("urn.cytanex.clientsessionid", userSessionId),
                new Claim("urn.cytanex.anlagenid", datenbankId.ToString(CultureInfo.InvariantCulture)),
                new Claim("userFingerprint", HashHelper.CreateSHA256HashAsBase64Url(fingerprint)),
                new Claim("tokenSalt", HashHelper.CreateSHA256HashAsBase64Url(tokenSalt)),
            ]),
            NotBefore = now,
            Expires = now.AddTicks((int.Clamp(user.Abmeldezeit, 1, 60) + 1) * TimeSpan.TicksPerMinute - 1),
            SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(key), SecurityAlgorithms.HmacSha256Signature),
        };

        var token = tokenHandler.CreateToken(tokenDescriptor);
        string tokenString = tokenHandler.WriteToken(token);

        // The cookie is HttpOnly and SameSite Strict, and it is Secure only on HTTPS requests. It
        // overwrites any earlier Fgp cookie, so tokens issued before to the same browser then fail
        // the fingerprint check.
        httpContext.Response.Cookies.Append("Fgp", fingerprint, new CookieOptions
        {
            SameSite = SameSiteMode.Strict,
            HttpOnly = true,
            IsEssential = true,
            Secure = httpContext.Request.IsHttps
        });

        return tokenString;
    }

    private PasswordVerificationResult ValidatePassword(Benutzer benutzer, string inputValue, string salt, string passwordHash)
    {
        // Legacy password hashes (44 characters) are still accepted but have to be rehashed
        if (passwordHash != null && passwordHash.Length == 44)
        {
            return Hash.Validate(inputValue, salt, passwordHash)
                ? PasswordVerificationResult.SuccessRehashNeeded
                : PasswordVerificationResult.Failed;
        }

        // All other hashes are checked by the registered IPasswordHasher. Its result is returned
        // as is, including SuccessRehashNeeded.
        var passwordHasher = _apiEnvironment.ResolveService<IPasswordHasher<Benutzer>>();
        return passwordHasher.VerifyHashedPassword(benutzer, passwordHash, inputValue);
    }

    async Task ManageExceptionAsync(Benutzer benutzer, Exception customException)
    {
        // Throws on every path. Non-admins get the given exception; admins get a mail error that
        // tells whether other active admins exist.
        bool isAdmin = await _benutzerManager.IsAdminAsync(benutzer.BenutzergruppeId);
        if (!isAdmin)
        {
            throw customException;
        }

        // At most two unlocked admins are counted, which is enough to tell one from several. Three
        // give a count of 2 and MailCouldNotBeSendMoreAdminUsers; the requester alone gives 1 and
        // MailCouldNotBeSendAdminUser.
        const byte maxAdminsForHelpText = 2;
        // All unlocked Benutzer are loaded first, then filtered in memory, because the admin check
        // is an asynchronous call per group.
        var nichtGesperrteBenutzer = await _benutzerManager.EntityDbSet.Where(b => !b.Gesperrt).ToListAsync();
        var count = await nichtGesperrteBenutzer.ToAsyncEnumerable()
            .Where(async (b, _) => await _benutzerManager.IsAdminAsync(b.BenutzergruppeId))
            .Take(maxAdminsForHelpText)
            .CountAsync();

        if (count > 1)
        {
            throw new MailCouldNotBeSendMoreAdminUsers();
        }

        throw new MailCouldNotBeSendAdminUser();
    }

    private async Task SaveTempPasswordAsync(Benutzer benutzer, string tempPassword,
        int temporaryPasswordValidity)
    {
        var passwordHasher = _apiEnvironment.ResolveService<IPasswordHasher<Benutzer>>();

        // Benutzer hash and salt fields are set from tempPassword values even when they are null
        // to indicate the user has a temporary password and not a default password.
        benutzer.TempPasswortSalt = null;
        benutzer.TempPasswort = passwordHasher.HashPassword(benutzer, tempPassword);
        // The expiry counts from now in hours, so 24 gives now + 24 hours. VerifyUserPasswordAsync
        // compares it against the login time.
        benutzer.AblaufTempPasswort = _timeProvider.GetUtcNow().UtcDateTime.AddHours(temporaryPasswordValidity);

        // Invalidate all tokens from earlier logins with no longer valid token salt
        benutzer.TokenSalt = null;
        // Failed login data is reset and then saved in the same UpdateAsync call as the new
        // temporary password.
        _benutzerManager.ResetFailedLoginData(benutzer);
        await _benutzerManager.UpdateAsync(benutzer.Id, benutzer, true, _apiEnvironment.GetSystemUserPrincipal());
    }

    private async Task<string> SaveNewTokenSaltAsync(Benutzer benutzer)
    {
        // After changing these settings, every bearer token will be invalid and the user has to log in again.
        string tokenSalt = Base64Url.EncodeToString(RandomNumberGenerator.GetBytes(TokenFingerprintLength));
        // 51 random bytes give a 68-character Base64Url salt. Tokens only ever carry its SHA-256
        // hash.
        benutzer.TokenSalt = tokenSalt;

        await _benutzerManager.UpdateAsync(benutzer.Id, benutzer, true, _apiEnvironment.GetSystemUserPrincipal());

        return tokenSalt;
    }

    private LoginSteps BenutzeranmeldungStep(LoginDTO login, Benutzer benutzer, Benutzergruppe benutzergruppe)
    {
        // Example with group A, whose 4-eyes group is B and which has no 6-eyes group. A member of
        // A sends NormaleAnmeldung and gets Mit4Augen. A member of B sends Mit4Augen with the
        // first id and gets Benutzer46AugenAbschluss. The first person then sends
        // Benutzer46AugenAbschluss and gets LoginSuccess. Each step is saved and must match the
        // next request's step.
        var loginStep = login.LoginStep;

        // 4 oder 6 Augenlogin Zwischenschritte
        if (loginStep is LoginSteps.Mit4Augen or LoginSteps.Mit6Augen or LoginSteps.Benutzer46AugenAbschluss)
        {
            // Stimmt der letzte Schritt vom Store mit diesem überein, dann ist es ein Folgeangemeldeter
            if (Get46AugenStepFromStore() != login.LoginStep)
            {
                throw new UserMehrAugenAblaufError();
            }
        }

        switch (loginStep)
        {
            // Mehr Augen Anmeldung
            case LoginSteps.NormaleAnmeldung:
                {    // 1. Augen Login
                    // Only the 4-eyes id decides whether a multi-person login starts. The partner
                    // groups must allow 4/6-eyes logins, and the first person's id is stored
                    // together with the time.
                    if (benutzergruppe.Benutzergruppe4AugenId != 0)
                    {
                        loginStep = LoginSteps.Mit4Augen;
                        // prüfe Benutzergruppe
                        CheckBenutzergruppe46AugenGueltig(benutzergruppe);
                        // Store 4AugenUserId
                        Put46UserIdToStore(benutzer.Id);
                    }
                    else
                    {
                        loginStep = LoginSteps.LoginSuccess;
                    }

                    break;
                }
            // 4Augenlogin Schritt
            case LoginSteps.Mit4Augen:
                {
                    // prüfe login 4Augenid dann Step aus Store
                    if (login.Benutzer46AugenId == 0 || Get46AugenUserIdFromStoreAndCheckTimeout() != login.Benutzer46AugenId)
                        throw new UserMehrAugenAblaufError();

                    // prüfe Benutzergruppe
                    var benutzergruppe2Aug = CheckBenutzergruppeGueltig(login, benutzergruppe);
                    // The second person's group is stored, so that the 6-eyes step cannot be
                    // passed by that same group again.
                    Put4AugenBenutzergruppeIdToStore(benutzergruppe.Id);

                    // Whether a third person is needed depends on the first person's group, which
                    // CheckBenutzergruppeGueltig returns.
                    if (benutzergruppe2Aug.Benutzergruppe6AugenId != 0)
                    {
                        loginStep = LoginSteps.Mit6Augen;
                    }
                    else
                    {
                        loginStep = LoginSteps.Benutzer46AugenAbschluss;
                    }

                    break;
                }
            // 6Augenlogin Schritt
            case LoginSteps.Mit6Augen:
                {
                    // prüfe login 4Augenid dann Step aus Store
                    if (login.Benutzer46AugenId == 0 || Get46AugenUserIdFromStoreAndCheckTimeout() != login.Benutzer46AugenId)
                        throw new UserMehrAugenAblaufError();

                    // prüfe Benutzergruppe
                    CheckBenutzergruppeGueltig(login, benutzergruppe, Get4AugenBenutzergruppeIdFromStore());

                    // After the third person passes, the first person has to finish the login.
                    loginStep = LoginSteps.Benutzer46AugenAbschluss;
                    break;
                }
            // Zweiter Benutzerlogin Schritt
            case LoginSteps.Benutzer46AugenAbschluss:
                {
                    // prüfe User
                    if (benutzer.Id != login.Benutzer46AugenId || Get46AugenUserIdFromStoreAndCheckTimeout() != benutzer.Id)
                        throw new BenutzerGruppeUngueltig();

                    // Last step: the first person logs in again, the store is cleared and
                    // LoginSuccess is returned.
                    loginStep = LoginSteps.LoginSuccess;

                    ClearStoreTempData();
                    break;
                }
            case LoginSteps.LoginSuccess:
            default:
                {
                    // LoginSuccess, or any unknown value, is refused as an input step.
                    throw new UserMehrAugenAblaufError();
                }
        }

        // Letzten Schritt speichern,
        Put46AugenStepToStore(loginStep);
        // The step is stored after the switch. After ClearStoreTempData the store therefore holds
        // LoginSuccess, which none of the intermediate steps accepts.
        return loginStep;
    }

    /// <summary>
    /// Prüft ob die eingeloggte 4/6Augen Benutzergruppe einloggfähig ist
    /// </summary>
    /// <param name="benutzergruppe"></param>
    /// <exception cref="UserMehrAugenBenutzergruppeInaktiv"></exception>
    private void CheckBenutzergruppe46AugenGueltig(Benutzergruppe benutzergruppe)
    {
        // A zero id means no partner group. Each configured partner group must have
        // Gruppe46AugenMoeglich set; otherwise its Bezeichnung is reported.
        if (benutzergruppe.Benutzergruppe4AugenId != 0)
        {
            var benutzergruppe4Aug = _benutzergruppenManager.GetByIdDtoInternal(benutzergruppe.Benutzergruppe4AugenId);
            if (!benutzergruppe4Aug.Gruppe46AugenMoeglich)
            {
                throw new UserMehrAugenBenutzergruppeInaktiv(benutzergruppe4Aug.Bezeichnung);
            }
        }

        if (benutzergruppe.Benutzergruppe6AugenId != 0)
        {
            var benutzergruppe6Aug = _benutzergruppenManager.GetByIdDtoInternal(benutzergruppe.Benutzergruppe6AugenId);

            if (!benutzergruppe6Aug.Gruppe46AugenMoeglich)
            {
                throw new UserMehrAugenBenutzergruppeInaktiv(benutzergruppe6Aug.Bezeichnung);
            }
        }
    }

    /// <summary>
    /// Prüft ob das Login für die 6Augenlogin Benutzergruppe angemeldet ist.
    /// </summary>
    /// <param name="login"></param>
    /// <param name="benutzergruppe"></param>
    /// <returns></returns>
    /// <exception cref="BenutzerGruppeUngueltig"></exception>
    private Benutzergruppe CheckBenutzergruppeGueltig(LoginDTO login, Benutzergruppe benutzergruppe,
        long? alreadyUsed4AugenBenutzergruppeId = null)
    {
        // Loads the first person, from Benutzer46AugenId, and that person's group. The current
        // person's group must equal its 4-eyes or 6-eyes group.
        var benutzer = _benutzerManager.GetById(login.Benutzer46AugenId) ?? throw new UserMehrAugenAblaufError();
        var benutzergruppe4Aug =
            _benutzergruppenManager.GetById(benutzer.BenutzergruppeId) ?? throw new BenutzerGruppeUngueltig();

        // bestimmte Benutzergruppe übereinstimmig
        bool isFoundUserBenutzergruppeEqTo4Aug = (benutzergruppe4Aug.Benutzergruppe4AugenId != 0 &&
                                                 benutzergruppe4Aug.Benutzergruppe4AugenId == benutzergruppe.Id &&
                                                 benutzergruppe4Aug.Benutzergruppe4AugenId !=
                                                 alreadyUsed4AugenBenutzergruppeId) ||
                                                 (benutzergruppe4Aug.Benutzergruppe6AugenId != 0 &&
                                                 benutzergruppe4Aug.Benutzergruppe6AugenId == benutzergruppe.Id &&
                                                 benutzergruppe4Aug.Benutzergruppe6AugenId !=
                                                 alreadyUsed4AugenBenutzergruppeId);

        // Example: first group A with 4-eyes group B and 6-eyes group C. In the 4-eyes step a
        // member of B or C passes, and that group is stored. In the 6-eyes step a member of the
        // stored group fails. A null stored id excludes nothing.
        if (!isFoundUserBenutzergruppeEqTo4Aug)
        {
            throw new BenutzerGruppeUngueltig();
        }


        // Returns the first person's group, not the current person's.
        return benutzergruppe4Aug;
    }

    private void Put46AugenStepToStore(LoginSteps step)
    {
        // The store is the TempData of the current HttpContext. Without a context nothing is
        // written.
        var context = _apiEnvironment.ResolveService<IHttpContextAccessor>().HttpContext;
        var tempDataDictionary = context?.RequestServices.GetRequiredService<ITempDataDictionaryFactory>()
            .GetTempData(context);

        if (tempDataDictionary != null)
        {
            // The step is stored as the little-endian buffer of its uint value and saved
            // immediately.
            tempDataDictionary[LoginStepDataKey] = ((uint)step).UInt32ToLittleEndianBuf();
            tempDataDictionary.Save();
        }
    }

    private void Put46UserIdToStore(long userId)
    {
        var context = _apiEnvironment.ResolveService<IHttpContextAccessor>().HttpContext;
        var tempDataDictionary = context?.RequestServices.GetRequiredService<ITempDataDictionaryFactory>()
            .GetTempData(context);

        if (tempDataDictionary != null)
        {
            // The id is cast to uint before encoding. The time stored beside it is in UTC ticks
            // and starts the MaximumTotalLoginProcessDurationInMinutes window.
            tempDataDictionary[LoginUserDataKey] = ((uint)userId).UInt32ToLittleEndianBuf();
            tempDataDictionary[LoginTimeDataKey] = _timeProvider.GetUtcNow().Ticks.Int64ToLittleEndianBuf();
            tempDataDictionary.Save();
        }
    }

    private void Put4AugenBenutzergruppeIdToStore(long benutzergruppeId)
    {
        var context = _apiEnvironment.ResolveService<IHttpContextAccessor>().HttpContext;
        var tempDataDictionary = context?.RequestServices.GetRequiredService<ITempDataDictionaryFactory>()
            .GetTempData(context);

        if (tempDataDictionary != null)
        {
            tempDataDictionary[Login4AugenBenutzergruppeIdDataKey] = ((uint)benutzergruppeId).UInt32ToLittleEndianBuf();
            tempDataDictionary.Save();
        }
    }

    private LoginSteps Get46AugenStepFromStore()
    {
        var context = _apiEnvironment.ResolveService<IHttpContextAccessor>().HttpContext;
        var tempDataDictionary = context?.RequestServices.GetRequiredService<ITempDataDictionaryFactory>()
            .GetTempData(context);

        if (tempDataDictionary != null)
        {
            // Peek reads without marking the value for removal, so it survives into later
            // requests. When nothing is stored, the result is NormaleAnmeldung.
            if (tempDataDictionary.Peek(LoginStepDataKey) is byte[] stepBytes)
            {
                var step = stepBytes.LittleEndianBufToUInt32();
                return (LoginSteps)step;
            }
        }

        return LoginSteps.NormaleAnmeldung;
    }

    /// <returns>0 if benutzer not found, otherwise userid if less then <see cref="MaximumTotalLoginProcessDurationInMinutes"/> minitues to be expiret</returns>
    /// <exception cref="UserMehrAugenTimout"></exception>
    private long Get46AugenUserIdFromStoreAndCheckTimeout()
    {
        var context = _apiEnvironment.ResolveService<IHttpContextAccessor>().HttpContext;
        var tempDataDictionary = context?.RequestServices.GetRequiredService<ITempDataDictionaryFactory>()
            .GetTempData(context);

        if (tempDataDictionary != null)
        {
            if (tempDataDictionary.Peek(LoginUserDataKey) is byte[] userIdBytes)
            {
                // Without a stored time, the id is returned without a timeout check.
                if (tempDataDictionary.Peek(LoginTimeDataKey) is byte[] timeBytes)
                {
                    var time = new DateTime(timeBytes.LittleEndianBufToInt64(), DateTimeKind.Utc);
                    // Example: stored at 10:00, a request at 10:31 throws, because 10:30 lies
                    // before it. A request at exactly 10:30 still passes.
                    if (time.AddMinutes(MaximumTotalLoginProcessDurationInMinutes) < _timeProvider.GetUtcNow().UtcDateTime)
                    {
                        throw new UserMehrAugenTimout();
                    }
                }

                return userIdBytes.LittleEndianBufToUInt32();
            }
        }

        // Zero means no user id is stored.
        return 0;
    }

    private long? Get4AugenBenutzergruppeIdFromStore()
    {
        var context = _apiEnvironment.ResolveService<IHttpContextAccessor>().HttpContext;
        var tempDataDictionary = context?.RequestServices.GetRequiredService<ITempDataDictionaryFactory>()
            .GetTempData(context);

        if (tempDataDictionary != null)
        {
            if (tempDataDictionary.Peek(Login4AugenBenutzergruppeIdDataKey) is byte[] benutzergruppe4IdBytes)
            {
                return benutzergruppe4IdBytes.LittleEndianBufToUInt32();
            }
        }

        // Null means no group was stored, and then CheckBenutzergruppeGueltig excludes nothing.
        return null;
    }

    private bool ClearStoreTempData()
    {
        var context = _apiEnvironment.ResolveService<IHttpContextAccessor>().HttpContext;
        var tempDataDictionary = context?.RequestServices.GetRequiredService<ITempDataDictionaryFactory>()
            .GetTempData(context);

        if (tempDataDictionary == null)
        {
            return false;
        }

        // All four keys are removed and the removal is saved. The result is false only when there
        // is no HttpContext.
        tempDataDictionary.Remove(LoginStepDataKey);
        tempDataDictionary.Remove(LoginUserDataKey);
        tempDataDictionary.Remove(LoginTimeDataKey);
        tempDataDictionary.Remove(Login4AugenBenutzergruppeIdDataKey);
        tempDataDictionary.Save();
        return true;
    }

    private async Task<LoginLock?> CheckIsUserLoginLockedAsync(Benutzer benutzer, DateTimeOffset now)
    {
        LoginLock loginLocked = new LoginLock();
        loginLocked.SetValuesFromBenutzer(benutzer);

        // A null result means there is no lock data. A value after now means a running lock, and
        // any other value means an expired lock.
        DateTimeOffset? lockedUntilValid = loginLocked.CalculateLoginLockedUntil(now);

        if (lockedUntilValid > now)
        {
            return loginLocked;
        }

        // We have to automatically reset the failed login values here for possible next attempt
        if (lockedUntilValid != null)
        {
            await _benutzerManager.ResetFailedLoginDataAsync(benutzer.Id);
        }

        return null;
    }

    private async Task<LoginLock> HandleFailedLoginAttemptAsync(Benutzer benutzer, DateTimeOffset now)
    {
        // Increment the failed attempts count first
        ushort failedCount = await _benutzerManager.RecordFailedLoginAsync(benutzer.Id, now);

        // The returned LoginLock is built from the new count and time alone, and the caller reads
        // its minutes from it.
        var loginLocked = new LoginLock
        {
            FailedConsecutiveAttempts = failedCount,
            LastFailedAttempt = now
        };

        // Log the failed attempt
        await _systemprotokoll.WriteProtokollAsync(SystemEreignisGruppe.Benutzer, SystemEreignis.BenutzerLoginFailed,
            $"{benutzer.BenutzerName} / {_apiEnvironment.Loc.ValueForKey(L10n.Versuch)} {failedCount}",
            new BlueControlPrincipal(benutzer.Id, _apiEnvironment.GetAnlagenId()));
        return loginLocked;
    }

    private async Task HandleSuccessfulLoginAttemptAsync(long benutzerId)
    {
        await _benutzerManager.ResetFailedLoginDataAsync(benutzerId);
    }

    private async Task SendUserLoginLockedMailAsync(Benutzer benutzer)
    {
        // Without a usable address or a configured mail server the mail is skipped, and the login
        // response is the same either way.
        if (!HasEmailAddress(benutzer))
        {
            return;
        }

        if (!_systemeinstellungenManager.IsMailServerConfigured())
        {
            return;
        }

        Sprache sprache = benutzer.SpracheCbNr;
        using (L10nExtensionMethods.SetAsUiCulture(sprache))
        {
            string subject = _apiEnvironment.Loc.ValueForKey(L10n.BenutzerLoginGesperrtMailSubject);
            string body = _apiEnvironment.Loc.ValueForKey(L10n.BenutzerLoginGesperrtMailBody);

            try
            {
                var mailSender = _apiEnvironment.ResolveService<IMailSender>();
                await mailSender.SendMailAsync(
                    MimeKit.InternetAddressList.Parse(benutzer.EmailAdresse ?? ""),
                    "UserLockedMailTemplate",
                    sprache,
                    body,
                    subject);
            }
            catch (Exception e)
            {
                // Send failures are logged and swallowed, so the failed-login response still goes
                // out.
                LogSendUserLoginLockedMailFailed(e, benutzer.Id);
            }
        }
    }

    private async Task<VerifyPasswordResult> VerifyUserPasswordAsync(
        LoginDTO authUser,
        Benutzer benutzer,
        DateTimeOffset now)
    {
        // For this particular salt value the Benutzer is saved once through UpdateAsync, under a
        // principal of that Benutzer, before any password is compared.
        if (benutzer.Salt == "Wh1854")
        {
            await _benutzerManager.UpdateAsync(benutzer.Id, benutzer, false,
                new BlueControlPrincipal(benutzer.Id, _apiEnvironment.GetAnlagenId(), null));
        }

        // While a temporary password is set it replaces the regular one; the regular password is
        // not checked at all.
        if (!string.IsNullOrEmpty(benutzer.TempPasswort))
        {
            var resultTempPassword = ValidatePassword(benutzer, authUser.Passwort, benutzer.TempPasswortSalt, benutzer.TempPasswort);

            if (resultTempPassword == PasswordVerificationResult.Failed)
            {
                return VerifyPasswordResult.TempPasswordWrong;
            }
            
            // Expiry is checked only after a match, so wrong input is always counted as
            // TempPasswordWrong.
            if (benutzer.AblaufTempPasswort < now.UtcDateTime)
            {
                return VerifyPasswordResult.TempPasswordOkButExpired;
            }

            // Any temporary result other than Failed, including SuccessRehashNeeded, counts as
            // Success, and the DTO is flagged as a temporary-password login.
            authUser.TempPwdLogin = true;
            return VerifyPasswordResult.Success;
        }
        else
        {
            var resultPassword = ValidatePassword(benutzer, authUser.Passwort, benutzer.Salt, benutzer.Passwort);

            return resultPassword switch
            {
                PasswordVerificationResult.Success => VerifyPasswordResult.Success,
                PasswordVerificationResult.SuccessRehashNeeded => VerifyPasswordResult.SuccessRehashNeeded,
                _ => VerifyPasswordResult.PasswordWrong,
            };
        }
    }

    private bool HasEmailAddress(Benutzer benutzer)
    {
        return !string.IsNullOrEmpty(benutzer.EmailAdresse) && benutzer.EmailAdresse.Length > 5;
    }

    [LoggerMessage(Level = LogLevel.Error, Message = "Sending login locked mail to user {benutzerId} failed.")]
    private partial void LogSendUserLoginLockedMailFailed(Exception e, long benutzerId);

    /// <summary>
    /// Gibt an, ob sich der Benutzer bei der Anmeldung mit Karte anmelden muss
    /// </summary>
    /// <param name="login">Benutzer angaben</param>
    /// <param name="benutzer">Benutzer vergangen</param> 
    /// <returns></returns>
    private async Task<bool> IsAnmeldungMitKarteRequiredAsync(LoginDTO login, Benutzer benutzer, Benutzergruppe benutzergruppe)
    {
        // Muss an dieser Benutzergruppe nicht mit Karte angemeldet werden
        if (!benutzergruppe.AnmeldungMitKarte)
        {
            return false;
        }

        // LS oder LSS Modus wurden noch nicht konfiguriert und es gibt noch keine erste Programmierkarte
        var setupStatusPos = await _systemeinstellungenManager.GetSetupStatusAsync();
        // While the setup status is at most 1000 and no Programmierkarte exists yet, the card step
        // is skipped.
        if ((int)setupStatusPos <= 1000 && !await _programmierkartenManager.HasAnyItemAsync())
        {
            return false;
        }

        // The card is required at every step except the closing step of a 4/6-eyes login, finished
        // by the same first person within the timeout. The checks short-circuit, so the store is
        // read only when the earlier checks hold, and a timeout there throws.
        var anmeldungMitKarteRequired =
            !(login.LoginStep == LoginSteps.Benutzer46AugenAbschluss && // Das ist der letzte Schritt
              Get46AugenStepFromStore() == LoginSteps.Benutzer46AugenAbschluss &&
              login.Benutzer46AugenId == benutzer.Id &&
              Get46AugenUserIdFromStoreAndCheckTimeout() == benutzer.Id)
            ;

        return anmeldungMitKarteRequired;
    }

    private async Task AuthenticateUserWithCardAsync(Benutzer benutzer, string? webSerialConnectionId, DateTime anmeldeDatum)
    {
        // The checks run in this order: card assigned, card known, not defective, not locked, then
        // the device's Anlage, then the card authentication itself.
        long id = benutzer.ProgrammierkarteId ?? throw new NoProgrammierkarteAssigned();

        var programmierkarte = await _programmierkartenManager.GetByIdAsync(id) ?? throw new ObjectIsNull();

        if (programmierkarte.Defekt == true) throw new ProgrammierkarteIsDefect();

        if (programmierkarte.Gesperrt == true) throw new ProgrammierkarteIsLocked();

        var commProgrammiergeraeteWorker = _apiEnvironment.ResolveService<ICommProgrammiergeraeteWorker>();
        await commProgrammiergeraeteWorker.CheckIfAnlageDiffersAsync(benutzer,webSerialConnectionId);

        await _commSchliessmedienWorker.AuthenticateWithCardAsync(benutzer, programmierkarte, anmeldeDatum, webSerialConnectionId);
        // The login date is recorded on the card only after the card authentication has returned
        // without throwing.
        await _programmierkartenManager.SetAnmeldedatumAsync(programmierkarte.Id, benutzer.BenutzerName ?? "", anmeldeDatum);
    }

    #region LogMessage

    [LoggerMessage(Level = LogLevel.Information, Message = "Closing WebSerial authentication connection {webSerialConnectionId} after successful login.")]
    private partial void LogClosingWebSerialAuthConnectionAfterSuccesfulLogin(string webSerialConnectionId);

    [LoggerMessage(Level = LogLevel.Information, Message = "Token Refresh for User: {userName}")]
    private partial void LogTokenRefresh(string userName);

    [LoggerMessage(Level = LogLevel.Warning, Message = "Exception while trying to send temporary password for user {UserId}/{UserName}")]
    private partial void LogExceptionWhileTryingToSendTemporaryPassword(Exception e, long UserId, string UserName);

    #endregion
}
