/*
 * Produces PDF protocols for a Schliessmedium paired with a person, either one at a time or as a
 * bulk ZIP stream. Each request first loads the medium and the person through their managers, and
 * answers 404 if either is missing, before any protocol is generated. Rendering is left to
 * ISchliessmediumProtokolleManager, which also gets the current user principal. A GET endpoint
 * marked obsolete packs its query parameters into the same DTO and forwards to the POST handler.
 */
using System.IO.Compression;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/schliessmedienprotokolle")]
public sealed class SchliessmediumProtokolleController
  : FrontendControllerBase
{
  private ISchliessmediumProtokolleManager _schliessmediumProtokolleManager;
  private IPersonManager _personManager;
  private ISchliessmedienManager _schliessmedienManager;

  public SchliessmediumProtokolleController(IApiEnvironment apiEnv, ISchliessmediumProtokolleManager schliessmediumProtokolleManager, IPersonManager personManager, ISchliessmedienManager schliessmedienManager) : base(apiEnv)
  {
    _schliessmediumProtokolleManager = schliessmediumProtokolleManager;
    _personManager = personManager;
    _schliessmedienManager = schliessmedienManager;
  }

  [Obsolete("POST verwenden")]
  [HttpGet]
  [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienBearbeiten)]
  [ProducesResponseType<FileStreamResult>(StatusCodes.Status200OK, "application/pdf")]
  [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
  [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]

  public async Task<Results<FileContentHttpResult, NotFound>> PdfExportObsoleteAsync(ProtokollArt protokollArt,
    long schliessmediumId, long personId, 
    long? wechselHistorieId, GlobalEnums.Sprache sprache)
  {
    // Builds the request DTO from the query values in the order protokollArt, schliessmediumId,
    // personId, wechselHistorieId, sprache, so both routes share one lookup and generation path.
    return await PdfExportAsync(new GetOrCreateIdentmediumProtokollDTO(protokollArt, schliessmediumId, personId, wechselHistorieId, sprache));
  }
  
  [HttpPost]
  [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienBearbeiten)]
  [ProducesResponseType<FileStreamResult>(StatusCodes.Status200OK, "application/pdf")]
  [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
  [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
  public async Task<Results<FileContentHttpResult, NotFound>> PdfExportAsync([FromBody] GetOrCreateIdentmediumProtokollDTO anfrage)
  {
    var schliessmedium = await _schliessmedienManager.GetByIdExternalAsync(anfrage.IdentmediumId);
    var person = await _personManager.GetByIdExternalAsync(anfrage.PersonId);
    // Both lookups run even when the first one returns null. The check after them turns any
    // missing entity into a bare 404 without a body.
    if (schliessmedium is null || person is null)
    {
      return TypedResults.NotFound();
    }

    // The manager returns the PDF bytes together with the protocol name. TypedResults.File uses
    // that name as the download file name.
    var (bytes, protokollname) = await _schliessmediumProtokolleManager.CreateProtokollAsync(anfrage.ProtokollArt, schliessmedium, person, anfrage.WechselHistorieId, ApiEnvironment.GetUserPrincipal(), anfrage.Sprache);
    return TypedResults.File(bytes, "application/pdf", protokollname);
  }

  [HttpPost("bulk")]
  [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienBearbeiten)]
  [ProducesResponseType<FileStreamResult>(StatusCodes.Status200OK, "application/zip")]
  [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
  [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
  public async Task<Results<PushStreamHttpResult, NotFound>> PdfBulkExportAsync([FromBody] List<GetOrCreateIdentmediumProtokollDTO> anfragen)
  {
    // Capacity is set to the request count. Entries are added in request order, so index i of
    // dbObjekte matches index i of anfragen when both lists reach the manager.
    var dbObjekte = new List<(Schliessmedium, Person)>(anfragen.Count);
    foreach (var anfrage in anfragen)
    {
      var identmedium = await _schliessmedienManager.GetByIdExternalAsync(anfrage.IdentmediumId);
      var person = await _personManager.GetByIdExternalAsync(anfrage.PersonId);
      // One unresolved id aborts the whole batch with 404, so the ZIP is not created for the
      // remaining entries. Lookups are awaited one after another, two per request.
      if (identmedium is null || person is null)
      {
        return TypedResults.NotFound();
      }
      dbObjekte.Add((identmedium, person));
    }

    // The manager builds the PushStreamHttpResult itself. For an empty request list the loop is
    // skipped and the manager is called with two empty lists.
    var result =
      await _schliessmediumProtokolleManager.CreateProtokolleAsync(anfragen, dbObjekte, ApiEnvironment.GetUserPrincipal());
    return result;
  }
}
