/*
 * Lists person value collections, which are reserve-label rows with ids up to 5. Each row is
 * joined to the Person field-control entry for its field, so Active shows whether that field
 * appears in the list, wizard or details view. The generic base gets the label manager and two
 * permission ids. This class narrows the entity query and replaces the DTO query using the
 * injected field-control manager.
 */
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Middleware.V1.Controllers.PersonValueCollection;

[ApiController]
[Route("middleware/V1/persons/valueCollections")]
public sealed class PersonValueCollectionController
    : ValueCollectionControllerBase<
        Interface.DataManager.IPersonReserveBezeichnungenManager,
        Datamodell.DbModell.PersonReserveBezeichnung,
        ValueCollectionDto>
{
    /// <summary>
    /// Source of the field-control rows joined in EntityDtoQueryBase; it is set once in the
    /// constructor.
    /// </summary>
    private Interface.DataManager.IFeldsteuerungManager feldsteuerungManager;

    public PersonValueCollectionController(IApiEnvironment apiEnvironment, Interface.DataManager.IPersonReserveBezeichnungenManager dataManager,
        IBenutzergruppeBerechtigungenManager berechtigungsManager, Interface.DataManager.IFeldsteuerungManager feldsteuerungManager)
        : base(apiEnvironment, dataManager, berechtigungsManager,
            [BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenAnzeigen, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen])
    {
        this.feldsteuerungManager = feldsteuerungManager;
    }

    protected override JsonTypeInfo<ValueCollectionDto> TypeInfoSingleResult
        => SerializerContext.ValueCollectionDto;

    protected override JsonTypeInfo<CollectionOf<ValueCollectionDto>> TypeInfoCollectionResult
        => SerializerContext.CollectionOfValueCollectionDto;

    protected override IQueryable<Datamodell.DbModell.PersonReserveBezeichnung> EntityQueryBase
    {
        get
        {
            // Keeps ids up to 5, the only ids the join below maps to a field id.
            // EntityDtoQueryBase builds on this property, so the limit applies there too.
            return base.EntityQueryBase.Where(prb => prb.Id <= 5);
        }
    }

    protected override IQueryable<ValueCollectionDto> EntityDtoQueryBase
    {
        get
        {
            // Inner join on an anonymous key of object id and field id. For example, a label row
            // with id 3 gets the key (Person, 27) and pairs with the field-control row for field
            // 27. A row with no matching entry is left out, and Active is true if Liste, Wizard or
            // Details is set. FeldId is cast to long? on both sides so the key types match.
            return EntityQueryBase
                .AsNoTracking()
                .Join(feldsteuerungManager.EntityQueryBase,
                    prb => new
                    {
                        ObjektId = Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Person,
                        FeldId = (prb.Id == 1) ? (long?)25 :
                                 (prb.Id == 2) ? 26 :
                                 (prb.Id == 3) ? 27 :
                                 (prb.Id == 4) ? 28 :
                                 (prb.Id == 5) ? 29 : null
                    },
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
    }
}
