/*
 * Exposes Land entities read-only as LandDTO by deriving from ReadController. It passes the
 * manager and one view permission to the base class, and supplies serializer metadata for single
 * and paged results.
 */
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/laender")]
public sealed class LaenderController : ReadController<Land, LandDTO>
{
  public LaenderController(IApiEnvironment apiEnv, ILaenderManager manager)
    : base(apiEnv, manager,
    BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen
    )
  {

  }

  protected override JsonTypeInfo<LandDTO> TypeInfoSingleResult => SerializerContext.LandDTO;

  /// <summary>
  /// Unlike the CRUD controllers, no list-result metadata is overridden here.
  /// </summary>
  protected override JsonTypeInfo<PagedResult<LandDTO>> TypeInfoPagedResult => SerializerContext.PagedResultLandDTO;
}
