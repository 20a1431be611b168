/*
 * Organisational-unit controller under api/firmeneinheiten, built on the same CRUD base as the
 * company controller with its own four OrgEinheiten permission object ids. Its only own action
 * reports whether a Bezeichnung is already taken by an existing unit.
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
[Route("api/firmeneinheiten")]
public sealed class FirmeneinheitenController : CRUDController<Firmeneinheit, FirmeneinheitDTO>
{
    public FirmeneinheitenController(IApiEnvironment apiEnv, IFirmeneinheitenManager manager) : base(apiEnv, manager, BerechtigungsobjektId.EinstellungenOrgEinheitenHinzufuegen, BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen, BerechtigungsobjektId.EinstellungenOrgEinheitenBearbeiten, BerechtigungsobjektId.EinstellungenOrgEinheitenLoeschen)
    {
    }

    protected override JsonTypeInfo<FirmeneinheitDTO> TypeInfoSingleResult => SerializerContext.FirmeneinheitDTO;
    protected override JsonTypeInfo<PagedResult<FirmeneinheitDTO>> TypeInfoPagedResult => SerializerContext.PagedResultFirmeneinheitDTO;
    protected override JsonTypeInfo<List<FirmeneinheitDTO>> TypeInfoListResult => SerializerContext.ListFirmeneinheitDTO;

    /// <summary>
    /// Guarded by the view permission for org units; the value to check travels in the POST body as
    /// a UniqueCheckRequestDTO.
    /// </summary>
    [HttpPost("exists/Bezeichnung")]
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
    {
        // Searches the Firmeneinheit entities for a row with exactly the queried Bezeichnung and
        // returns its id wrapped in OptionalResult.
        OptionalResult<long?> optionalId = await DataManager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue, cancellationToken: cancellationToken);
        // The check result uses the shared UniqueCheckResultDTOString metadata rather than this
        // controller's TypeInfo properties, which cover only FirmeneinheitDTO shapes.
        return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, optionalId), FrontendControllerBase.SerializerContext.UniqueCheckResultDTOString);
    }
}
