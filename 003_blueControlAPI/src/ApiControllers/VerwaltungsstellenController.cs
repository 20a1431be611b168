/*
 * Provides create, read, update and delete endpoints for Verwaltungsstelle entities, shown as
 * WertemengeDTO, through the generic CRUDController. It supplies the permission objects and the
 * JSON type metadata for single, paged and list results. It also adds a check of whether a
 * Bezeichnung is already in use.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json.Serialization.Metadata;
using System.Threading;
using System.Threading.Tasks;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using blueControlAPI.Helper.HttpResults;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// The four permission ids all have the same type, so swapping their order would silently swap
/// which permission guards which operation.
/// </summary>
[ApiController]
[Route("api/verwaltungsstellen")]
public sealed class VerwaltungsstellenController(IApiEnvironment apiEnv, IVerwaltungsstellenManager manager) :
    CRUDController<Verwaltungsstelle, WertemengeDTO>(
            apiEnv, manager,
            BerechtigungsobjektId.EinstellungenOrgEinheitenHinzufuegen,
            BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen,
            BerechtigungsobjektId.EinstellungenOrgEinheitenBearbeiten,
            BerechtigungsobjektId.EinstellungenOrgEinheitenLoeschen)
{
    /// <summary>
    /// These overrides hand the base class the serializer-context metadata for each of its three
    /// result shapes.
    /// </summary>
    protected override JsonTypeInfo<WertemengeDTO> TypeInfoSingleResult
        => SerializerContext.WertemengeDTO;

    protected override JsonTypeInfo<PagedResult<WertemengeDTO>> TypeInfoPagedResult
        => SerializerContext.PagedResultWertemengeDTO;

    protected override JsonTypeInfo<List<WertemengeDTO>> TypeInfoListResult
        => SerializerContext.ListWertemengeDTO;

    /// <summary>
    /// This check is a POST with the value in the body and needs only the view permission.
    /// </summary>
    [HttpPost("exists/Bezeichnung")]
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(
        UniqueCheckRequestDTO<string> query,
        CancellationToken cancellationToken
    )
    {
        // Exact equality on Bezeichnung; the result is the id of a matching entity, if there is
        // one, which FromOptional turns into the in-use answer.
        var e = await DataManager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue, cancellationToken: cancellationToken);
        return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, e), SerializerContext.UniqueCheckResultDTOString);
    }
}
