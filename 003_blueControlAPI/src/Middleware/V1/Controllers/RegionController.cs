/*
 * Exposes regions as a value collection under middleware/V1/regions. The generic base does the
 * work and receives the person, door and org-unit settings view rights. Before serialization, each
 * region's label and description pass through optional translation.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json.Serialization.Metadata;
using BerechtigungsobjektId = blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId;

namespace blueControlAPI.Middleware.V1.Controllers;

[ApiController]
[Route("middleware/V1/regions")]
public sealed class RegionController(
	IApiEnvironment apiEnvironment,
	IRegionenManager dataManager,
	IBenutzergruppeBerechtigungenManager berechtigungsManager
) : ValueCollectionControllerBase<
	IRegionenManager,
	Region,
	RegionDto
>(apiEnvironment, dataManager, berechtigungsManager, [
	BerechtigungsobjektId.PersonenAnzeigen,
	BerechtigungsobjektId.TuerenAnzeigen,
	BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen
])
{
	protected override JsonTypeInfo<RegionDto> TypeInfoSingleResult => SerializerContext.RegionDto;

	protected override JsonTypeInfo<CollectionOf<RegionDto>> TypeInfoCollectionResult =>
		SerializerContext.CollectionOfRegionDto;

	/// <summary>
	/// Only Label and Description are translated; every other field of the DTO is returned
	/// unchanged.
	/// </summary>
	protected override void FinalizeDtoContents(RegionDto dto)
	{
		dto.Label = OptionallyTranslate(dto.Label);
		dto.Description = OptionallyTranslate(dto.Description);
	}
}
