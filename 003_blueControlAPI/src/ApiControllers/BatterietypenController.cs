using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Mvc;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using blueControlAPI.Helper.HttpResults;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// API-Controller für die Verwaltung der Batterietypen
/// </summary>
/// <exception cref="ObjectIsNull"></exception>
[ApiController, Route("api/batterietypen")]
public sealed class BatterietypenController : FrontendControllerBase
{
    private readonly IBatterietypenManager _batterietypenManager;

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="BatterietypenController"/> Klasse.
    /// </summary>
    /// <param name="apiEnvironment">Die aktuelle API-Umgebung, die an die Basisklasse übergeben wird.</param>
    /// <exception cref="ObjectIsNull"></exception>
    public BatterietypenController(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
        // The manager is resolved from the API environment rather than injected through the
        // constructor.
        _batterietypenManager = apiEnvironment.ResolveService<IBatterietypenManager>();
    }

    /// <summary>
    /// Eine spezifische Batteryklasse nach Id abfragen.
    /// </summary>
    /// <param name="id">Die Id des Batterietyps.</param>
    /// <returns>Rückmeldung mit den Daten.</returns>
    /// <exception cref="ArgumentException">Der Batterieklasse hat nicht die richtigen Werte</exception>
    /// <exception cref="ObjectIsNull">Falls das Objekt null ist.</exception>
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen), HttpGet("{id}"), ProducesResponseType<StandardErrorDto>(404, "application/json")]
    public async Task<JsonOkResult<BatterietypDTO>> GetByIdAsync(long id)
    {
        // A missing id yields null, which becomes ObjectIsNull, declared here as a 404 error
        // response.
        var result = await _batterietypenManager.GetByIdDtoAsync(id);
        return result is null ? throw new ObjectIsNull()
                              : Ok(result, SerializerContext.BatterietypDTO);
    }
    
    /// <summary>
    /// Ruft eine Liste von Batterietypen basierend auf Filter-, Sortier- und Paginierungsparametern ab.
    /// </summary>
    /// <param name="filterText">Der Text, mit dem die Batterietypen gefiltert werden sollen.</param>
    /// <param name="sortBy">Der Name der Eigenschaft, nach der sortiert werden soll.</param>
    /// <param name="sort">Die Sortierreihenfolge ("aufsteigend" oder "absteigend").</param>
    /// <param name="page">Die Seitennummer für die Paginierung.</param>
    /// <param name="pageSize">Die Anzahl der Elemente pro Seite.</param>
    /// <returns>Eine Liste von <see cref="BatterietypDTO"/> Objekten.</returns>
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen), HttpGet]
    public async Task<JsonOkResult<PagedResult<BatterietypDTO>>> GetItemsAsync(string filterText, string sortBy, string? sort = null, int page = 0, int pageSize = 0)
    {
        // A null sort is passed to SortHelper.ToSortType as is; page and pageSize default to 0,
        // and the manager decides what 0 means.
        var result = await _batterietypenManager.GetItemsAsync(page, pageSize, sortBy, SortHelper.ToSortType(sort), filterText);
        // Serialization uses the generated serializer context entry for this paged type, so the
        // result type must match that entry.
        return Ok(result, SerializerContext.PagedResultBatterietypDTO);
    }
}
