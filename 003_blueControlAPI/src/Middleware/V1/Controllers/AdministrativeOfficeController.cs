/*
 * Exposes Verwaltungsstelle records at the administrative-offices route as LabeledValueDto values.
 * The inherited ValueCollectionControllerBase does the request handling, and this class supplies
 * only the data manager, the permission objects and the JSON metadata for single and collection
 * results.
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
[Route("middleware/V1/administrativeOffices")]
public sealed class AdministrativeOfficeController : ValueCollectionControllerBase<IVerwaltungsstellenManager, Verwaltungsstelle, LabeledValueDto>
{
	/// <summary>
	/// Both permission objects go to the base constructor as one list, and the base decides how
	/// they are checked.
	/// </summary>
	public AdministrativeOfficeController(IApiEnvironment apiEnvironment, IVerwaltungsstellenManager dataManager, IBenutzergruppeBerechtigungenManager berechtigungsManager)
		: base(apiEnvironment, dataManager, berechtigungsManager, [BerechtigungsobjektId.PersonenAnzeigen, BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen])
	{
	}

	/// <summary>
	/// The shared serializer context must expose metadata for LabeledValueDto and for its
	/// collection wrapper, or this class does not compile.
	/// </summary>
	protected override JsonTypeInfo<LabeledValueDto> TypeInfoSingleResult => MiddlewareControllerBase.SerializerContext.LabeledValueDto;

	protected override JsonTypeInfo<CollectionOf<LabeledValueDto>> TypeInfoCollectionResult => MiddlewareControllerBase.SerializerContext.CollectionOfLabeledValueDto;
}
