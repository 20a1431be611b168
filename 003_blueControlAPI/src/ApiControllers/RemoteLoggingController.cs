/*
 * Lets the frontend read, switch and probe remote log shipping, with every step delegated to a
 * remote logging service that the constructor resolves from the API environment. Switching on
 * first decides whether the supplied token has to be proven by a live connection test. A failed
 * test is turned into a specific exception, and nothing is activated. Both reading and switching
 * end by returning the service's current status, so callers see the state after any change.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Helper.Logging;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Logging;
using CommandLine;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Graph.Chats.GetAllMessages;
using Serilog;
using System.Numerics;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// Endpoints to switch remote log shipping on and off, read its status and test its connection.
/// Only switching it on or off checks a user-group permission.
/// </summary>
[ApiController]
[Route("api/remote-logging")]
public sealed class RemoteLoggingController : FrontendControllerBase
{
    private readonly IRemoteLoggingService _remoteLoggingService;

    public RemoteLoggingController(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
        // The service is resolved from the environment here rather than taken as a constructor
        // parameter.
        _remoteLoggingService = apiEnvironment.ResolveService<IRemoteLoggingService>();
    }

    [HttpGet]
    public JsonOkResult<RemoteLoggingStatusDTO> GetStatus()
    {
        RemoteLoggingStatusDTO remoteLoggingStatusDTO = _remoteLoggingService.GetStatus();

        return Ok(remoteLoggingStatusDTO, SerializerContext.RemoteLoggingStatusDTO);
    }

    [HttpPut]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ServiceBearbeiten)]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    public async Task<JsonOkResult<RemoteLoggingStatusDTO>> ChangeStatus([FromQuery, BindRequired] bool active, [FromQuery] string token)
    {
        if (active)
        {
            SeqSettings seqSettings = _remoteLoggingService.GetRemoteLoggingConfiguration();
            // The test is skipped only when the token equals the configured ApiKey and shipping is
            // already active. Re-sending the stored key while active goes straight to
            // ActivateAsync; the same key while inactive, or any other key, is tested first.
            var needsTokenValidation = token != seqSettings.ApiKey || !_remoteLoggingService.GetStatus().Active;

            if (needsTokenValidation)
            {
                RemoteLoggingConnectionTestResult testResult = await _remoteLoggingService.TestConnectionAsync(token);

                // Only the four listed failure results throw. Any other result, Success included,
                // leaves the switch and falls through to activation.
                switch (testResult)
                {
                    case RemoteLoggingConnectionTestResult.NotConfigured:
                        {
                            throw new RemoteLoggingNotConfigured();
                        }
                    case RemoteLoggingConnectionTestResult.ConfigurationInvalid:
                        {
                            throw new RemoteLoggingConfigurationInvalid();
                        }
                    case RemoteLoggingConnectionTestResult.ConnectionFailed:
                        {
                            throw new RemoteLoggingConnectionFailed();
                        }
                    case RemoteLoggingConnectionTestResult.Unauthorized:
                        {
                            throw new RemoteLoggingUnauthorized();
                        }
                }
            }

            await _remoteLoggingService.ActivateAsync(token);
        }
        else
        {
            // Switching off runs no connection test but still hands the token to the service.
            await _remoteLoggingService.DeactivateAsync(token);
        }

        // The status is read again after the change rather than built from the request, so the
        // reply shows what the service now reports.
        RemoteLoggingStatusDTO remoteLoggingStatusDTO = _remoteLoggingService.GetStatus();

        return Ok(remoteLoggingStatusDTO, SerializerContext.RemoteLoggingStatusDTO);
    }

    [HttpGet("test-connection")]
    public async Task<JsonOkResult<bool>> TestConnection(string? token)
    {
        RemoteLoggingConnectionTestResult testResult = await _remoteLoggingService.TestConnectionAsync(token);
        // Every result other than Success maps to false here, and unlike ChangeStatus no failure
        // is raised as an exception.
        var queryIsSuccessfull = testResult == RemoteLoggingConnectionTestResult.Success;

        return Ok(queryIsSuccessfull, SerializerContext.Boolean);
    }

}
