/*
 * Provides CRUD endpoints for Gebaeude under api/gebaeude, reusing the generic controller with
 * WertemengeDTO as the only DTO type, plus a uniqueness check on Bezeichnung. The four permission
 * ids go to the base in the order Hinzufuegen, Anzeigen, Bearbeiten, Loeschen. The uniqueness
 * check requires only the Anzeigen permission, so a user who can view can ask whether a name is
 * taken.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.Text.Json.Serialization.Metadata;
using JetBrains.Annotations;
using blueControlAPI.Helper;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using blueControlAPI.Helper.HttpResults;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/gebaeude")]
public sealed class GebaeudeController : CRUDController<Gebaeude, WertemengeDTO>
{
    public GebaeudeController(IApiEnvironment apiEnv, IGebaeudeManager manager) : base(apiEnv, manager, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenHinzufuegen, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenBearbeiten, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenLoeschen)
    {
    }

    protected override JsonTypeInfo<WertemengeDTO> TypeInfoSingleResult => SerializerContext.WertemengeDTO;
    protected override JsonTypeInfo<PagedResult<WertemengeDTO>> TypeInfoPagedResult => SerializerContext.PagedResultWertemengeDTO;
    protected override JsonTypeInfo<List<WertemengeDTO>> TypeInfoListResult => SerializerContext.ListWertemengeDTO;

    /// <summary>
    /// Mapped to POST rather than GET, so the request DTO is read from the JSON body, which
    /// ApiController infers for this complex parameter.
    /// </summary>
    [HttpPost("exists/Bezeichnung")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
    {
        // Filters on exact string equality of Bezeichnung. The id of a matching row, if any, comes
        // back as an optional result, and the token lets the query stop when the request is
        // aborted.
        var idResult = await DataManager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue, cancellationToken: cancellationToken);
        // FromOptional combines the queried value with the optional id found by the filter, and
        // the result is written with its source-generated type info.
        return UniqueCheckResultDTO.FromOptional(query.QueriedValue, idResult).Ok(SerializerContext.UniqueCheckResultDTOString);
    }
}
