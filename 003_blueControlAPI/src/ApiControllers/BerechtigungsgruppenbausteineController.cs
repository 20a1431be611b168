/*
 * Exposes permission group building blocks under api/berechtigungsgruppenbausteine with the same
 * shape as the group controller. It uses a generic CRUD base given four building-block permission
 * ids. The inherited listing is hidden from routing and replaced by one that filters on
 * building-block names and client ids, and the controller adds copy, assignment and uniqueness
 * checks. The specific work goes to the building-block manager, which is also the instance the
 * base holds as DataManager. Each action requires the permission named in its CheckBerechtigung
 * attribute.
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
[Route("api/berechtigungsgruppenbausteine")]
public sealed class BerechtigungsgruppenbausteineController(
  IApiEnvironment apiEnvironment,
  IBerechtigungsgruppenbausteineManager manager)
  : CRUDController<Berechtigungsgruppenbaustein, BerechtigungsgruppenbausteinDTO>(apiEnvironment, manager, BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungsbausteineHinzufuegen, BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungsbausteineAnzeigen, BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungsbausteineBearbeiten, BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungsbausteineLoeschen)
{
  /// <summary>
  /// Holds the same manager passed to the base, typed as the building-block interface for the
  /// specific calls made below.
  /// </summary>
  private readonly IBerechtigungsgruppenbausteineManager _manager = manager;

  #region overrides controller
  /// <summary>
  /// These overrides supply the base with System.Text.Json metadata for the building-block DTO as a
  /// single object, a paged result and a list.
  /// </summary>
  protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<BerechtigungsgruppenbausteinDTO> TypeInfoSingleResult => SerializerContext.BerechtigungsgruppenbausteinDTO;
  protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<PagedResult<BerechtigungsgruppenbausteinDTO>> TypeInfoPagedResult => SerializerContext.PagedResultBerechtigungsgruppenbausteinDTO;
  protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<List<BerechtigungsgruppenbausteinDTO>> TypeInfoListResult => SerializerContext.ListBerechtigungsgruppenbausteinDTO;

  /// <summary>
  /// NonAction removes the inherited filter-text listing from routing, so GET on the collection is
  /// served by GetItemsAsync; a direct call returns Forbid.
  /// </summary>
  [NonAction]
  public override Task<Results<JsonOkResult<PagedResult<BerechtigungsgruppenbausteinDTO>>, ForbidHttpResult>> GetItems(
    string filterText,
    string sortBy,
    string? sort = null,
    int page = 0,
    int pageSize = 0)
  {
    return Task.FromResult<Results<JsonOkResult<PagedResult<BerechtigungsgruppenbausteinDTO>>, ForbidHttpResult>>(
      TypedResults.Forbid());
  }

  [HttpGet(Order = 1)]
  [CheckBerechtigung(BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungsbausteineAnzeigen)]
  public async Task<JsonOkResult<PagedResult<BerechtigungsgruppenbausteinDTO>>> GetItemsAsync(
    [FromQuery(Name = "gruppenbausteinbezeichnungen")]
  List<string>? gruppenbausteinbezeichnungen,
    [FromQuery(Name = "mandanten")]
  List<long>? mandanten,
    string? sortBy,
    string? sort = null,
    int page = 0,
    int pageSize = 0)
  {
    // An absent sortBy becomes an empty string; the name and client lists reach the manager
    // exactly as bound, possibly null.
    PagedResult<BerechtigungsgruppenbausteinDTO> result =
      await _manager.GetItemsAsync(page, pageSize, gruppenbausteinbezeichnungen, mandanten, sortBy ?? "",
        sort.ToSortType());

    return TypedResults.Ok(result, SerializerContext.PagedResultBerechtigungsgruppenbausteinDTO);
  }

  [HttpPost("copy")]
  [CheckBerechtigung(BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungsbausteineHinzufuegen)]
  public async Task<Results<JsonOkResult<BerechtigungsgruppenbausteinDTO>, BadRequest>>
    BerechtigungsgruppenbausteinKopierenAsync(
      long id,
      string neueBezeichnung)
  {
    // Non-positive ids throw ObjectIsNull before any copy is attempted.
    if (id <= 0)
    {
      throw new ObjectIsNull();
    }

    // The copy is made on behalf of the current user principal; a null result from the manager
    // turns into a 400 without a body.
    Berechtigungsgruppenbaustein? gruppenbaustein =
      await _manager.GruppeKopierenAsync(id, neueBezeichnung, ApiEnvironment.GetUserPrincipal());
    if (gruppenbaustein == null)
    {
      return TypedResults.BadRequest();
    }

    BerechtigungsgruppenbausteinDTO? gruppenbausteinDTO =
      ApiEnvironment.Mapper.Map<BerechtigungsgruppenbausteinDTO>(gruppenbaustein);
    // If mapping yields null, the caller also gets 400 rather than an empty success.
    if (gruppenbausteinDTO == null)
    {
      return TypedResults.BadRequest();
    }

    return TypedResults.Ok(gruppenbausteinDTO, SerializerContext.BerechtigungsgruppenbausteinDTO);
  }

  [HttpGet("IsAssigned")]
  [CheckBerechtigung(BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungsbausteineAnzeigen)]
  public async Task<JsonOkResult<bool>> BerechtigungsgruppePruefeZuordnung(long id)
  {
    // Checking existence first makes an unknown id throw ObjectIsNull instead of looking like an
    // unassigned building block.
    if (id <= 0 || await _manager.GetByIdExternalAsync(id) == null)
    {
      throw new ObjectIsNull();
    }

    bool result = _manager.PruefeZuordnung(id);
    return TypedResults.Ok(result, SerializerContext.Boolean);
  }

  [HttpGet("IsOnlineOnly")]
  [CheckBerechtigung(BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungsbausteineAnzeigen)]
  public async Task<JsonOkResult<bool>> BerechtigungsgruppePruefeNurOnline(long id)
  {
    // Uses the same existence rule as IsAssigned, and only then asks
    // PruefeNurOnlineZuordnungVorhanden.
    if (id <= 0 || await _manager.GetByIdExternalAsync(id) == null)
    {
      throw new ObjectIsNull();
    }

    bool result = _manager.PruefeNurOnlineZuordnungVorhanden(id);
    return TypedResults.Ok(result, SerializerContext.Boolean);
  }

  [HttpPost("exists/Gruppenbausteinbezeichnung")]
  [CheckBerechtigung(BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungsbausteineAnzeigen)]
  public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsGruppenbausteinbezeichnungInUseAsync(
    UniqueCheckRequestDTO<string> query,
    CancellationToken cancellationToken)
  {
    // Queries through the inherited DataManager, the same object as _manager. It matches
    // Gruppenbausteinbezeichnung against the queried value under the client filter, and
    // FromOptional builds the answer from the found or missing id.
    OptionalResult<long?> result = await DataManager.EntityDbSet.GetIdWithFilterAsync(
      e => e.Gruppenbausteinbezeichnung == query.QueriedValue,
      _manager.GetMandantFilter(),
      cancellationToken);

    return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, result), SerializerContext.UniqueCheckResultDTOString);
  }
  #endregion overrides controller
}
