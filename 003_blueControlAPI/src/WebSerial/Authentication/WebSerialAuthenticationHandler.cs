/*
 * Authenticates WebSerial WebSocket requests using a token carried in the Sec-WebSocket-Protocol
 * header. A claim-shape check decides whether the token belongs to this scheme; other tokens get
 * NoResult so other schemes can handle them. A scoped IWebSerialAuthenticationTokenHandler then
 * validates the token, and IWebSerialConnectionManager must know the named connection with the
 * same database id and user id. Validation errors and mismatches both end in Fail.
 */
using blueControlAPI.WebSerial.Connection;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Security.Claims;
using System.Text.Encodings.Web;

namespace blueControlAPI.WebSerial.Authentication
{
    public partial class WebSerialAuthenticationHandler : AuthenticationHandler<AuthenticationSchemeOptions>
    {
        /// <summary>
        /// Opens a new async scope on each authentication, so the token handler and connection
        /// manager are resolved inside that scope.
        /// </summary>
        private IServiceScopeFactory _serviceScopeFactory;

        public WebSerialAuthenticationHandler(IOptionsMonitor<AuthenticationSchemeOptions> options,
                                              ILoggerFactory logger, UrlEncoder encoder,
                                              IServiceScopeFactory serviceScopeFactory) :
            base(options, logger, encoder)
        {
            _serviceScopeFactory = serviceScopeFactory;
        }

        protected override async Task<AuthenticateResult> HandleAuthenticateAsync()
		{
			var token = Worker.Authentication.AuthenticationWorker.GetAccessTokenFromWebSocketSubProtocols(Request.Headers.SecWebSocketProtocol);

			// IsWebSerialAuthenticationToken only checks which claims are present, not the
			// signature. A non-matching token returns NoResult instead of Fail, leaving the
			// request to other schemes.
			if (token is null || token.Length <= 0 || !WebSerialAuthenticationTokenHandler.IsWebSerialAuthenticationToken(token))
			{
				return AuthenticateResult.NoResult();
			}

			// The scope, and the scoped services resolved from it, are disposed asynchronously
			// when the method returns.
			await using var scope = _serviceScopeFactory.CreateAsyncScope();
			var tokenHandler = scope.ServiceProvider.GetRequiredService<IWebSerialAuthenticationTokenHandler>();

			try
            {
				// Throws on a bad signature, an expired token or a missing or unparsable claim.
				// The catch below logs it, and the method then falls through to Fail.
				var (datenbankId, userId, connectionId) = tokenHandler.ValidateAndParseToken(token);

				var connectionManager = scope.ServiceProvider.GetRequiredService<IWebSerialConnectionManager>();
				// Transient connections are checked before established ones. A connection of
				// either kind must match both the database id and the user id from the token, so a
				// valid token that names another user's connection still fails.
				if ((connectionManager.TryGetTransientConnection(connectionId, out var tConnection) && tConnection.AnlageId == datenbankId && tConnection.UserId == userId) ||
					(connectionManager.TryGetConnection(connectionId, out var connection) && connection.AnlageId == datenbankId && connection.UserId == userId))
				{
					var identity = tokenHandler.CreateIdentity(datenbankId, userId, connectionId);
					var principal = new ClaimsPrincipal(identity);
					var ticket = new AuthenticationTicket(principal, Scheme.Name);

					return AuthenticateResult.Success(ticket);
				}
			}
			catch (Exception ex)
			{
				LogErrorValidatingToken(Logger, ex);
			}

			// Reached both after a validation exception and when no matching connection was found.
			return AuthenticateResult.Fail("The provided authorization header is invalid.");
		}

        [LoggerMessage(LogLevel.Error, "Error validating WebSerial token.")]
        private static partial void LogErrorValidatingToken(ILogger logger, Exception ex);
    }
}
