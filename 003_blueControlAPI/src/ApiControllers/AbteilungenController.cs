/*
 * Serves the Abteilung entity at api/abteilungen through the shared CRUD base controller, which
 * receives the data manager and the permission ids and uses WertemengeDTO as the transfer shape.
 * The three overridden properties give the base the source-generated JSON metadata for single,
 * paged and list responses. The one extra endpoint checks whether a Bezeichnung is already taken,
 * for uniqueness checks before saving.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json.Serialization.Metadata;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/abteilungen")]
public sealed class AbteilungenController : CRUDController<Abteilung, WertemengeDTO>
{
    /// <summary>
    /// The four permission ids go to the base in the order add, view, edit, delete, so reordering
    /// them would attach the wrong permission to an operation.
    /// </summary>
    public AbteilungenController(IApiEnvironment apiEnv, IAbteilungenManager manager) : base(apiEnv, manager, BerechtigungsobjektId.EinstellungenOrgEinheitenHinzufuegen, BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen, BerechtigungsobjektId.EinstellungenOrgEinheitenBearbeiten, BerechtigungsobjektId.EinstellungenOrgEinheitenLoeschen)
    { }

    /// <summary>
    /// Returns the source-generated serializer metadata rather than relying on reflection, so each
    /// response type must have a matching entry in SerializerContext.
    /// </summary>
    protected override JsonTypeInfo<WertemengeDTO> TypeInfoSingleResult
    {
        get
        {
            return SerializerContext.WertemengeDTO;
        }
    }
    protected override JsonTypeInfo<PagedResult<WertemengeDTO>> TypeInfoPagedResult
    {
        get
        {
            return SerializerContext.PagedResultWertemengeDTO;
        }
    }
    protected override JsonTypeInfo<List<WertemengeDTO>> TypeInfoListResult
    {
        get
        {
            return SerializerContext.ListWertemengeDTO;
        }
    }

    [HttpPost("exists/Bezeichnung")]
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
    {
        // Looks up the id of any Abteilung whose Bezeichnung equals the queried value exactly,
        // with default passed for the second parameter.
        var check = await DataManager.EntityDbSet.GetIdWithFilterAsync( e =>e.Bezeichnung == query.QueriedValue, default, cancellationToken);
        // FromOptional pairs the queried value with the id that may have been found, so the caller
        // learns whether the Bezeichnung is free or which entity holds it.
        return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, check), SerializerContext.UniqueCheckResultDTOString);
    }
}
