/*
 * Serves the DfgKalender entries under api/dfgKalender through the generic CRUD base, using the
 * EinstellungenDfgSperrKalender permission objects for create, view, edit and delete. It adds one
 * endpoint that reports whether a Bezeichnung is already taken, so a client can check uniqueness
 * before saving.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json.Serialization.Metadata;
namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/dfgKalender")]
public sealed class DfgKalenderController : CRUDController<DfgKalender, DfgKalenderDTO>
{
    /// <summary>
    /// The four permission objects are passed in the order create, view, edit, delete.
    /// </summary>
    public DfgKalenderController(IApiEnvironment apiEnvironment, IDfgKalenderManager dataManager)
    : base(apiEnvironment, dataManager, BerechtigungsobjektId.EinstellungenDfgSperrKalenderHinzufuegen, BerechtigungsobjektId.EinstellungenDfgSperrKalenderAnzeigen,
           BerechtigungsobjektId.EinstellungenDfgSperrKalenderBearbeiten, BerechtigungsobjektId.EinstellungenDfgSperrKalenderLoeschen)
    { }
    protected override JsonTypeInfo<DfgKalenderDTO> TypeInfoSingleResult => SerializerContext.DfgKalenderDTO;
    protected override JsonTypeInfo<PagedResult<DfgKalenderDTO>> TypeInfoPagedResult => SerializerContext.PagedResultDfgKalenderDTO;
    protected override JsonTypeInfo<List<DfgKalenderDTO>> TypeInfoListResult => SerializerContext.ListDfgKalenderDTO;
    /// <summary>
    /// POST with the queried value in the body, guarded by the view permission instead of a create
    /// or edit one.
    /// </summary>
    [HttpPost("exists/Bezeichnung")]
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenDfgSperrKalenderAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
    {
        // Looks up the id of an entry whose Bezeichnung equals the queried value; FromOptional
        // wraps the value together with that lookup result.
        var result = await DataManager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue, cancellationToken: cancellationToken);
        return TypedResultsMethods.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, result), SerializerContext.UniqueCheckResultDTOString);
    }
}
