/*
 * Exposes FeiertagAllgemein records under api/feiertageallgemein by way of the generic
 * CRUDController. That controller gets the manager and the holiday permissions Hinzufuegen,
 * Anzeigen, Bearbeiten and Loeschen in that order. The three type-info overrides give the base
 * class serializer metadata for single, paged and list responses. Post is the only overridden
 * action: it runs the validator's holiday count check for the entity's LandId and then hands over
 * to the base implementation.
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
/// Feiertage Allgemein anzeigen.
/// </summary>
/// <param name="apiEnv"></param>
/// <param name="manager"></param>
/// <param name="validator"></param>
[ApiController]
[Route("api/feiertageallgemein")]
public sealed class FeiertageAllgemeinController(IApiEnvironment apiEnv, IFeiertageAllgemeinManager manager, IFeiertageValidator validator) : CRUDController<FeiertagAllgemein, FeiertagAllgemeinDTO>(apiEnv, manager, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFeiertageHinzufuegen, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFeiertageAnzeigen, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFeiertageBearbeiten, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFeiertageLoeschen)
{
    /// <summary>
    /// This is used only in Post. Every other inherited action runs without this validator.
    /// </summary>
    private readonly IFeiertageValidator _validator = validator;

    /// <inheritdoc/>
    protected override JsonTypeInfo<FeiertagAllgemeinDTO> TypeInfoSingleResult => SerializerContext.FeiertagAllgemeinDTO;

    /// <inheritdoc/>
    protected override JsonTypeInfo<PagedResult<FeiertagAllgemeinDTO>> TypeInfoPagedResult => SerializerContext.PagedResultFeiertagAllgemeinDTO;

    /// <inheritdoc/>
    protected override JsonTypeInfo<List<FeiertagAllgemeinDTO>> TypeInfoListResult => SerializerContext.ListFeiertagAllgemeinDTO;

    /// <inheritdoc/>
    public override Task<Results<JsonCreatedResult<FeiertagAllgemeinDTO>, BadRequest, ForbidHttpResult>> Post(FeiertagAllgemeinDTO entity)
    {
        // The check runs before base.Post, so it comes ahead of the inherited create logic. It is
        // keyed by the LandId inside the posted entity, and its return value is not read here.
        _validator.ValidateFeiertagCountForLand(entity, entity.LandId);
        // Creation itself and the choice among Created, BadRequest and Forbid results are left to
        // CRUDController.
        return base.Post(entity);
    }
}
