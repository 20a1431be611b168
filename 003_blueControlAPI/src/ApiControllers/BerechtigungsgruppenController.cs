/*
 * Serves the HTTP endpoints for permission groups under api/berechtigungsgruppen. It builds on the
 * generic CRUD base, which receives the manager and the permission ids for adding, viewing,
 * editing and deleting. The inherited filter-text listing is hidden from routing, and listing goes
 * through GetItemsAsync instead, which filters by group names and client ids. Copying, the two
 * assignment checks and the name-uniqueness check call the group manager directly, and the
 * assignment checks first confirm that the group exists. Every action names the permission it
 * needs in a CheckBerechtigung attribute.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/berechtigungsgruppen")]
public sealed class BerechtigungsgruppenController(
  IApiEnvironment apiEnv,
  IBerechtigungsgruppenManager manager)
  : CRUDController<Berechtigungsgruppe, BerechtigungsgruppeDTO>(apiEnv, manager, BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungenHinzufuegen, BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungenAnzeigen, BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungenBearbeiten, BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungenLoeschen)
{
  /// <summary>
  /// Holds the same instance the base class gets, typed as the group-specific interface so the
  /// copy, assignment and filtered-listing calls are reachable.
  /// </summary>
  private readonly IBerechtigungsgruppenManager _manager = manager;

  #region overrides controller
  /// <summary>
  /// These three overrides give the base class the System.Text.Json metadata for this DTO as a
  /// single object, a paged result and a list.
  /// </summary>
  protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<BerechtigungsgruppeDTO> TypeInfoSingleResult => SerializerContext.BerechtigungsgruppeDTO;
  protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<PagedResult<BerechtigungsgruppeDTO>> TypeInfoPagedResult => SerializerContext.PagedResultBerechtigungsgruppeDTO;
  protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<List<BerechtigungsgruppeDTO>> TypeInfoListResult => SerializerContext.ListBerechtigungsgruppeDTO;

  /// <summary>
  /// NonAction keeps MVC from mapping the inherited listing to a route, so a GET on the collection
  /// reaches GetItemsAsync; a direct call only yields Forbid.
  /// </summary>
  [NonAction]
  public override Task<Results<JsonOkResult<PagedResult<BerechtigungsgruppeDTO>>, ForbidHttpResult>> GetItems(
    string filterText,
    string sortBy,
    string? sort = null,
    int page = 0,
    int pageSize = 0)
  {
    return Task.FromResult<Results<JsonOkResult<PagedResult<BerechtigungsgruppeDTO>>, ForbidHttpResult>>(
      TypedResults.Forbid());
  }

  [HttpGet(Order = 1)]
  [CheckBerechtigung(BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungenAnzeigen)]
  public async Task<JsonOkResult<PagedResult<BerechtigungsgruppeDTO>>> GetItemsAsync(
    [FromQuery(Name = "gruppenbezeichnungen")]
  List<string>? gruppenbezeichnungen,
    [FromQuery(Name = "mandanten")]
  List<long>? mandanten,
    string? sortBy,
    string? sort = null,
    int page = 0,
    int pageSize = 0)
  {
    // A missing sortBy is passed on as an empty string; the name and client lists are passed on as
    // bound and may be null.
    PagedResult<BerechtigungsgruppeDTO> result =
      await _manager.GetItemsAsync(page, pageSize, gruppenbezeichnungen, mandanten, sortBy ?? "",
        sort.ToSortType());

    return TypedResults.Ok(result, SerializerContext.PagedResultBerechtigungsgruppeDTO);
  }

  [HttpPost("copy")]
  [CheckBerechtigung(BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungenHinzufuegen)]
  [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
  [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
  public async Task<Results<JsonOkResult<BerechtigungsgruppeDTO>, BadRequest>> BerechtigungsgruppeKopierenAsync(
    long id,
    string neueBezeichnung)
  {
    // Zero or negative ids are rejected with ObjectIsNull before the manager is called.
    if (id <= 0)
    {
      throw new ObjectIsNull();
    }

    // The current user principal goes to the manager along with the source id and the new name; a
    // null result is answered with a bare 400.
    Berechtigungsgruppe? berechtigungsgruppe =
      await _manager.GruppeKopierenAsync(id, neueBezeichnung, ApiEnvironment.GetUserPrincipal());
    if (berechtigungsgruppe == null)
    {
      return TypedResults.BadRequest();
    }

    BerechtigungsgruppeDTO? berechtigungsgruppeDTO =
      ApiEnvironment.Mapper.Map<BerechtigungsgruppeDTO>(berechtigungsgruppe);
    // A null mapping result is also answered with 400 rather than an empty 200.
    if (berechtigungsgruppeDTO == null)
    {
      return TypedResults.BadRequest();
    }

    return TypedResults.Ok(berechtigungsgruppeDTO, SerializerContext.BerechtigungsgruppeDTO);
  }

  [HttpGet("IsAssigned")]
  [CheckBerechtigung(BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungenAnzeigen)]
  public async Task<JsonOkResult<bool>> BerechtigungsgruppePruefeZuordnung(long id)
  {
    // The existence check runs first, so an unknown id throws ObjectIsNull instead of reporting
    // false as if the group were merely unassigned.
    if (id <= 0 || await _manager.GetByIdExternalAsync(id) == null)
    {
      throw new ObjectIsNull();
    }

    bool result = _manager.PruefeZuordnung(id);
    return TypedResults.Ok(result, SerializerContext.Boolean);
  }

  [HttpGet("IsOnlineOnly")]
  [CheckBerechtigung(BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungenAnzeigen)]
  public async Task<JsonOkResult<bool>> BerechtigungsgruppePruefeNurOnline(long id)
  {
    // Uses the same existence rule as IsAssigned; only after it passes is
    // PruefeNurOnlineZuordnungVorhanden called, synchronously.
    if (id <= 0 || await _manager.GetByIdExternalAsync(id) == null)
    {
      throw new ObjectIsNull();
    }

    bool result = _manager.PruefeNurOnlineZuordnungVorhanden(id);
    return TypedResults.Ok(result, SerializerContext.Boolean);
  }

  [HttpPost("exists/Gruppenbezeichnung")]
  [CheckBerechtigung(BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungenAnzeigen)]
  public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsGruppenbezeichnungInUseAsync(
    UniqueCheckRequestDTO<string> query,
    CancellationToken cancellationToken)
  {
    // Looks up the id of a group whose Gruppenbezeichnung equals the queried value, limited by the
    // manager's client filter; FromOptional turns the found or missing id into the response.
    OptionalResult<long?> result = await _manager.EntityDbSet.GetIdWithFilterAsync(
      e => e.Gruppenbezeichnung == query.QueriedValue,
      _manager.GetMandantFilter(),
      cancellationToken);

    return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, result), SerializerContext.UniqueCheckResultDTOString);
  }
  #endregion overrides controller
}
