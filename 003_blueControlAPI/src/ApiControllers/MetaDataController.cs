/*
 * Exposes application metadata under api/appinfo. Build information is available without login for
 * a given database id, and service keys are returned as a JSON file download to users with the
 * service view permission. The manager is injected directly, while the time provider is resolved
 * from the API environment.
 */
using System.Net;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Primitives;
using blueControlAPI.Helper.ActionFilter;
using System.Text;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/appinfo")]
public sealed class MetaDataController : FrontendControllerBase
{
    private IMetaDataManager _metaDataManager;
    private readonly TimeProvider _timeProvider;

    public MetaDataController(IApiEnvironment apiEnv, IMetaDataManager manager) : base(apiEnv)
    {
        _metaDataManager = manager;
        _timeProvider = apiEnv.ResolveService<TimeProvider>();
    }

    /// <summary>
    /// Anonymous access lets clients read build information before anyone logs in.
    /// </summary>
    [HttpGet]
    [AllowAnonymous]
    public async Task<JsonOkResult<MetaDataDTO>> Get(long? datenbankId = 1)
    {
        // The default of 1 applies only when the parameter is absent; an explicit null also falls
        // back to 1 through the coalesce.
        var buildInfo = await _metaDataManager.GetBuildInfoAsync(datenbankId ?? 1);
        return TypedResults.Ok(buildInfo, SerializerContext.MetaDataDTO);
    }

    [HttpGet("servicekeys")]
    [CheckBerechtigung(BerechtigungsobjektId.ServiceAnzeigen)]
    [ProducesResponseType<FileStreamResult>((int)HttpStatusCode.OK, "application/json")]
    [ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.BadRequest, "application/json")]

    public async Task<FileContentHttpResult> GetServiceKeys([FromQuery] string password)
    {
        // A null or empty password is rejected by throwing, before the manager is asked for the
        // keys.
        if (string.IsNullOrEmpty(password))
        {
            throw new PasswordViolatesGuidelines();
        }

        var json = await _metaDataManager.GetServiceKeysAsJsonAsync(password);
        var jsonBytes = Encoding.UTF8.GetBytes(json);

        var anlagenkennung = ApiEnvironment.GetAnlage().Anlagennummer;
        // The file name combines the installation number with the local date, giving the form
        // Anlagennummer_yyyy-MM-dd.blueevoservice.
        var filename = $"{anlagenkennung}_{_timeProvider.GetLocalNow():yyyy-MM-dd}.blueevoservice";

        return TypedResults.File(jsonBytes, "application/json; charset=utf-8", filename);
    }
}
