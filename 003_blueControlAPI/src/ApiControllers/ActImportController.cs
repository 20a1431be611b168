/*
 * Accepts an uploaded file plus a hotline code by POST at api/actImport, guarded by the import
 * permission. It opens the file as a stream and passes it to the injected import worker along with
 * the current user and principal, then answers 204 No Content.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Filter;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json.Serialization.Metadata;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/actImport")]
public sealed class ActImportController : FrontendControllerBase
{
    /// <summary>
    /// Injected through the constructor and used only by the import action.
    /// </summary>
    private IActImportWorker _actImportWorker;

    public ActImportController(IApiEnvironment apiEnv, IActImportWorker actImportWorker) : base(apiEnv)
    {
        _actImportWorker = actImportWorker;
    }

    [HttpPost]
    [CheckBerechtigung(BerechtigungsobjektId.Importfunktionen)]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
    [LockRoute(5)]
    public async Task<NoContent> ImportActFileAsync(IFormFile actFile, string hotlineCode)
    {
        // A missing or zero-length upload is rejected with ObjectIsNull before any stream is
        // opened or the worker is called.
        if (actFile is null || actFile.Length == 0)
            throw new ObjectIsNull();

        // The stream is disposed when the method returns, so the worker must finish reading it
        // within the awaited call.
        await using Stream stream = actFile.OpenReadStream();
        await _actImportWorker.ImportActFileAsync(ApiEnvironment.GetUser(), ApiEnvironment.GetUserPrincipal(), stream, hotlineCode);
        return TypedResults.NoContent();
    }
}
