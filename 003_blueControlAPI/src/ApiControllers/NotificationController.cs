/*
 * Returns the notifications for the dashboard as a JSON list, available only to users holding the
 * Dashboard permission.
 */
using System.Collections.Generic;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Mvc;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/benachrichtigung")]
public sealed class NotificationController : FrontendControllerBase
{
    private INotificationManager _notificationManager;

    public NotificationController(IApiEnvironment apiEnv, INotificationManager manager) : base(apiEnv)
    {
        _notificationManager = manager;
    }

    [HttpGet("benachrichtigungen")]
    [CheckBerechtigung(Dashboard)]
    public async Task<JsonOkResult<List<NotificationDTO>>> GetAsync()
    {
        // The manager decides which notifications are returned, and the list is serialized with
        // its source-generated type info.
        var notifications = await _notificationManager.GetNotificationsAsync();
        return TypedResults.Ok(notifications, SerializerContext.ListNotificationDTO);
    }
}
