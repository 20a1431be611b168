/*
 * Exposes PersonReserveBezeichnung records over HTTP as WertemengeDTO through the shared
 * ReadUpdateController base, and adds one endpoint that reports whether a given Bezeichnung is
 * already in use. The base receives the manager together with a view permission and an edit
 * permission. The uniqueness check reads through that same manager's entity set.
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
[Route("api/personenreservebez")]
public sealed class PersonReserveBezeichnungenController(IApiEnvironment apiEnv, IPersonReserveBezeichnungenManager manager) : ReadUpdateController<PersonReserveBezeichnung, WertemengeDTO>(apiEnv, manager, BerechtigungsobjektId.DatenfelderAnzeigen, BerechtigungsobjektId.DatenfelderBearbeiten)
{
  /// <summary>
  /// These overrides hand the source-generated SerializerContext metadata for single, paged and
  /// list responses, all typed as WertemengeDTO.
  /// </summary>
  protected override JsonTypeInfo<WertemengeDTO> TypeInfoSingleResult => SerializerContext.WertemengeDTO;
  protected override JsonTypeInfo<PagedResult<WertemengeDTO>> TypeInfoPagedResult => SerializerContext.PagedResultWertemengeDTO;
  protected override JsonTypeInfo<List<WertemengeDTO>> TypeInfoListResult => SerializerContext.ListWertemengeDTO;

  /// <summary>
  /// The route is a POST, and because of ApiController binding inference the UniqueCheckRequestDTO
  /// is read from the request body. The route requires only the DatenfelderAnzeigen permission.
  /// </summary>
  [HttpPost("exists/Bezeichnung")]
  [CheckBerechtigung(BerechtigungsobjektId.DatenfelderAnzeigen)]
  public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
  {
    // Asks for the id of an entity whose Bezeichnung equals the queried value. The OptionalResult
    // is passed unchanged to FromOptional along with the value that was checked.
    OptionalResult<long?> res = await DataManager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue, null, cancellationToken);
    return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, res), SerializerContext.UniqueCheckResultDTOString);
  }
}
