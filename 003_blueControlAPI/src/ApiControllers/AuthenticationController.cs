/*
 * Serves the api/auth endpoints for login, token refresh, logout, forgotten passwords, hotline
 * codes, one-time passwords and WebSerial pre-login tokens. Each action hands the real work to the
 * authentication worker and wraps what comes back in a typed HTTP result, serialized through
 * SerializerContext. After a successful login it runs a license check on the running software
 * version for the current database id, remembers a pass in the memory cache for one day, then
 * applies the data-protection module for the user. The anonymous pre-login endpoints set the
 * Anlagen id from the request before they resolve the user through the worker.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Net.Mime;
using System.Text.Json;
using System.Threading.Tasks;
using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Logging;
using blueControlAPI.Interface.Worker.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using System.Globalization;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using Microsoft.Extensions.Caching.Memory;
using blueControlAPI.Interface;
using blueControlAPI.WebSerial.Authentication;
using blueControlAPI.WebSerial.Connection;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.ApiControllers
{
    [ApiController]
    [Route("api/auth")]
    [Tags(" Authentication")]
    public partial class AuthenticationController : FrontendControllerBase
    {
        private readonly IAuthenticationWorker _authWorker;
        private readonly IDatenschutzHelper _datenschutzHelper;
        private readonly ILizenzenManager _licenseManager;
        private readonly IWebSerialConnectionManager _webSerialConnectionManager;
        private readonly IWebSerialAuthenticationTokenHandler _webSerialAuthenticationTokenHandler;

        /// <summary>
        /// Prefix for the memory-cache key of a passed license check; the database id is appended,
        /// so each database is tracked on its own.
        /// </summary>
        private const string CacheKey_ValidatedUpdateLicensed = "ValidatedUpdateLicensed";

        private readonly ILogger<AuthenticationController> _logger;

        public AuthenticationController(IApiEnvironment apiEnv, IAuthenticationWorker authWorker, IDatenschutzHelper datenschutzHelper, ILizenzenManager licenseManager, IWebSerialConnectionManager webSerialConnectionManager, IWebSerialAuthenticationTokenHandler webSerialAuthenticationTokenHandler) : base(apiEnv)
        {
            _authWorker = authWorker;
            _datenschutzHelper = datenschutzHelper;
            this._licenseManager = licenseManager;
            _webSerialConnectionManager = webSerialConnectionManager;
            _webSerialAuthenticationTokenHandler = webSerialAuthenticationTokenHandler;
            // The logger is taken from the API environment, not from the constructor parameters.
            _logger = apiEnv.ResolveService<ILogger<AuthenticationController>>();
        }

        [AllowAnonymous]
        [HttpPost]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
        public async Task<Results<JsonOkResult<LoginDTO>, JsonUnauthorizedResult<LoginFailedDTO>, UnauthorizedHttpResult, JsonPaymentRequiredResult<LicenseRequiredDTO>>> AuthenticateAsync([FromBody] LoginDTO loginData)
        {
            // A missing body throws ObjectNotFound before the worker is called.
            if (loginData == null) { throw new ObjectNotFound(); }

            var authResult = await _authWorker.AuthenticateAsync(loginData, this.HttpContext);

            // A null LoginFailed gives a null reason, and that null case is the only success path.
            // Unknown reasons fall to default and get a bare 401.
            switch (authResult.LoginFailed?.Reason)
            {
                case LoginFailed.FailReason.UserIsLocked:
                    throw new UserIsLocked();
                case LoginFailed.FailReason.UserIsSystemuser:
                    throw new Systemuser();
                case LoginFailed.FailReason.TempPasswordExpired:
                    throw new UserTempPwdExpired();
                case LoginFailed.FailReason.UserLoginIsLocked:
                case LoginFailed.FailReason.PasswordWrong:
                    // LoginFailed is non-null here because its reason matched. The 401 body
                    // carries the user name and the remaining lock minutes.
                    return TypedResultsMethods.Unauthorized(new LoginFailedDTO(loginData.BenutzerName, authResult.LoginFailed.LoginLockedForMinutes), SerializerContext.LoginFailedDTO);
                case null:
#pragma warning disable CA2026
                    // The DbContext is handed to ApiDbContextInterceptor.Current before the
                    // license check and the data-protection step that follow.
                    ApiDbContextInterceptor.Current = this.ApiEnvironment.DbContext;
#pragma warning restore CA2026
                    // A non-null DTO means the update is unlicensed. The caller then gets 402 with
                    // sign-up details in place of the login, and the data-protection step is
                    // skipped.
                    var licenseRequiredDto = await this.ValidateUpdateLicensedAsync(this.ApiEnvironment.GetAnlagenId());
                    if (licenseRequiredDto != null)
                    {
                        return TypedResultsMethods.PaymentRequired(licenseRequiredDto, SerializerContext.LicenseRequiredDTO);
                    }

                    await _datenschutzHelper.ConsiderDatenschutzmodulForCurrentUser();

                    return TypedResultsMethods.Ok(authResult.Login, SerializerContext.LoginDTO);
                default:
                    return TypedResults.Unauthorized();
            }
        }
        
        /// <summary>
        /// Returns null when the version is licensed or a pass is already cached, otherwise the
        /// details for a 402 answer. For example, datenbankId 42 gives the key
        /// "ValidatedUpdateLicensed_42", and invariant culture keeps the digits free of culture
        /// formatting.
        /// </summary>
        private async Task<LicenseRequiredDTO> ValidateUpdateLicensedAsync(long datenbankId)
        {
            var memCache = this.ApiEnvironment.ResolveService<IMemoryCache>();
            var cacheKey = $"{CacheKey_ValidatedUpdateLicensed}_{datenbankId.ToString(CultureInfo.InvariantCulture)}";

            // Only the presence of the entry counts; the stored bool is discarded.
            if (memCache.TryGetValue<bool>(cacheKey, out _)) { return null; }

            var ueberwachungsresult = await _licenseManager.HandlePotentialUpdateAsync(SoftwareVersions.Version);

            // Only UnlicensedUpdate blocks the login. Every other check result is treated as a
            // pass and cached below.
            if (ueberwachungsresult == ILizenzenManager.UpdateCheckResult.UnlicensedUpdate)
            {
                var lastLicensedVersion = await _licenseManager.GetLastLicensedVersionMajorMinorAsync();

                var signUp = await _licenseManager.GetSmaSignUpDetailsAsync();

                // The DTO holds the sign-up URL, the current version string and the last licensed
                // major.minor version.
                var dto = new LicenseRequiredDTO(signUp.Url.AsSpan().ToString(), SoftwareVersions.Version.ToString(), lastLicensedVersion);

                return dto;
            }

            // Passes are cached but failures are not, so an unlicensed database is checked again
            // on every login, while a pass skips the check for one day.
            memCache.Set(cacheKey, true, TimeSpan.FromDays(1));

            return null;
        }

        [HttpPost("refreshToken")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
        public async Task<JsonOkResult<LoginDTO>> RefreshTokenAsync()
        {
            // The raw Authorization header value is passed to the worker, which issues the new
            // login.
            var login = await _authWorker.RefreshTokenAsync(this.HttpContext, (string)this.Request.Headers.Authorization);

            return TypedResultsMethods.Ok(login, SerializerContext.LoginDTO);
        }

        [HttpPost("logout")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, MediaTypeNames.Application.Json)]
        public async Task<NoContent> LogoutAsync(bool byInactivity = false, bool logoutAll = false)
        {
            // An inactivity logout is recorded as the automatic logout event, an explicit one as
            // the normal logout event.
            var systemEreignis = byInactivity ? SystemEreignis.BenutzerLogoutAuto : SystemEreignis.BenutzerLogout;

            await _authWorker.LogoutAsync(systemEreignis, (string)Request.Headers.Authorization, this.ApiEnvironment.GetUserPrincipal(), logoutAll);

            // The Fgp cookie is deleted only after the worker's logout call has returned.
            HttpContext.Response.Cookies.Delete("Fgp");

            return TypedResults.NoContent();
        }

        [AllowAnonymous]
        [HttpPost("forgottenPwd")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
        public async Task<NoContent> ForgottenPasswordAsync(string userdata, long datenbankId)
        {
            // Answers 204 whenever the worker returns without throwing.
            await _authWorker.ForgottenPasswordAsync(userdata, datenbankId);

            return TypedResults.NoContent();
        }

        [AllowAnonymous]
        [HttpPost("hotlineCode")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
        public async Task<JsonOkResult<StringResultDTO>> GetHotlineCodeAsync([FromQuery] GetHotlineCodeDTO queryDto)
        {
            // The Anlagen id is set before CheckBenutzerAsync runs, so the lookup uses the
            // database named in the query.
            this.ApiEnvironment.SetAnlagenId(queryDto.DatenbankId);

            Benutzer user = await _authWorker.CheckBenutzerAsync(queryDto.Userdata);

            string result;
            // With a WebSerial connection token the card is read over that pre-login connection.
            // Without one, the card is read through the other worker method with a null session
            // id. Both paths ask for a Programmierkarte.
            if (!string.IsNullOrEmpty(queryDto.WebSerialConnectionToken))
            {
                result = await _authWorker.ReadCardAndGenerateHotlineCodePreLoginAsync(user, queryDto.WebSerialConnectionToken, SchliessmediumDTO.Bauformen.Programmierkarte);
            }
            else
            {
                result = await _authWorker.ReadCardAndGenerateHotlineCodeAsync(user, null, SchliessmediumDTO.Bauformen.Programmierkarte);
            }

            return TypedResultsMethods.Ok(new StringResultDTO() { Result = result }, SerializerContext.StringResultDTO);
        }

        [HttpPost("hotlineCode2")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
        public async Task<JsonOkResult<StringResultDTO>> GetHotlineCode2Async()
        {
            // This authenticated variant uses the logged-in user and their session id and asks for
            // an Aktivierungskarte instead.
            var user = await _authWorker.CheckBenutzerAsync(this.ApiEnvironment.GetUser());

            var sessionId = this.ApiEnvironment.GetUserSessionId();

            string result = await _authWorker.ReadCardAndGenerateHotlineCodeAsync(user, sessionId, SchliessmediumDTO.Bauformen.Aktivierungskarte);

            return TypedResultsMethods.Ok(new StringResultDTO() { Result = result }, SerializerContext.StringResultDTO);
        }

        [AllowAnonymous]
        [HttpPost("oneTimePassword")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
        public async Task<JsonOkResult<LoginDTO>> EnterOneTimePasswordAsync([FromQuery] EnterOneTimePasswordDTO queryDto)
        {
            // The Anlagen id is set before the user check, and on success the worker's LoginDTO is
            // returned as with a normal login.
            this.ApiEnvironment.SetAnlagenId(queryDto.DatenbankId);
            
            Benutzer user = await _authWorker.CheckBenutzerAsync(queryDto.Userdata);
            
            var loginDto = await _authWorker.ValidateOneTimePasswordAsync(user, queryDto.OneTimePassword, this.HttpContext);
            
            return TypedResultsMethods.Ok(loginDto, SerializerContext.LoginDTO);
        }
        
        /// <summary>
        /// Always answers 200. Any failure, including an unknown user, produces an invalid token in
        /// place of an error response.
        /// </summary>
        [AllowAnonymous]
        [HttpGet("webserial-token")]
        public async Task<JsonOkResult<StringResultDTO>> GetTokenForWebSerialConnectionAsync([Required] string userdata, [Required] long datenbankId)
        {
            string token;
            try
            {
                this.ApiEnvironment.SetAnlagenId(datenbankId);
                
                Benutzer user = await _authWorker.CheckBenutzerAsync(userdata);

                // Registers a transient connection for authentication that lives one minute. The
                // returned serial token is embedded with the database id and user id in the issued
                // token.
                var serialToken = _webSerialConnectionManager.AddTransientConnectionForAuthentication(datenbankId, user.Id, TimeSpan.FromMinutes(1));

                token = _webSerialAuthenticationTokenHandler.CreateToken(datenbankId, user.Id, serialToken);
            }
            catch (Exception e)
            {
                token = _webSerialAuthenticationTokenHandler.CreateInvalidToken();

                // Unknown users and missing objects are not logged; every other failure is logged
                // with the user data and database id.
                if (e is not UserNotExist and not ObjectNotFound)
                {
                    LogGetHotlineCodeFailed(e, userdata, datenbankId);
                }
            }

            return TypedResultsMethods.Ok(new StringResultDTO()
            {
                Result = token,
            }, SerializerContext.StringResultDTO);
        }

        /// <summary>
        /// The partial body is generated from the LoggerMessage attribute and logs at Error level
        /// with the exception attached.
        /// </summary>
        [LoggerMessage(Level = LogLevel.Error, Message = "GetHotlineCode failed for user {userdata} at anlage {anlageId}.")]
        private partial void LogGetHotlineCodeFailed(Exception e, string userdata, long anlageId);
    }
}
