/*
 * Serves PersonReserveWm3 records as WertemengeDTO through the generic CRUDController base. The
 * base is given the manager and four permission ids, in the order
 * EinstellungenOrgEinheitenHinzufuegen, Anzeigen, Bearbeiten and Loeschen. One extra endpoint
 * checks whether a Bezeichnung is already used by querying the manager's entity set directly.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json.Serialization.Metadata;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/personenreservewm3")]
public sealed class PersonReserveWm3Controller(IApiEnvironment apiEnv, IPersonReserveWm3Manager manager) : CRUDController<PersonReserveWm3, WertemengeDTO>(apiEnv, manager, BerechtigungsobjektId.EinstellungenOrgEinheitenHinzufuegen, BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen, BerechtigungsobjektId.EinstellungenOrgEinheitenBearbeiten, BerechtigungsobjektId.EinstellungenOrgEinheitenLoeschen)
{
  /// <summary>
  /// These overrides select the source-generated SerializerContext metadata for single, paged and
  /// list results, so every response shape of this controller serializes as WertemengeDTO.
  /// </summary>
  protected override JsonTypeInfo<WertemengeDTO> TypeInfoSingleResult => SerializerContext.WertemengeDTO;
  protected override JsonTypeInfo<PagedResult<WertemengeDTO>> TypeInfoPagedResult => SerializerContext.PagedResultWertemengeDTO;
  protected override JsonTypeInfo<List<WertemengeDTO>> TypeInfoListResult => SerializerContext.ListWertemengeDTO;

  /// <summary>
  /// A POST whose UniqueCheckRequestDTO comes from the body under ApiController inference. The
  /// route needs only the Anzeigen permission, not Hinzufuegen or Bearbeiten.
  /// </summary>
  [HttpPost("exists/Bezeichnung")]
  [CheckBerechtigung(BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen)]
  public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
  {
    // Filters the entity set on an exact Bezeichnung match and hands the optional id to
    // FromOptional together with the queried value to build the response.
    OptionalResult<long?> res = await DataManager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue, null, cancellationToken);
    return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, res), SerializerContext.UniqueCheckResultDTOString);
  }
}
