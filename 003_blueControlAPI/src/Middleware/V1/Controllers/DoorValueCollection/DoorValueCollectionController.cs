/*
 * Lists door reserve labels as value collections on the middleware V1 route and gives the base
 * controller two permission object ids. Only the first five labels are exposed. Each label is
 * joined to its door field-control row, and it counts as active when any of that row's Liste,
 * Wizard or Details flags is set.
 */
namespace blueControlAPI.Middleware.V1.Controllers.DoorValueCollection;

using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

/// <summary>
/// Controller für Türreservebezeichnungen
/// </summary>
[ApiController]
[Route("middleware/V1/doors/valueCollections")]
public sealed class DoorValueCollectionController(IApiEnvironment apiEnvironment, ITuerReserveBezeichnungenManager dataManager,
    IBenutzergruppeBerechtigungenManager berechtigungsManager, IFeldsteuerungManager feldsteuerungManager)
    : ValueCollectionControllerBase<ITuerReserveBezeichnungenManager, TuerReserveBezeichnung, ValueCollectionDto>(apiEnvironment, dataManager, berechtigungsManager,
        [BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerenAnzeigen, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen])
{
    protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<ValueCollectionDto> TypeInfoSingleResult => SerializerContext.ValueCollectionDto;

    protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<CollectionOf<ValueCollectionDto>> TypeInfoCollectionResult => SerializerContext.CollectionOfValueCollectionDto;

    /// <summary>
    /// Ids above 5 are cut off because the join key below maps only ids 1 to 5 to a field id.
    /// </summary>
    protected override IQueryable<TuerReserveBezeichnung> EntityQueryBase => base.EntityQueryBase.Where(prb => prb.Id <= 5);

    /// <summary>
    /// As an inner join, this leaves out any label that has no matching field-control row.
    /// </summary>
    protected override IQueryable<ValueCollectionDto> EntityDtoQueryBase
    => EntityQueryBase
        .AsNoTracking()
        .Join(feldsteuerungManager.EntityQueryBase,
            prb => new { ObjektId = FeldsteuerungDTO.FeldsteuerungObjektId.Tuer, FeldId =
                prb.Id == 1 ? 12L :
                prb.Id == 2 ? 13L :
                prb.Id == 3 ? 14L :
                prb.Id == 4 ? 15L :
                prb.Id == 5 ? (long?)16L :
                null },
            fs => new { fs.ObjektId, FeldId = (long?)fs.FeldId },
            (prb, fs) => new ValueCollectionDto
            {
                Id = prb.Id,
                Label = prb.Bezeichnung,
                Description = prb.Beschreibung,
                ChangedAt = prb.Geaendert,
                Active = fs.Liste || fs.Wizard || fs.Details
            });
}
