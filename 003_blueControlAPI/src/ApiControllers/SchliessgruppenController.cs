/*
 * Provides create, read, update and delete endpoints for Schliessgruppe records, shaped as
 * WertemengeDTO, through the generic CRUD base. It also adds a check of whether a Bezeichnung is
 * already taken. The base receives the manager and four org-unit settings permissions, and this
 * class adds only serializer metadata and the uniqueness endpoint.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json.Serialization.Metadata;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Interface.DataManager;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/schliessgruppen")]
public sealed class SchliessgruppenController : CRUDController<Schliessgruppe, WertemengeDTO>
{
    /// <summary>
    /// The four permission ids are passed positionally as add, show, edit and delete, so their
    /// order has to match the base constructor's parameters.
    /// </summary>
    public SchliessgruppenController(IApiEnvironment apiEnv, ISchliessgruppenManager manager)
        : base(apiEnv, manager
            , BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenHinzufuegen
            , BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen
            , BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenBearbeiten
            , BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenLoeschen)
    {
    }


    #region Hooks

    /// <summary>
    /// These overrides supply source-generated serializer metadata for single, paged and list
    /// replies.
    /// </summary>
    protected override JsonTypeInfo<WertemengeDTO> TypeInfoSingleResult => SerializerContext.WertemengeDTO;

    protected override JsonTypeInfo<PagedResult<WertemengeDTO>> TypeInfoPagedResult => SerializerContext.PagedResultWertemengeDTO;

    protected override JsonTypeInfo<List<WertemengeDTO>> TypeInfoListResult => SerializerContext.ListWertemengeDTO;

    #endregion

    #region Unique Check

    /// <summary>
    /// Only the view permission is needed, so anyone who may view org units can probe a name before
    /// creating or renaming one.
    /// </summary>
    [HttpPost("exists/Bezeichnung")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
    {
        // Looks up the id of a record whose Bezeichnung equals the queried value. The optional
        // result is empty when nothing matches, and FromOptional turns either case into the reply.
        OptionalResult<long?> recordId = await DataManager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue, cancellationToken: cancellationToken);

        return Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, recordId), SerializerContext.UniqueCheckResultDTOString);
    }

    #endregion
}
