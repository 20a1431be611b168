/*
 * Exposes Kostenstelle entities over the api/kostenstellen route by deriving from CRUDController
 * with WertemengeDTO as the transfer type. It hands the base class its data manager, four
 * permission objects and serializer metadata for the result shapes. It also adds one endpoint that
 * checks whether a Bezeichnung is already taken.
 */
using System.Text.Json.Serialization.Metadata;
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

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/kostenstellen")]
public sealed class KostenstellenController : CRUDController<Kostenstelle, WertemengeDTO>
{
  /// <summary>
  /// The four permission ids are passed in the order the base constructor expects: add, view, edit,
  /// delete. Swapping them would guard the wrong operations.
  /// </summary>
  public KostenstellenController(IApiEnvironment apiEnv, IKostenstellenManager manager)
    : base(apiEnv, manager,
    BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenHinzufuegen,
    BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen,
    BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenBearbeiten,
    BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenLoeschen
  )
  {

  }

  /// <summary>
  /// These three overrides supply JSON metadata from SerializerContext for single, paged and list
  /// results.
  /// </summary>
  protected override JsonTypeInfo<WertemengeDTO> TypeInfoSingleResult => SerializerContext.WertemengeDTO;

  protected override JsonTypeInfo<PagedResult<WertemengeDTO>> TypeInfoPagedResult => SerializerContext.PagedResultWertemengeDTO;

  protected override JsonTypeInfo<List<WertemengeDTO>> TypeInfoListResult => SerializerContext.ListWertemengeDTO;

  /// <summary>
  /// Only the view permission is required, so callers who can see entries can still check a name
  /// before saving.
  /// </summary>
  [HttpPost("exists/Bezeichnung")]
  [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen)]
  public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
  {
    // Finds the id of any entity whose Bezeichnung equals the queried value.
    var id = await DataManager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue, cancellationToken: cancellationToken);
    // FromOptional pairs the queried value with the found id, so the client learns whether the
    // name is in use.
    return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, id), SerializerContext.UniqueCheckResultDTOString);
  }
}
