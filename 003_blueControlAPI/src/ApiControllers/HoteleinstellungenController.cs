/*
 * Serves the hotel-management settings as one combined object at api/hotel/einstellungen, plus two
 * helper lookups for the workstation editor. GET gathers workstations and areas from their
 * managers and splits the system settings record into automation and data-protection sections. PUT
 * writes the same shape back in order: it synchronizes workstations, then areas, then updates the
 * system settings record only if one of its four hotel fields changed. All of these writes share
 * one transaction when one is opened here. The helper endpoints list the hotel readers and check
 * whether a workstation name is already taken.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore.Storage;
using static blueControlAPI.Datamodell.DTO.LizenzDTO;

namespace blueControlAPI.ApiControllers
{
    [ApiController]
    [Route("api/hotel/einstellungen")]
    [CheckLicenseModuleActive(Modulnummern.Hotelverwaltung)]
    public sealed class HoteleinstellungenController : FrontendControllerBase
    {
        /// <summary>
        /// The injected managers are kept in the readonly fields at the end of the class and used
        /// by every action.
        /// </summary>
        public HoteleinstellungenController(
            IApiEnvironment apiEnvironment,
            IHotelArbeitsplaetzeManager arbeitsplaetzeManager,
            IBenutzergruppeBerechtigungenManager benutzergruppeBerechtigungenManager,
            IHotelBereicheManager bereicheManager,
            ITuerkomponentenManager tuerkomponentenManager,
            ISystemeinstellungenManager systemeinstellungenManager) : base(apiEnvironment)
        {
            _arbeitsplaetzeManager = arbeitsplaetzeManager;
            _benutzergruppeBerechtigungenManager = benutzergruppeBerechtigungenManager;
            _bereicheManager = bereicheManager;
            _tuerkomponentenManager = tuerkomponentenManager;
            _systemeinstellungenManager = systemeinstellungenManager;
        }
        #region Get
        [HttpGet]
        [ProducesResponseType<StandardErrorDto>(400, "application/json")]
        [ProducesResponseType<StandardErrorDto>(404, "application/json")]
        public async Task<Results<JsonOkResult<HotelEinstellungenGetDTO>, ForbidHttpResult>> GetAsync()
        {
            // Any one of the three permissions is enough to read the settings. Because || stops at
            // the first true result, later permission checks run only while the earlier ones fail.
            var authorized = await _benutzergruppeBerechtigungenManager.IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenHotelverwaltungAnzeigen)
                || await _benutzergruppeBerechtigungenManager.IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.HotelverwaltungCheckInCheckOut)
                || await _benutzergruppeBerechtigungenManager.IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.HotelverwaltungErsatzkarteErstellen);

            if (!authorized)
            {
                return TypedResults.Forbid();
            }

            // The system settings are read once as a DTO. Its check-out time and three deletion
            // fields are copied into separate nested sections of the response.
            var systemeinstellungen = await _systemeinstellungenManager.GetSystemeinstellungenDtoAsync();

            // The two list calls are awaited one after the other, in the order of the initializer.
            var result = new HotelEinstellungenGetDTO
            {
                Arbeitsplaetze = await _arbeitsplaetzeManager.GetItemListAsync(),
                Bereiche = await _bereicheManager.GetItemListAsync(),
                Automatisierung = new HotelEinstellungenAutomatisierungDTO
                {
                    StandardCheckOutZeit = systemeinstellungen.HotelStandardCheckOutZeit
                },
                Datenschutz = new HotelEinstellungenDatenschutzDTO
                {
                    GastPersonendatenDeleteActive = systemeinstellungen.GastPersonendatenDeleteActive,
                    GastPersonendatenDeleteIntervalltyp = systemeinstellungen.GastPersonendatenDeleteIntervalltyp,
                    GastPersonendatenDeleteValue = systemeinstellungen.GastPersonendatenDeleteValue
                }
            };

            return TypedResults.Ok(result, SerializerContext.HotelEinstellungenGetDTO);
        }
        #endregion

        #region Put
        /// <summary>
        /// Unlike GET, write permission is declared with an attribute rather than checked in the
        /// method body, so this method never returns Forbid itself.
        /// </summary>
        [HttpPut]
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenHotelverwaltungBearbeiten)]
        [ProducesResponseType<StandardErrorDto>(400, "application/json")]
        [ProducesResponseType<StandardErrorDto>(404, "application/json")]
        public async Task<NoContent> PutAsync([FromBody] HotelEinstellungenSetDTO hotelEinstellungen)
        {
            var principal = ApiEnvironment.GetUserPrincipal();

            // The helper may return null. In that case this method neither commits nor rolls back,
            // and every later transaction call is guarded by a null check.
            await using var transaction = await ApiEnvironment.DbContext.BeginTransactionIfNeededAsync();
            try
            {
                // Workstations and areas are synchronized with the submitted lists before the
                // settings row. When a transaction was opened, an exception in any later step also
                // undoes these changes.
                await _arbeitsplaetzeManager.SynchronizeAsync(hotelEinstellungen.Arbeitsplaetze, principal);
                await _bereicheManager.SynchronizeAsync(hotelEinstellungen.Bereiche, principal);

                // The tracked entity is loaded here rather than the DTO used by GET, because it is
                // changed in place and passed to UpdateAsync.
                var systemeinstellungen = await _systemeinstellungenManager.GetSystemeinstellungenAsync();

                // An unchanged payload skips UpdateAsync entirely. For example, if only
                // GastPersonendatenDeleteValue goes from 30 to 60, the condition is true, all four
                // fields are assigned (three of them to the same values), and one update is made.
                if (systemeinstellungen.HotelStandardCheckOutZeit != hotelEinstellungen.Automatisierung.StandardCheckOutZeit
                 || systemeinstellungen.GastPersonendatenDeleteActive != hotelEinstellungen.Datenschutz.GastPersonendatenDeleteActive
                 || systemeinstellungen.GastPersonendatenDeleteIntervalltyp != hotelEinstellungen.Datenschutz.GastPersonendatenDeleteIntervalltyp
                 || systemeinstellungen.GastPersonendatenDeleteValue != hotelEinstellungen.Datenschutz.GastPersonendatenDeleteValue)
                {
                    systemeinstellungen.HotelStandardCheckOutZeit = hotelEinstellungen.Automatisierung.StandardCheckOutZeit;
                    systemeinstellungen.GastPersonendatenDeleteActive = hotelEinstellungen.Datenschutz.GastPersonendatenDeleteActive;
                    systemeinstellungen.GastPersonendatenDeleteIntervalltyp = hotelEinstellungen.Datenschutz.GastPersonendatenDeleteIntervalltyp;
                    systemeinstellungen.GastPersonendatenDeleteValue = hotelEinstellungen.Datenschutz.GastPersonendatenDeleteValue;

                    await _systemeinstellungenManager.UpdateAsync(systemeinstellungen.Id, systemeinstellungen, false, principal);
                }

                // The commit happens only after every write has succeeded. If any step throws,
                // control jumps to the catch instead.
                if (transaction != null)
                {
                    await transaction.CommitAsync();
                }
            }
            catch (Exception ex)
            {
                // The rollback runs before ExceptionHandler is called, so the transaction is
                // already undone when the exception is processed.
                if (transaction != null)
                {
                    await transaction.RollbackAsync();
                }

                ExceptionHandler.HandleException(ex);
                // A bare throw rethrows the same exception with its original stack trace after the
                // handler has run.
                throw;
            }

            return TypedResults.NoContent();
        }
        #endregion

        #region Get Settings (Arbeitsplätze, Aufbuchleser, usw.)
        #region Arbeitsplätze
        #region Aufbuchleser
        [HttpGet("arbeitsplaetze/aufbuchleser")]
        [ProducesResponseType<StandardErrorDto>(400, "application/json")]
        [ProducesResponseType<StandardErrorDto>(404, "application/json")]
        public async Task<Results<JsonOkResult<List<TuerkomponenteDTO>>, ForbidHttpResult>> GetArbeitsplatzAufbuchleserAsync()
        {
            // Only the check-in/check-out permission is checked here. Users who can only view or
            // edit settings get Forbid.
            if (!await _benutzergruppeBerechtigungenManager.IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.HotelverwaltungCheckInCheckOut))
            {
                return TypedResults.Forbid();
            }

            return TypedResults.Ok(await _tuerkomponentenManager.GetHotelReaderListAsync(), SerializerContext.ListTuerkomponenteDTO);
        }
        #endregion
        #endregion

        #region Unique-Check
        /// <summary>
        /// The check is a POST that takes the value to test in the request body and reads it as
        /// QueriedValue.
        /// </summary>
        [HttpPost("arbeitsplaetze/exists/Bezeichnung")]
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen)]
        public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsArbeitsplatzBezeichnungInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
        {
            // The lookup matches the stored Bezeichnung exactly against the queried value and
            // returns an id only when a matching row exists.
            var foundId = await _arbeitsplaetzeManager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue, cancellationToken: cancellationToken);

            // FromOptional pairs the queried value with the id that may or may not have been
            // found, so the caller can tell a free name from one already in use.
            return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, foundId), SerializerContext.UniqueCheckResultDTOString);
        } 
        #endregion
        #endregion

        private readonly IHotelArbeitsplaetzeManager _arbeitsplaetzeManager;
        private readonly IBenutzergruppeBerechtigungenManager _benutzergruppeBerechtigungenManager;
        private readonly IHotelBereicheManager _bereicheManager;
        private readonly ITuerkomponentenManager _tuerkomponentenManager;
        private readonly ISystemeinstellungenManager _systemeinstellungenManager;

        private const string subArbeitsplaetze = "arbeitsplaetze";
    }
}
