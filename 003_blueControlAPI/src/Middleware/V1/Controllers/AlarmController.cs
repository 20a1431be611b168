/*
 * Exposes Alarm records at the alarms route as AlarmDto values through
 * ValueCollectionControllerBase, which gets the alarm manager, one permission object and the JSON
 * metadata for single and collection results.
 */
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.AspNetCore.Mvc;
using BerechtigungsobjektId = blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId;

namespace blueControlAPI.Middleware.V1.Controllers;

[ApiController]
[Route("middleware/V1/alarms")]
public sealed class AlarmController : ValueCollectionControllerBase<IAlarmeManager, Alarm, AlarmDto>
{
	/// <summary>
	/// Only the permission for showing alarm messages is passed, so the list the base gets here has
	/// one entry, not the two the administrative office controller passes.
	/// </summary>
	public AlarmController(IApiEnvironment apiEnvironment, IAlarmeManager dataManager, IBenutzergruppeBerechtigungenManager berechtigungsManager)
		: base(apiEnvironment, dataManager, berechtigungsManager, [BerechtigungsobjektId.AlarmmeldungenAnzeigen])
	{
	}

	protected override JsonTypeInfo<AlarmDto> TypeInfoSingleResult => MiddlewareControllerBase.SerializerContext.AlarmDto;

	protected override JsonTypeInfo<CollectionOf<AlarmDto>> TypeInfoCollectionResult => MiddlewareControllerBase.SerializerContext.CollectionOfAlarmDto;
}
