/*
 * Exposes Mandant records under api/mandanten through the generic CRUDController, wiring the four
 * Mandanten permission objects for add, view, edit and delete. The create and update endpoints are
 * overridden only to attach a license check for the Mandantensteuerung module, and then they
 * delegate unchanged to the base. A separate endpoint reports whether a Bezeichnung is already
 * used by some Mandant.
 */
using System.Collections.Generic;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Helper.HttpResults;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Helper.Extensions;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/mandanten")]
public sealed class MandantenController : CRUDController<Mandant, MandantDTO>
{
    public MandantenController(IApiEnvironment apiEnvironment, IMandantenManager dataManager)
        : base(
            apiEnvironment,
            dataManager,
            BerechtigungsobjektId.MandantenHinzufuegen,
            BerechtigungsobjektId.MandantenAnzeigen,
            BerechtigungsobjektId.MandantenBearbeiten,
            BerechtigungsobjektId.MandantenLoeschen
        )
    {
    }

    /// <summary>
    /// These overrides give the base class the source-generated JSON type info from
    /// SerializerContext, used when serializing single, paged and list results.
    /// </summary>
    protected override JsonTypeInfo<MandantDTO> TypeInfoSingleResult => SerializerContext.MandantDTO;
    protected override JsonTypeInfo<PagedResult<MandantDTO>> TypeInfoPagedResult => SerializerContext.PagedResultMandantDTO;
    protected override JsonTypeInfo<List<MandantDTO>> TypeInfoListResult => SerializerContext.ListMandantDTO;

    #region Create Update
    
    /// <summary>
    /// Only Post, Put and PutBulk are overridden in this class to add the license attribute.
    /// </summary>
    [CheckLicenseModuleActive(LizenzDTO.Modulnummern.Mandantensteuerung)]
    public override Task<Results<JsonCreatedResult<MandantDTO>, BadRequest, ForbidHttpResult>> Post([FromBody] MandantDTO entity)
    {
        return base.Post(entity);
    }
    
    [CheckLicenseModuleActive(LizenzDTO.Modulnummern.Mandantensteuerung)]
    public override Task<Results<NoContent, ForbidHttpResult, NotFound>> Put(long id, MandantDTO entity)
    {
        return base.Put(id, entity);
    }
    
    [CheckLicenseModuleActive(LizenzDTO.Modulnummern.Mandantensteuerung)]
    public override Task<NoContent> PutBulk(IEnumerable<MandantDTO> dtoList)
    {
        return base.PutBulk(dtoList);
    }

    #endregion
    #region Check

    /// <summary>
    /// Guarded by the view permission rather than add or edit, so any user allowed to view
    /// Mandanten can check names.
    /// </summary>
    [HttpPost("exists/Bezeichnung")]
    [CheckBerechtigung(BerechtigungsobjektId.MandantenAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(
        UniqueCheckRequestDTO<string> query,
        CancellationToken cancellationToken
    )
    {
        // Looks up the id of a Mandant whose Bezeichnung equals the queried value. FromOptional
        // turns that lookup result, together with the queried value, into the response DTO.
        var idResult = await DataManager.EntityDbSet.GetIdWithFilterAsync(
            e => e.Bezeichnung == query.QueriedValue,
            cancellationToken: cancellationToken
        );
        
        return TypedResults.Ok(
            UniqueCheckResultDTO.FromOptional(query.QueriedValue, idResult),
            SerializerContext.UniqueCheckResultDTOString
        );
    }

    #endregion
    
}
