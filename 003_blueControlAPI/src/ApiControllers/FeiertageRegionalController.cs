/*
 * Exposes FeiertagRegional records under api/feiertageregional by way of the generic
 * CRUDController. It uses the same four holiday permissions as the general holiday controller, in
 * the order Hinzufuegen, Anzeigen, Bearbeiten, Loeschen. The type-info overrides supply serializer
 * metadata for single, paged and list responses. Post is the only overridden action: it runs the
 * validator's holiday count check for the entity's RegionId and then hands over to the base
 * implementation.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json.Serialization.Metadata;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// Feiertage Regionalstufe anzeigen.
/// </summary>
/// <param name="apiEnv"></param>
/// <param name="manager"></param>
/// <param name="validator"></param>
[ApiController]
[Route("api/feiertageregional")]
public sealed class FeiertageRegionalController(IApiEnvironment apiEnv, IFeiertageRegionalManager manager, IFeiertageValidator validator) : CRUDController<FeiertagRegional, FeiertagRegionalDTO>(apiEnv, manager, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFeiertageHinzufuegen, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFeiertageAnzeigen, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFeiertageBearbeiten, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFeiertageLoeschen)
{
    /// <summary>
    /// This is used only in Post. Every other inherited action runs without this validator.
    /// </summary>
    private readonly IFeiertageValidator _validator = validator;

    /// <inheritdoc/>
    protected override JsonTypeInfo<FeiertagRegionalDTO> TypeInfoSingleResult => SerializerContext.FeiertagRegionalDTO;

    /// <inheritdoc/>
    protected override JsonTypeInfo<PagedResult<FeiertagRegionalDTO>> TypeInfoPagedResult => SerializerContext.PagedResultFeiertagRegionalDTO;

    /// <inheritdoc/>
    protected override JsonTypeInfo<List<FeiertagRegionalDTO>> TypeInfoListResult => SerializerContext.ListFeiertagRegionalDTO;

    /// <inheritdoc/>
    public override Task<Results<JsonCreatedResult<FeiertagRegionalDTO>, BadRequest, ForbidHttpResult>> Post(FeiertagRegionalDTO entity)
    {
        // The count is checked per region, using the RegionId carried by the posted entity, and
        // this runs before the inherited create logic. The check's return value is not read here.
        _validator.ValidateFeiertagCountForRegion(entity, entity.RegionId);
        // Creation itself and the choice among Created, BadRequest and Forbid results are left to
        // CRUDController.
        return base.Post(entity);
    }
}
