/*
 * Serves the single system settings record over HTTP. ReadUpdateController supplies the generic
 * read and update endpoints, and this class adds endpoints for a test mail, the password rules,
 * time zones and the setup status. Most of the anonymous endpoints first select a database with
 * SetAnlagenId, using id 1 when none is given, and only then read the settings through the
 * manager. Setup-status changes and password-rule updates are refused once the status is
 * SetupAbgeschlossen. The overridden Put runs personnel renumbering, the door-number check and the
 * base update in one transaction, and commits only when the base returns NoContent.
 */
using System.Net.Mime;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.DependencyInjection;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using System.Text.Json.Serialization.Metadata;

namespace blueControlAPI.ApiControllers
{
    /// <summary>
    /// The base constructor receives the view and edit permission ids that guard the generic read
    /// and update endpoints.
    /// </summary>
    [ApiController]
    [Route("api/systemeinstellungen")]
    public sealed class SystemeinstellungenController : ReadUpdateController<Systemeinstellungen, SystemeinstellungenDTO>
    {
        private readonly IPersonManager _personManager;
        private readonly ITuerenManager _tuerenManager;
        /// <summary>
        /// The same manager instance is passed to the base. It is also kept here as the concrete
        /// interface so that the settings-specific methods (test mail, setup status, password
        /// rules) can be called.
        /// </summary>
        private readonly ISystemeinstellungenManager _systemeinstellungenManager;

        public SystemeinstellungenController(IApiEnvironment apiEnv, ISystemeinstellungenManager systemeinstellungenManager, IPersonManager personManager, ITuerenManager tuerenManager) : base(apiEnv, systemeinstellungenManager,
            BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SystemEinstellungenAnzeigen,
            BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SystemEinstellungenBearbeiten)
        {
            _personManager = personManager;
            _tuerenManager = tuerenManager;
            _systemeinstellungenManager = systemeinstellungenManager;
        }

        /// <summary>
        /// Serializer metadata from SerializerContext, which the base controller uses to write
        /// single, paged and list responses.
        /// </summary>
        protected override JsonTypeInfo<SystemeinstellungenDTO> TypeInfoSingleResult => SerializerContext.SystemeinstellungenDTO;

        protected override JsonTypeInfo<PagedResult<SystemeinstellungenDTO>> TypeInfoPagedResult => SerializerContext.PagedResultSystemeinstellungenDTO;

        protected override JsonTypeInfo<List<SystemeinstellungenDTO?>> TypeInfoListResult => SerializerContext.ListSystemeinstellungenDTO;

        /// <summary>
        /// Passes the mail connection values from the request straight to the manager and turns the
        /// encryption choice into socket options with ToSecureSocketOptions. The stored settings
        /// are neither read nor changed here. Failures from the manager propagate to the caller.
        /// </summary>
        [HttpPost("testMail")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
        public async Task<NoContent> SendTestMail(SendTestMailDto configuration)
        {
            await _systemeinstellungenManager.SendTestMailAsync(configuration.MailRecipient, configuration.MailHost, configuration.MailUsername, configuration.MailPassword, configuration.MailPort, configuration.MailEncryption.ToSecureSocketOptions());
            return TypedResults.NoContent();
        }

        /// <summary>
        /// Reachable without login. It returns the password-rule regexes produced by the manager.
        /// </summary>
        [AllowAnonymous]
        [HttpGet("regexPwd")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
        public JsonOkResult<RegexPasswortrichtlinienDTO> RegexPasswortrichtlinien()
        {
            var regexPasswortrichtlinien = _systemeinstellungenManager.GetRegexPasswortrichtlinien();
            return Ok(regexPasswortrichtlinien, SerializerContext.RegexPasswortrichtlinienDTO);
        }

        /// <summary>
        /// Wraps every zone from TimeZoneHelper in a ZeitZonenDTO. Select is lazy, so the zones are
        /// enumerated only when the response is serialized.
        /// </summary>
        [HttpGet("zeitzonen")]
        public JsonOkResult<IEnumerable<ZeitZonenDTO>> GetZeitzonen()
        {
            var zeitzonenDto = TimeZoneHelper.GetAllAvailableTimeZones().Select(tz => new ZeitZonenDTO(tz));
            return Ok(zeitzonenDto, SerializerContext.IEnumerableZeitZonenDTO);
        }

        [HttpGet("zeitzonen/standard")]
        public JsonOkResult<ZeitZonenDTO> GetStandardZeitZone()
        {
            var zeitzonenDto = new ZeitZonenDTO(TimeZoneHelper.DefaultTimeZone());
            return Ok(zeitzonenDto, SerializerContext.ZeitZonenDTO);
        }

        /// <summary>
        /// Reachable without login. Unlike IncrementSetupStatus, this accepts any target status,
        /// including an equal or earlier one, as long as setup is not yet completed.
        /// </summary>
        [AllowAnonymous]
        [HttpPut("changeSetupStatus")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
        public NoContent ChangeSetupStatus(SetupStatus setupStatus, long? datenbankId)
        {
            // Must run before the settings are read, so that the manager works on the chosen
            // database. A missing datenbankId selects 1.
            ApiEnvironment.SetAnlagenId(datenbankId ?? 1);
            
            var currentSystemeinstellungen = _systemeinstellungenManager.GetSystemeinstellungen();

            // Once setup is completed, these anonymous endpoints can no longer change the status.
            if (currentSystemeinstellungen.SetupStatus == SetupStatus.SetupAbgeschlossen)
            {
                throw new SystemsettingsSetupIsCompleted();
            }

            currentSystemeinstellungen.SetupStatus = setupStatus;

            // Writes through UpdateWithoutAenderungsprotokoll rather than the permission-checked
            // base update, which fits an endpoint that has no logged-in user.
            _systemeinstellungenManager.UpdateWithoutAenderungsprotokoll(currentSystemeinstellungen);

            return TypedResults.NoContent();
        }

        [AllowAnonymous]
        [HttpPut("incrementSetupStatus")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
        public NoContent IncrementSetupStatus(SetupStatus setupStatus, long? datenbankId)
        {
            ApiEnvironment.SetAnlagenId(datenbankId ?? 1);

            var currentSystemeinstellungen = _systemeinstellungenManager.GetSystemeinstellungen();

            if (currentSystemeinstellungen.SetupStatus == SetupStatus.SetupAbgeschlossen)
            {
                throw new SystemsettingsSetupIsCompleted();
            }

            // Compares the enum values, so the status may only move forward. A request equal to
            // the current status also throws.
            if (setupStatus <= currentSystemeinstellungen.SetupStatus)
            {
                throw new SystemsettingsSetupStatusTooLow();
            }

            currentSystemeinstellungen.SetupStatus = setupStatus;

            _systemeinstellungenManager.UpdateWithoutAenderungsprotokoll(currentSystemeinstellungen);

            return TypedResults.NoContent();
        }

        /// <summary>
        /// Reachable without login. It loads the full settings DTO and maps it down to
        /// PasswortrichtlinienDTO, so only the fields that the mapping carries are returned.
        /// </summary>
        [AllowAnonymous]
        [HttpGet("getPasswortrichtlinien")]
        public JsonOkResult<PasswortrichtlinienDTO> GetPasswortrichtlinien(long? datenbankId)
        {
            ApiEnvironment.SetAnlagenId(datenbankId ?? 1);

            var systemeinstellungen = _systemeinstellungenManager.GetSystemeinstellungenDto();

            var passwortrichtlinien = ApiEnvironment.Mapper.Map<PasswortrichtlinienDTO>(systemeinstellungen);

            return Ok(passwortrichtlinien, SerializerContext.PasswortrichtlinienDTO);
        }

        /// <summary>
        /// Reachable without login and only usable until setup is completed. Afterwards it returns
        /// Forbid rather than throwing.
        /// </summary>
        [AllowAnonymous]
        [HttpPut("updatePasswortrichtlinien")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
        public async Task<Results<NoContent, ForbidHttpResult>> UpdatePasswortrichtlinienAsync([FromBody] PasswortrichtlinienDTO passwortrichtlinien, long? datenbankId)
        {
            ApiEnvironment.SetAnlagenId(datenbankId ?? 1);

            var currentSystemeinstellungenDto = await _systemeinstellungenManager.GetSystemeinstellungenDtoAsync();

            if (currentSystemeinstellungenDto.SetupStatus == SetupStatus.SetupAbgeschlossen)
            {
                return TypedResults.Forbid();
            }

            // Mapping onto the existing DTO overwrites only the password-rule fields and keeps
            // every other setting as loaded, so the full record written next stays intact.
            currentSystemeinstellungenDto = ApiEnvironment.Mapper.Map(passwortrichtlinien, currentSystemeinstellungenDto);
            // Uses the system user principal, since the caller may be anonymous.
            await _systemeinstellungenManager.UpdateAsync(currentSystemeinstellungenDto.Id, currentSystemeinstellungenDto, false, ApiEnvironment.GetSystemUserPrincipal());

            return TypedResults.NoContent();
        }

        /// <summary>
        /// Only writes a system-protocol entry for the current user with an empty detail text. No
        /// setting is stored by this endpoint.
        /// </summary>
        [HttpPut("setExternalDatabaseBackup")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
        public async Task<NoContent> SetExternalDatabaseBackupAsync()
        {
            var systemProtokollWriter = ApiEnvironment.ResolveService<ISystemprotokollWriter>();

            await systemProtokollWriter.WriteProtokollAsync(SystemEreignisGruppe.Benutzer, SystemEreignis.BenutzerCheckExternalDatabaseBackup, "", ApiEnvironment.GetUserPrincipal());

            return TypedResults.NoContent();
        }
        /// <summary>
        /// Overrides the generic update so that dependent personnel and door numbering stay
        /// consistent with the new settings.
        /// </summary>
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, MediaTypeNames.Application.Json)]
        public override async Task<Results<NoContent, ForbidHttpResult, NotFound>> Put(long id, SystemeinstellungenDTO entity)
        {
            // The transaction spans the renumbering and the base update. If anything throws, or
            // the method returns before the commit, disposing the uncommitted transaction discards
            // the renumbering as well.
            await using var transaction = await ApiEnvironment.DbContext.Database.BeginTransactionAsync();

            // The stored values are read before the update so they can be compared with the
            // incoming ones.
            var currentSystemeinstellung = await _systemeinstellungenManager.GetSystemeinstellungenAsync();
            // false tells the person manager not to open its own transaction, because one is
            // already open here.
            await UpdatePersNoOnSystemsettingsChangedAsync(entity, currentSystemeinstellung, false);
            await CheckTuerNoAutoIncIsPossibleOnSystemsettingChangedAsync(entity, currentSystemeinstellung);

            var result = await base.Put(id, entity);
            // Forbid or NotFound from the base is returned without a commit, which undoes the
            // renumbering done above.
            if (result.Result is not Microsoft.AspNetCore.Http.HttpResults.NoContent)
            {
                return result;
            }

            await transaction.CommitAsync();

            return TypedResults.NoContent();
        }

        /// <summary>
        /// Reading is allowed with any one of the three view permissions, so a user who may see
        /// only the mail server or only the password settings still gets the record.
        /// </summary>
        protected override bool CheckBenutzergruppenBerechtigungGetById(SystemeinstellungenDTO entityDto)
        {
            return CheckBenutzergruppenBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EMailServerAnzeigen) ||
                   CheckBenutzergruppenBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PasswortsicherheitAnzeigen) ||
                   CheckBenutzergruppenBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SystemEinstellungenAnzeigen);
        }

        /// <summary>
        /// Updating is allowed with any one of the three edit permissions.
        /// </summary>
        protected override bool CheckBenutzergruppenBerechtigungPut(SystemeinstellungenDTO entityDto)
        {
            return CheckBenutzergruppenBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EMailServerBearbeiten) ||
                   CheckBenutzergruppenBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PasswortsicherheitBearbeiten) ||
                   CheckBenutzergruppenBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SystemEinstellungenBearbeiten);
        }

        /// <summary>
        /// Checks only when auto-increment switches from false to true. With a stored false and an
        /// incoming true the doors are checked; true to true or true to false returns at once.
        /// </summary>
        private async Task CheckTuerNoAutoIncIsPossibleOnSystemsettingChangedAsync(SystemeinstellungenDTO entity, Systemeinstellungen currentSystemeinstellung)
        {
            var tuerNoAutoIncrementChangedToTrue = currentSystemeinstellung.TuernummerAutoIncrement != entity.TuernummerAutoIncrement && entity.TuernummerAutoIncrement;

            if (!tuerNoAutoIncrementChangedToTrue)
            {
                return;
            }

            // Auto-increment is rejected while any door in the database has no number.
            var tuerenWithoutNoExist = await _tuerenManager.EntityDbSet.AnyAsync(t => t.Tuernummer == null);
            if (tuerenWithoutNoExist)
            {
                throw new TuerNoAutoIncrementNotPossible();
            }
        }

        /// <summary>
        /// Triggers renumbering when either the leading-zeros setting or personnel auto-increment
        /// differs. By default the person manager opens its own transaction; Put passes false.
        /// </summary>
        private async Task UpdatePersNoOnSystemsettingsChangedAsync(SystemeinstellungenDTO entity, Systemeinstellungen currentSystemeinstellung, bool withTransaction = true)
        {
            if (currentSystemeinstellung.PersonalnummerLeadingZeros != entity.PersonalnummerLeadingZeros || currentSystemeinstellung.PersonalnummerAutoIncrement != entity.PersonalnummerAutoIncrement)
            {
                Logger.LogInformation("Updating personnel-numbers because system-settings have changed. PersonnelNumberLeadingZeros: {currentPersonnelNumberLeadingZeros} -> {personnelNumberLeadingZeros} " +
                                      "PersonnelNumberAutoIncrement: {currentPersonnelNumberAutoIncrement} -> {personnelNumberAutoIncrement}", currentSystemeinstellung.PersonalnummerLeadingZeros, entity.PersonalnummerLeadingZeros, currentSystemeinstellung.PersonalnummerAutoIncrement, entity.PersonalnummerAutoIncrement);
                // The incoming DTO is passed, so the renumbering uses the new settings.
                await _personManager.UpdatePersonalnummerOnSystemeinstellungChangedAsync(entity, withTransaction);
            }
        }
    }
}
