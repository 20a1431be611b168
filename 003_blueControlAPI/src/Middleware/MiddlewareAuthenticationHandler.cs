using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Security.Claims;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Resources.Localization;

using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.Net.Http.Headers;

using Serilog;

namespace blueControlAPI.Middleware;

[SuppressMessage("Maintainability", "CA1507:MaintainabilityAnalyzers || Die Datei muss lokalisierbare Zeichenfolgen verwenden", Justification = "<Ausstehend>")]
internal class MiddlewareAuthenticationHandler : AuthenticationHandler<AuthenticationSchemeOptions> {
  /// <summary>
  /// Creates a new scope which is different to the scope of the outer request
  /// </summary>
  private IServiceScopeFactory serviceScopeFactory;

  /// <summary>
  /// Presets the token prefix
  /// </summary>
  private const string TokenPrefix = "Middleware ";

  /// <summary>
  /// initializes the authentication handler
  /// </summary>
  /// <param name="options"></param>
  /// <param name="logger"></param>
  /// <param name="encoder"></param>
  /// <param name="serviceScopeFactory"></param>
  public MiddlewareAuthenticationHandler(IOptionsMonitor<AuthenticationSchemeOptions> options, ILoggerFactory logger, UrlEncoder encoder, IServiceScopeFactory serviceScopeFactory)
       : base(options, logger, encoder) {
    this.serviceScopeFactory = serviceScopeFactory;
  }

  /// <summary>
  /// Describes the detailed reasons why middleware token authentication failed.
  /// </summary>
  private enum AuthErrorState {
    /// <summary>
    /// No middleware authentication header was present.
    /// </summary>
    NoMiddlewareAuthPresent,

    /// <summary>
    /// The middleware token could not be parsed.
    /// </summary>
    UnparsableMiddlewareToken,

    /// <summary>
    /// The anlage referenced by the token was not found.
    /// </summary>
    SystemReferencedByMiddlewareTokenNotFound,

    /// <summary>
    /// No matching middleware access entry was found.
    /// </summary>
    MiddlewareAccessNotFoundOrInactive,

    /// <summary>
    /// The middleware token did not match the persisted token.
    /// </summary>
    WrongMiddlewareToken,

    /// <summary>
    /// The middleware access user is locked.
    /// </summary>
    MiddlewareAccessUserLocked
  }

  /// <summary>
  /// Keeps only the most informative authentication failure state.
  /// </summary>
  /// <param name="errorState">The current stored failure state.</param>
  /// <param name="currentFailure">The current detected failure state.</param>
  private static void AdjustErrorIfNeeded(ref AuthErrorState errorState, AuthErrorState currentFailure) {
    // Enum declaration order is the severity ranking: a later member outranks an earlier one, so
    // reordering AuthErrorState changes which failure gets logged and returned. Example:
    // UnparsableMiddlewareToken followed by WrongMiddlewareToken keeps WrongMiddlewareToken.
    if (errorState < currentFailure) {
      errorState = currentFailure;
    }
  }

  /// <summary>
  /// checks if the authentication was successfull
  /// </summary>
  /// <returns></returns>
  protected override async Task<AuthenticateResult> HandleAuthenticateAsync() {
    // Start with a default failure state. If no token is found or parsing of the token fails, 
    // the state will be updated accordingly. Finally, it will be used to log the specific reason for authentication failure.
    AuthErrorState errorState = AuthErrorState.NoMiddlewareAuthPresent;
    // Every Authorization value is tried in turn; the first one that fully validates wins, and
    // failures only raise errorState so the deepest stage reached across all values is reported.
    foreach (var headerValue in Request.Headers.Authorization) {
      // Values with another scheme are skipped without touching errorState, so a request carrying
      // only a different scheme still ends as NoResult and other handlers can run.
      if (!string.IsNullOrEmpty(headerValue) && headerValue.StartsWith(TokenPrefix, StringComparison.OrdinalIgnoreCase)) {

        // The prefix is sliced off by length after a case-insensitive match, so "middleware " and
        // "MIDDLEWARE " both parse the same remainder.
        if (!MiddlewareZugangManager.TryParseToken(headerValue.AsSpan(TokenPrefix.Length), out (long anlageId, long middlewareZugangId, string token)? tmpParsedToken)) {
          AdjustErrorIfNeeded(ref errorState, AuthErrorState.UnparsableMiddlewareToken);
          continue;
        }

        (long anlageId, long middlewareZugangId, string token) parsedToken = tmpParsedToken.Value;

        var anlageId = parsedToken.anlageId;
        var middlewareZugangId = parsedToken.middlewareZugangId;
        var token = parsedToken.token;

        // The scope is disposed at the end of each loop iteration, so services and the context
        // from one header value are never reused for the next.
        await using AsyncServiceScope scope = serviceScopeFactory.CreateAsyncScope();

        var anlagenController = scope.ServiceProvider.GetRequiredService<IAnlagenManager>();

        var anlage = await anlagenController.GetByIdAsync(anlageId);
        if (anlage == null) {
          AdjustErrorIfNeeded(ref errorState, AuthErrorState.SystemReferencedByMiddlewareTokenNotFound);
          continue;
        }

        // The access entry lives in the installation's own database, so the context is built per
        // installation and only after the installation was found.
        await using ApiDbContext dbContext = anlagenController.BuildApiDbContext(anlage);

        // Du kannst jetzt Dienste aus dem geöffneten Scope abrufen
        var timeProvider = scope.ServiceProvider.GetRequiredService<TimeProvider>();

        DateTime utcDateTime = timeProvider.GetUtcNow().UtcDateTime;

        // Inactive and expired entries are filtered in the query itself, so both surface as the
        // same MiddlewareAccessNotFoundOrInactive state; an entry with no expiry never expires.
        MiddlewareZugang? middlewareZugang = await dbContext.MiddlewareZugaenge
          .Where(z => z.Id == middlewareZugangId && z.Aktiv && (z.Ablaufdatum == null || z.Ablaufdatum.Value > utcDateTime))
          .Include(z => z.Benutzer)
          .FirstOrDefaultAsync();

        if (middlewareZugang == null) {
          AdjustErrorIfNeeded(ref errorState, AuthErrorState.MiddlewareAccessNotFoundOrInactive);
          continue;
        }

        var passwordHasher = scope.ServiceProvider.GetRequiredService<IPasswordHasher<MiddlewareZugang>>();

        // The token is checked before the lock flag, so a locked user is only reported when the
        // caller actually knew the right token.
        bool res = await MiddlewareZugangManager.ValidateTokenAsync(dbContext, passwordHasher, middlewareZugang, token);

        if (res == false) {
          AdjustErrorIfNeeded(ref errorState, AuthErrorState.WrongMiddlewareToken);
        }
        else if (middlewareZugang.Benutzer.Gesperrt) {
          AdjustErrorIfNeeded(ref errorState, AuthErrorState.MiddlewareAccessUserLocked);
        }
        else {
          // Die Request ist nun verarbeitet.
          return AuthenticateResult.Success(new AuthenticationTicket(new BlueControlPrincipal(new ClaimsIdentity([
            new(ClaimTypes.NameIdentifier, middlewareZugang.BenutzerId.ToString(CultureInfo.InvariantCulture)),
            new(ApiConst.Claims.ClientSessionId, SqidHelper.Encode(anlageId, middlewareZugangId)),
            new(ApiConst.Claims.AnlagenDatenbankId, anlageId.ToString(CultureInfo.InvariantCulture)),
            new(ApiConst.Claims.MiddlewareZugangId, middlewareZugangId.ToString(CultureInfo.InvariantCulture)),
          ],
          Scheme.Name)), Scheme.Name));
        }
      }
    }

    // NoMiddlewareAuthPresent means no value with this scheme was seen at all; NoResult lets other
    // schemes decide, and logging happens only for paths under /middleware/.
    if (errorState == AuthErrorState.NoMiddlewareAuthPresent) {
      var path = Request.Path;
      if (path.StartsWithSegments("/middleware/")) {
        await MiddlewareLoggingAttribute.OnFailedMiddlewareAuthenticationAsync(Context, $"Authentication: {errorState}", null);
      }

      return AuthenticateResult.NoResult();
    }
    else {

      // only log if the auth header was wrong!
      // in normal case no loggers will become logged!
      await MiddlewareLoggingAttribute.OnFailedMiddlewareAuthenticationAsync(Context, $"Authentication: {errorState}", 401);

      // Only the locked case gets a localized message; every other failure returns the same
      // generic text so callers cannot tell which check failed.
      if (errorState == AuthErrorState.MiddlewareAccessUserLocked) {
        return AuthenticateResult.Fail(WeblateStringLocalizer.Instance.ValueForKey(L10n.LoginBenutzerGesperrt));
      }

      return AuthenticateResult.Fail("The provided authorization header is invalid.");
    }
  }
}
