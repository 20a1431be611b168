/*
 * Serves Tuergruppe records as WertemengeDTO through the generic endpoints inherited from
 * CRUDController, which receives the manager and four permission ids from the org-unit settings
 * group. The three type-info overrides give the base class source-generated JSON metadata for
 * single, paged and list responses. One extra POST endpoint checks whether a Bezeichnung is
 * already taken by querying the manager's entity set directly.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Text.Json.Serialization.Metadata;
using System.Threading;
using System.Threading.Tasks;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/tuergruppen")]
public sealed class TuergruppenController
    : CRUDController<Tuergruppe, WertemengeDTO>
{
    /// <summary>
    /// The four permission ids are passed by position, so their order must match the base
    /// constructor's parameters.
    /// </summary>
    public TuergruppenController(
        IApiEnvironment apiEnv,
        ITuergruppenManager manager)
        : base(apiEnv,
               manager,
               BerechtigungsobjektId.EinstellungenOrgEinheitenHinzufuegen,
               BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen,
               BerechtigungsobjektId.EinstellungenOrgEinheitenBearbeiten,
               BerechtigungsobjektId.EinstellungenOrgEinheitenLoeschen)
    {
    }

    protected override JsonTypeInfo<WertemengeDTO> TypeInfoSingleResult
        => SerializerContext.WertemengeDTO;

    protected override JsonTypeInfo<PagedResult<WertemengeDTO>> TypeInfoPagedResult
        => SerializerContext.PagedResultWertemengeDTO;

    protected override JsonTypeInfo<List<WertemengeDTO>> TypeInfoListResult
        => SerializerContext.ListWertemengeDTO;


    /// <summary>
    /// Guarded by the view permission only, so any caller allowed to view can check names.
    /// </summary>
    [HttpPost("exists/Bezeichnung")]
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(
        UniqueCheckRequestDTO<string> query,
        CancellationToken cancellationToken)
    {
        // Matches on exact equality of Bezeichnung and yields an optional id, which FromOptional
        // combines with the queried value to build the response.
        var result = await DataManager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue, cancellationToken: cancellationToken);

        return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, result),
            SerializerContext.UniqueCheckResultDTOString);
    }
}
