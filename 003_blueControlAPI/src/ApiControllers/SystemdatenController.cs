/*
 * Serves read-only system information under api/systemdaten by asking an ISystemdatenManager and
 * serializing each result with the matching SerializerContext type info. The manager is resolved
 * from the API environment in the constructor rather than injected as a parameter. Only the
 * documentation-URI endpoint allows anonymous access. It can first set a given database id on the
 * environment before asking the manager.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers
{
    [ApiController]
    [Route("api/systemdaten")]
    public sealed class SystemdatenController : FrontendControllerBase
    {
        private readonly ISystemdatenManager _manager;

        public SystemdatenController(IApiEnvironment apiEnv) : base(apiEnv)
            => _manager = apiEnv.ResolveService<ISystemdatenManager>();

        /// <summary>
        /// Requires the Dashboard permission through the action filter. The two Anlagen info
        /// endpoints below carry no such attribute of their own.
        /// </summary>
        [HttpGet("datenschutz")]
        [CheckBerechtigung(BerechtigungsobjektId.Dashboard)]
        public JsonOkResult<SystemdatenDatenschutzDTO> Get()
        {
            var result = _manager.GetSystemdatenDatenschutz();

            return result.Ok(SerializerContext.SystemdatenDatenschutzDTO);
        }

        [HttpGet("anlagenInfo")]
        public async Task<JsonOkResult<SystemAnlagenInfoDTO>> GetSystemAnlagenInfoAsync()
        {
            var result = await _manager.GetSystemAnlagenInfoAsync();

            return result.Ok(SerializerContext.SystemAnlagenInfoDTO);
        }

        [HttpGet("extendedAnlagenInfo")]
        public async Task<JsonOkResult<SystemExtendedAnlagenInfoDTO>> GetSystemExtendedAnlagenInfoAsync()
        {
            var result = await _manager.GetSystemExtendedAnlagenInfoAsync();

            return result.Ok(SerializerContext.SystemExtendedAnlagenInfoDTO);
        }

        [AllowAnonymous]
        [HttpGet("beDocumentationUri")]
        public async Task<JsonOkResult<string?>> GetBeDocumentationUriAsync(long? datenbankId = null)
        {
            if (datenbankId is not null)
            {
                // This must run before the manager call below, so that the call runs with this id
                // already set on the shared ApiEnvironment. Without a datenbankId, the environment
                // is left as it was.
                ApiEnvironment.SetAnlagenId((long)datenbankId);
            }
            var result = await _manager.GetBeDocumentationUriAsync();

            return result.Ok(SerializerContext.String);
        }
    }
}
