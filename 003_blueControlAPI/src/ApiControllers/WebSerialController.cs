/*
 * Accepts a WebSocket at api/webserial/connect for a serial device identified by vendor and
 * product id. Before accepting, it checks that the request asks for the WebSerial subprotocol,
 * that the caller has a claims identity, and that the device is supported. It then gets a
 * connection id in one of two ways: by upgrading a transient connection named in a token claim,
 * after setting the environment's anlagen id and user, or by registering a new connection for the
 * environment's user principal and session. With an id in hand, the stream task is started, the
 * socket is accepted, and the connection manager handles the socket. Each failure sets 400, 401 or
 * 409 and returns without accepting the socket.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker.Authentication;
using blueControlAPI.WebSerial.Connection;
using blueControlAPI.WebSerial.StreamTask;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.ApiControllers
{
    [ApiController]
    [Route("api/webserial")]
    [Authorize(AuthenticationSchemes = "Bearer,WebSerial")]
    [ApiExplorerSettings(IgnoreApi = true)]

    public partial class WebSerialController : AnyController
    {
        /// <summary>
        /// The client must request this subprotocol, and it is echoed back on accept; requests
        /// without it get 400.
        /// </summary>
        private const string WebSocketWebSerialProtocol = "urn.cytanex.blueevo.webserial";
        private readonly IWebSerialConnectionManager _connectionManager;
        private readonly IWhCommWebSerialStreamTasksService _commWebSerialStreamTasksService;
        private readonly ILogger<WebSerialController> _logger;

        public WebSerialController(IApiEnvironment apiEnvironment, IWebSerialConnectionManager connectionManager, IWhCommWebSerialStreamTasksService commWebSerialStreamTasksService, ILogger<WebSerialController> logger) : base(apiEnvironment)
        {
            this._connectionManager = connectionManager;
            this._commWebSerialStreamTasksService = commWebSerialStreamTasksService;
            this._logger = logger;
        }

        /// <summary>
        /// The checks run in a fixed order: protocol, identity, device support, then connection id,
        /// and the first failure ends the request.
        /// </summary>
        [Route("connect")]
        public async Task ConnectAsync(ushort serialPortDeviceVendorId, ushort serialPortDeviceProductId, CancellationToken cancellationToken)
        {
            // 1. Only WebSocket requests for the WebSerial protocol are accepted
            if (!HttpContext.WebSockets.IsWebSocketRequest || !HttpContext.WebSockets.WebSocketRequestedProtocols.Contains(WebSocketWebSerialProtocol))
            {
                // Non-WebSocket or wrong-subprotocol requests are rejected here, before any claim
                // parsing or device lookup.
                HttpContext.Response.StatusCode = StatusCodes.Status400BadRequest;
                return;
            }

            // 2. Check authentication and userinfo
            if (HttpContext?.User?.Identity is not ClaimsIdentity claimsIdentity)
            {
                HttpContext.Response.StatusCode = StatusCodes.Status401Unauthorized;
                return;
            }

            // 3. Check whether requested device is supported
            var serialPortDeviceInfo = new SerialPortDeviceInfo(serialPortDeviceVendorId, serialPortDeviceProductId);

            if (!serialPortDeviceInfo.IsSupportedBlueEvoDeviceForWebSerial())
            {
                // Logs the rejected vendor and product ids at information level.
                LogUnsupportedDeviceAttemptedToConnect(this._logger, serialPortDeviceVendorId, serialPortDeviceProductId);
                HttpContext.Response.StatusCode = StatusCodes.Status400BadRequest;
                return;
            }

            // 4. Parse authentication token
            var connectionIdFromToken = claimsIdentity.Claims.FirstOrDefault(claim => claim.Type == "urn.cytanex.webserialconnectionid")?.Value;
            // Stays null when neither path yields an id, which leads to the 401 below.
            String? connectionId = null;

            // The presence of the connection-id claim selects the transient-token path; without
            // it, the environment's user principal is used instead.
            if (!String.IsNullOrEmpty(connectionIdFromToken))
            {
                // Transient authentication tokens are permitted to initiate WebSerial connections.
                var databaseIdFromToken = claimsIdentity.Claims.FirstOrDefault(claim => claim.Type == "urn.cytanex.anlagenid")?.Value;
                var userIdFromToken = claimsIdentity.Claims.FirstOrDefault(claim => claim.Type == ClaimTypes.NameIdentifier)?.Value;
                connectionId = await this.GetExistingTransientConnectionForAuthenticationAsync(databaseIdFromToken, userIdFromToken, connectionIdFromToken, serialPortDeviceInfo);
            }
            else
            {
                var apiEnvironmentPrincipal = ApiEnvironment.GetUserPrincipal();

                // A principal without a session id leaves connectionId null, so the request ends
                // with 401 rather than 409.
                if (apiEnvironmentPrincipal is not null && apiEnvironmentPrincipal.UserSessionId is not null)
                {
                    if (!_connectionManager.TryAddConnection(apiEnvironmentPrincipal.AnlageId, apiEnvironmentPrincipal.UserId, apiEnvironmentPrincipal.UserSessionId, serialPortDeviceInfo, out var newConnectionId))
                    {
                        // A false result from TryAddConnection is reported as 409 Conflict.
                        HttpContext.Response.StatusCode = StatusCodes.Status409Conflict;
                        return;
                    }

                    connectionId = newConnectionId;
                }
            }

            // Covers both a failed transient upgrade and a missing principal or session.
            if (connectionId is null)
            {
                HttpContext.Response.StatusCode = StatusCodes.Status401Unauthorized;
                return;
            }

            // 5. Start stream task for whcomm service
            await this._commWebSerialStreamTasksService.StartWebSerialStreamTaskAsync(this.ApiEnvironment, connectionId, cancellationToken);

            // 6. Accept the WebSocket-connection
            using var webSocket = await HttpContext.WebSockets.AcceptWebSocketAsync(subProtocol: WebSocketWebSerialProtocol);

            // Runs only after the stream task for this connection id was started and awaited, and
            // after the socket was accepted; the using declaration disposes the socket once this
            // call returns.
            await _connectionManager.HandleWebSocketConnectionAsync(ApiEnvironment, connectionId, webSocket, cancellationToken);
        }

        /// <summary>
        /// Returns null on any failed step, which ConnectAsync turns into 401. The first check
        /// rejects an empty connection id, non-numeric ids, and an anlagen id below 1; for example
        /// "0" parses but fails anlagenId &lt; 1. The user id gets no range check.
        /// </summary>
        private async Task<String?> GetExistingTransientConnectionForAuthenticationAsync(String? datenbankIdFromToken, String? userIdFromToken, String connectionIdFromToken, SerialPortDeviceInfo serialPortDeviceInfo)
        {
            // 4.1 Parse user dependent parameters
            if (String.IsNullOrEmpty(connectionIdFromToken) || !Int64.TryParse(datenbankIdFromToken, out var anlagenId) || anlagenId < 1 || !Int64.TryParse(userIdFromToken, out var benutzerId))
            {
                return null;
            }

            // 4.2 Building necessary environment references
            ApiEnvironment.SetAnlagenId(anlagenId);

            // The anlage is read back after SetAnlagenId, and a differing id ends the transient
            // path with null.
            if (ApiEnvironment.GetAnlage().Id != anlagenId)
            {
                return null;
            }

            // 4.3 Check whether benutzer (still) exists and is eligible as active benutzer
            var authenticationWorker = ApiEnvironment.ResolveService<IAuthenticationWorker>();

            // Only a Benutzer result continues; any other result, including null, returns null.
            if (await authenticationWorker.CheckBenutzerLoginIsPossibleAsync(benutzerId) is not Benutzer benutzer)
            {
                return null;
            }

            // ConnectAsync later passes this same ApiEnvironment to the stream task service and
            // the connection manager, so they receive this user and anlagen id.
            ApiEnvironment.SetUser(benutzer);

            // Upgrade transient SerialPortConnection to the actually connected device.
            var upgradedConnectionId = _connectionManager.UpgradeTransientConnection(connectionIdFromToken, anlagenId, benutzerId, serialPortDeviceInfo);

            // May be null, in which case ConnectAsync answers 401.
            return upgradedConnectionId;
        }

        /// <summary>
        /// The LoggerMessage attribute generates the body of this partial method, with the message
        /// template and level declared here.
        /// </summary>
        [LoggerMessage(LogLevel.Information, "Unsupported device attempted to connect: VendorId={VendorId}, ProductId={ProductId}")]
        private static partial void LogUnsupportedDeviceAttemptedToConnect(ILogger<WebSerialController> logger, ushort vendorId, ushort productId);
    }
}
