/*
 * Company controller under api/firmen that derives from the CRUD base class and passes it the
 * manager and four permission object ids, one each for add, view, edit and delete. Its own action
 * tells the client whether a Bezeichnung is already used, reading the id straight from the
 * manager's entity set.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

using Microsoft.AspNetCore.Mvc;

using System.Text.Json.Serialization.Metadata;

using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/firmen")]
public sealed class FirmenController : CRUDController<Firma, FirmaDTO>
{
    public FirmenController(IApiEnvironment apiEnv, IFirmenManager manager) : base(apiEnv, manager, BerechtigungsobjektId.EinstellungenFirmenHinzufuegen, BerechtigungsobjektId.EinstellungenFirmenAnzeigen, BerechtigungsobjektId.EinstellungenFirmenBearbeiten, BerechtigungsobjektId.EinstellungenFirmenLoeschen)
    {
    }

    protected override JsonTypeInfo<FirmaDTO> TypeInfoSingleResult => SerializerContext.FirmaDTO;
    protected override JsonTypeInfo<PagedResult<FirmaDTO>> TypeInfoPagedResult => SerializerContext.PagedResultFirmaDTO;
    protected override JsonTypeInfo<List<FirmaDTO>> TypeInfoListResult => SerializerContext.ListFirmaDTO;


    /// <summary>
    /// POST carries the queried value in the body; the attribute requires only the view permission,
    /// not add or edit.
    /// </summary>
    [HttpPost("exists/Bezeichnung")]
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenFirmenAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
    {
        // Fetches the id of a company whose Bezeichnung equals the queried value, passing on the
        // request's cancellation token.
        OptionalResult<long?> optionalId = await DataManager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue, cancellationToken: cancellationToken);
        // FromOptional pairs the queried value with that lookup result, serialized with the
        // string-specialised metadata from FrontendControllerBase.
        return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, optionalId), FrontendControllerBase.SerializerContext.UniqueCheckResultDTOString);
    }
}
