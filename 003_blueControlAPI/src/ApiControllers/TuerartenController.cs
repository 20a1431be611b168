using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Mvc;
// ReSharper disable UnusedType.Global

namespace blueControlAPI.ApiControllers;

/// <summary>
/// Provides endpoints for getting and searching door types.
/// </summary>
/// <param name="apiEnv">The API environment.</param>
/// <param name="manager">The manager pertaining to door types</param>
[ApiController]
[Route("api/tuerarten")]
public sealed class TuerartenController(IApiEnvironment apiEnv, ITuerartenManager manager)
    : ReadController<Tuerart, WertemengeDTO>(apiEnv, manager, 
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen)
{
    /// <summary>
    /// Gets the JSON type information for <see cref="WertemengeDTO"/>.
    /// </summary>
    protected override JsonTypeInfo<WertemengeDTO> TypeInfoSingleResult =>
        SerializerContext.WertemengeDTO;

    /// <summary>
    /// Gets the JSON type information for PagedResult&lt;WertemengeDTO&gt;.
    /// </summary>
    protected override JsonTypeInfo<PagedResult<WertemengeDTO>> TypeInfoPagedResult =>
        SerializerContext.PagedResultWertemengeDTO;

    /// <summary>
    /// Returns a result in both cases, name found or not, so the client can check uniqueness before
    /// saving. Read permission is enough, because nothing is changed.
    /// </summary>
    [HttpPost("exists/Bezeichnung")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
    {
        // An exact equality filter on Bezeichnung. Whether the match ignores case depends on the
        // database collation, not on this code. A null QueriedValue is passed through as it is.
        OptionalResult<long?> record = await DataManager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue, cancellationToken: cancellationToken);

        // The queried value is echoed back with the optional id, so the client can match the
        // answer to its input and see which record already holds the name.
        return TypedResultsMethods.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, record), SerializerContext.UniqueCheckResultDTOString);
    }
}
