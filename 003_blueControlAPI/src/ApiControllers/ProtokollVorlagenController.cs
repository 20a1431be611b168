/*
 * Provides CRUD endpoints for handover protocol templates. The base receives the edit permission
 * for adding and changing and the view permission for reading. On top of that it adds a list
 * endpoint driven by a ProtokollVorlageDTO.QueryParameter object, and a check whether a
 * Bezeichnung is already taken. Both actions are guarded by the view permission through attributes
 * and return source-generated JSON.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// Controller
/// Hier werden die Aufrufe von außen ausgelesen (Frontend (blueControl), Fingerprint-Leser, ...)
/// Der Controller wir nur für Protokollvorlagen verwendet
/// </summary>
[Route("api/protokoll/vorlagen")]
[ApiController]
public sealed class ProtokollVorlagenController : CRUDController<ProtokollVorlage, ProtokollVorlageDTO>
{
    #region Constructor

    /// <summary>
    /// The template-specific manager, the same object that is passed to the base, used for the
    /// parameterised list query.
    /// </summary>
    private readonly IProtokollVorlagenManager _vorlagenManager;

    /// <summary>
    /// The base receives the add, view and edit permission ids, and the last two arguments are both
    /// the edit permission.
    /// </summary>
    public ProtokollVorlagenController(IApiEnvironment apiEnvironment, IProtokollVorlagenManager vorlagenManager) : base(apiEnvironment, vorlagenManager, 
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.UebergabeprotokollBearbeiten, 
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.UebergabeprotokollAnzeigen, 
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.UebergabeprotokollBearbeiten, 
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.UebergabeprotokollBearbeiten)
    {
        _vorlagenManager = vorlagenManager;
    }

    #endregion


    #region Base Methods Override

    /// <summary>
    /// These overrides give the base the serializer metadata for single, paged and list responses
    /// of ProtokollVorlageDTO.
    /// </summary>
    protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<ProtokollVorlageDTO> TypeInfoSingleResult => SerializerContext.ProtokollVorlageDTO;
    protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<PagedResult<ProtokollVorlageDTO>> TypeInfoPagedResult => SerializerContext.PagedResultProtokollVorlageDTO;
    protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<List<ProtokollVorlageDTO>> TypeInfoListResult => SerializerContext.ListProtokollVorlageDTO;

     #endregion

    #region Controller Extensions

    /// <summary>
    /// Gibt eine formatierte Liste der Protokollvorlagen zurück (GET: api/protokoll/vorlagen)
    /// </summary>
    /// <param name="parameter"></param>
    /// <returns></returns>
    [HttpGet(Order = 2)]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.UebergabeprotokollAnzeigen)]
    public JsonOkResult<PagedResult<ProtokollVorlageDTO>> GetItems([FromQuery] ProtokollVorlageDTO.QueryParameter parameter)
    {
        // The whole query object, with filters, sorting and paging, goes to the manager in one
        // call; this call runs synchronously.
        var result = _vorlagenManager.GetItems(parameter);

        return result.Ok(SerializerContext.PagedResultProtokollVorlageDTO);
    }


    /// <summary>
    /// Prüft, ob ein Dokument mit der gewählten Bezeichnung bereits existiert (POST: api/protokoll/vorlagen/exists/Bezeichnung)
    /// </summary>
    /// <param name="query">Einfache Suchanfrage, siehe <see cref="UniqueCheckRequestDTO{TValue}"/></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    [HttpPost("exists/Bezeichnung")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.UebergabeprotokollAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
    {
        // The lookup bypasses _vorlagenManager and queries the base DataManager's EntityDbSet
        // directly, matching the stored Bezeichnung for exact equality with the queried string.
        var result = await DataManager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue, cancellationToken: cancellationToken);

        // FromOptional combines the queried text with the lookup result and serializes it with the
        // string metadata.
        return UniqueCheckResultDTO.FromOptional(query.QueriedValue, result).Ok(SerializerContext.UniqueCheckResultDTOString);
    }

    #endregion
}
