/*
 * Fills a new door component with default values before it is added, and writes a component's
 * parameters to the device through the communication worker. During the write, each progress step
 * from the device is localized and pushed to clients through the message broker. A step that
 * writes an actuator marks the actuator configuration as repaired, which is then logged. After a
 * successful write, the recommended actuator repair flag is cleared and the component's pending
 * transactions are completed; on failure, known device and WSSP errors become specific transaction
 * exceptions.
 */
using Autofac;
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Resources.Localization;
using blueControlAPI.SignalR.Main;
using blueControlAPI.SignalR.Progress;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Door;
using blueControlAPI.Worker;
using Microsoft.EntityFrameworkCore;
using Serilog;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager;

public partial class TuerkomponentenManager : BaseDataManager<Tuerkomponente, TuerkomponenteDTO>,
    ITuerkomponentenManager
{
    private async Task TuerkomponenteParameterTransparentProgrammierenAsync(Benutzer benutzer,
        string userSessionId, Tuerkomponente tuerkomponente)
    {
        // Checks support before any settings or calendars are loaded, so an unsupported component
        // never reaches the device.
        AssertTuerkomponenteProgrammierenIsSupported(tuerkomponente);

        var systemeinstellungenS = await ApiEnvironment.ResolveService<ISystemeinstellungenManager>()
            .GetSystemeinstellungenDtoAsync();

        // All parameter blocks are collected up front and passed together in one
        // ComponentParameters object, so a single worker call writes the complete set.
        var dstIntervals = GetDstIntervals(tuerkomponente);
        var dayChangings = GetDayChangingsAndSetLetzteFeiertagZeit(tuerkomponente, 10, 312);
        var timeProfiles = GetTimeProfiles(tuerkomponente);
        var dfgCalendars = await GetDfgCalendarsAsync(tuerkomponente.Id);
        short timeZoneOffset = GetUtcMinOffset(tuerkomponente);

        // Set from inside the progress callback; it becomes true only when the device reports a
        // Writeactuator1/2 step, which is the trigger for logging the repair action below.
        bool actorConfigCorrected = false;
        try
        {
            // The callback runs once for each progress response the device sends, so it can both
            // record actuator writes and forward the step to clients.
            await _commTuerkomponentenWorker.UpdateComponentParameterAsync(benutzer, userSessionId, tuerkomponente,
                new ICommTuerkomponentenWorker.ComponentParameters
                {
                    DstIntervals = dstIntervals,
                    DayChangings = dayChangings,
                    TimeProfiles = timeProfiles,
                    DfgCalendars = dfgCalendars,
                    TimeZoneOffset = timeZoneOffset,
                    MaxAnzahlIdentmediumSchrankbelegungen =
                        systemeinstellungenS.MaxAnzahlIdentmediumSchrankbelegungen
                }, async (response) =>
                {
                    if (response.Command is
                        ComponentWriteProgressResponse.Types.ComponentCommand.Writeactuator1 or ComponentWriteProgressResponse.Types.ComponentCommand.Writeactuator2)
                    {
                        actorConfigCorrected = true;
                    }
                    // Every step is forwarded, not only the actuator steps, so clients see the
                    // whole progress sequence.
                    await SendProgressViaSignalRAsync(response);
                });
        }
        catch (ProgrammiergeraetErrorPing)
        {
            // A ping failure of the programming device is mapped to its own exception and the
            // original exception is not rethrown.
            throw new BxpNotConnectedTransactionCreated();
        }
        catch (Exception e) when (e.GetBaseException() is WsspException wsspException)
        {
            // The status code is matched against every entry in the error list; if both codes are
            // present, the first check wins and ProgAdaptNotConnectedTransactionCreated is thrown.
            if (wsspException.WsspErrorList.Any(wsspError => wsspError.WsspStatusCode == 0xC311011))
            {
                throw new ProgAdaptNotConnectedTransactionCreated();
            }

            if (wsspException.WsspErrorList.Any(wsspError => wsspError.WsspStatusCode == 0x8110061))
            {
                throw new DoorNotConnectedTransactionCreated();
            }

            // Any other WSSP error is rethrown unchanged, which keeps the original stack trace.
            throw;
        }

        // Remove recommended repair (the recommended repair is not stored in the device so with the successful parameterisation (or at least with the solution of the error) we can assume that the repair was done)
        if (tuerkomponente.RecommendedRepairs.HasFlag(TuerkomponenteDTO.RecommendedRepair.AktorConfigDef))
        {
            // This line is reached only when the write did not throw, so the flag stays set on any
            // failure.
            tuerkomponente.RecommendedRepairs &= ~TuerkomponenteDTO.RecommendedRepair.AktorConfigDef;
        }

        // Add log entry
        if (actorConfigCorrected)
        {
            var timeProvider = ApiEnvironment.ResolveService<TimeProvider>();
            var tuerkomponentenAktionManager = ApiEnvironment.ResolveService<ITuerkomponentenAktionManager>();

            // The action is logged with the current UTC time from the resolved TimeProvider.
            await tuerkomponentenAktionManager.LogAktionAsync(TuerkomponentenAktionDTO.Type.RepairActorConfig,
                tuerkomponente, timeProvider.GetUtcNow().UtcDateTime);
        }

        var transaktionenWorker = new TransaktionenWorker(ApiEnvironment);

        // Transactions are completed only after a successful write and after the repair flag has
        // been updated; any exception above skips this step.
        await transaktionenWorker.TransaktionenAbschliessenAsync(tuerkomponente);
    }

    private async Task SendProgressViaSignalRAsync(ComponentWriteProgressResponse obj)
    {
        // The command enum's name is used as the resource property name, so a command such as
        // Writeactuator1 is looked up under that exact name in TkProgProcessSteps.
        var stepDescription = ApiEnvironment.Loc.ValueForPropertyName(typeof(L10n.TkProgProcessSteps),
            obj.Command.ToString());

        // TotalStep and Step come from the device response unchanged, so clients can compute
        // progress from them.
        var progressStep = new ProgressStep(obj.TotalStep, obj.Step, stepDescription);
        await _messageBroker.SendProgress(progressStep);
    }

    private async Task SetDefaultValuesForAddingAsync(Tuerkomponente? entity)
    {
        // New identifiers are taken from the next free value of each column, starting from 1.
        if (entity != null && entity.KomponentenId == 0 && entity.LanbeNex == 0) // Default values for new entries
        {
            // New identifiers are assigned only when both KomponentenId and LanbeNex are zero; an
            // entity that has either one set keeps both values.
            entity.KomponentenId = await DbContext.Tuerkomponenten.GetNextValueAsync(sm => sm.KomponentenId, 1);
            entity.LanbeNex = await DbContext.Tuerkomponenten.GetNextValueAsync(sm => sm.LanbeNex, 1);
        }

        entity.Bemerkungen ??= "";

        if (entity.Bauform is null or 0)
        {
            entity.Bauform = TuerkomponenteDTO.Bauformen.Zylinder;
        }

        if (entity.Produktname == null)
        {
            entity.Produktname = "BE01TIME0";
            entity.ProduktTyp = "01";
            entity.Sonderausfuehrung = "TIME0";
            entity.Laengea = 30;
            entity.Laengeb = 30;
            entity.Faerbung = "N";
        }

        entity.Defekt ??= false;
        // A component without a door counts as depot stock, and only depot components are bound to
        // the current Mandant.
        entity.Depot = entity.TuerId == null;
            entity.Mandant = entity.Depot ? ApiEnvironment.GetMandant() : null;
        entity.Wartungsfrei ??= false;
        entity.VdsKomponente ??= false;
        // The communication group is always reset here; only the Aufbuchleser check further down
        // sets it again.
        entity.KommunikationsgruppeId = null;

        if (entity.Freigabezeit == null)
        {
            // Sperrwiederholzeit gets its default of 5 only when Freigabezeit was unset too, so a
            // given Sperrwiederholzeit is kept.
            entity.Freigabezeit = 5;
            entity.Sperrwiederholzeit ??= 5;
        }
        // For an Offlineleser, Freigabezeit2 is forced to 5 even when a value was given.
        if (entity.Freigabezeit2 == null || entity.Bauform == TuerkomponenteDTO.Bauformen.Offlineleser)
        {
            entity.Freigabezeit2 = 5;
        }

        // Dauerfreigabeparameter
        if (entity.MitDauerfreigabe == null)
        {
            entity.MitDauerfreigabe = false;
            entity.ArtDauerfreigabeCbNr = 0;
            entity.ZeitprofildauerfreigabeId = null;
            entity.DfgPraesenzNachlaufzeit = 1;
            entity.DfgPraesenzSignalAktiv = true;
            entity.DfgPraesenzSignalInterval = 1;
            entity.DfgPraesenzAbsenzzeit = 3;
        }

        if (entity.MitPraesenzberechtigung == null)
        {
            entity.MitPraesenzberechtigung = false;
            entity.Praesenzzeit = 0;
        }

        // EmaKomponente has three cases: null becomes false with status 0, true fills in missing
        // EMA values, and false leaves everything as it is.
        if (entity.EmaKomponente == null)
        {
            entity.EmaKomponente = false;
            entity.EmaStatus = 0;
        }
        else if (entity.EmaKomponente == true)
        {
            SetEmaConfigDefaultValues(entity);
        }

        // The events timestamp is overwritten with the current UTC time on every add.
        entity.EreignisseAusChange = _timeProvider.GetUtcNow().UtcDateTime;
        FreieSchrankwahlParameterAnpassen(entity);
        entity.Anzahlschliessungen ??= 0;
        entity.Hotelkomponente = false;
        entity.Hotelversion = 0;

        // Batterieparameter setzen
        if (entity.MitBatteriemanagement == null)
        {
            entity.MitBatteriemanagement = false;
            entity.BatterietypId = 1; //Batterietyp Zylinder
        }
        // This runs after the default above, so a new entity without a battery-management setting
        // always ends up with zeroed battery data. A passive cylinder is zeroed regardless of the
        // setting.
        if (entity.PassivZylinder || entity.MitBatteriemanagement == false)
        {
            entity.BatterieRestkapazitaet = 0;
            entity.BatterieLetzterWechsel = null;
            entity.BatterieVerfallszeit = null;
            entity.Batterieanzahlschliessungen = 0;
        }

        entity.IPexport ??= false;
        entity.Statuswechsel ??= 0;
        entity.Leserstatus ??= 0;
        entity.Maxoffenzeit ??= 0;
        if (entity.Firmwareversion == null) //ungesetzt
        {
            entity.Firmwareversion = "0.0.1";
            entity.Hardwareversion = "0.0.1";
            entity.Bootloaderversion = "1.0.1";
        }

        entity.Aenderungsnummer ??= 0;

        if (entity.MitFunkvernetzung == null)
        {
            entity.MitFunkvernetzung = false;
            entity.Funkmodulinformationen = "";
        }

        if (entity.AnzahlAktoren == null)
        {
            entity.AnzahlAktoren = 1;
            entity.AnzahlVerwendeteAktoren = 1;
        }

        // Defaults to true only for Beschlag, Moebelschloss and Aufbuchleser; for example, a
        // Zylinder gets false.
        entity.MitAkustischerSignalisierung ??= entity.Bauform is TuerkomponenteDTO.Bauformen.Beschlag
             or TuerkomponenteDTO.Bauformen.Moebelschloss
            or TuerkomponenteDTO.Bauformen.Aufbuchleser || false;
        entity.MitOptischerSignalisierung ??= false;
        entity.MitAnbindungSteuereinheit ??= false;
        entity.MitRelaisboxen ??= false;
        entity.MitTuerzustandserkennung ??= false;
        // Because the group was set to null above, every Aufbuchleser ends up in communication
        // group 1.
        if (entity is { Bauform: TuerkomponenteDTO.Bauformen.Aufbuchleser, KommunikationsgruppeId: null })
        {
            entity.KommunikationsgruppeId = 1;
        }

        IFirmwareupdatesManager firmwareupdatesManager = ApiEnvironment.ResolveService<IFirmwareupdatesManager>();

        // Runs after all defaults have been applied, so it receives the completed entity.
        await firmwareupdatesManager.UpdateTuerkomponenteFirmwareupdateAvailableAsync(entity);
    }

    /// <summary>
    /// Setzt auf Standard Werte für den EMA Tab wenn es aktviert wurde
    /// Die Werte sind die die auch der Frontend setzt, wenn man das erstmal umstellt,
    /// jedoch ohne die Tür zu laden.
    /// </summary>
    /// <param name="tuerkomponente"></param>
    private static void SetEmaConfigDefaultValues(Tuerkomponente tuerkomponente)
    {
        // Only unset values are filled in, so EMA settings the user already chose are kept. The
        // check on EmaKomponente means a call for a component without EMA does nothing.
        if (tuerkomponente.EmaKomponente == true)
        {
            tuerkomponente.EmaUmschaltmodusCbNr ??= TuerkomponenteDTO.EmaUmschaltmodus.Puls;

            tuerkomponente.EmaUmschaltzeitMs ??= 5000;

            tuerkomponente.EmaUmschaltungPraesenzzeitMs ??= 3000;

            tuerkomponente.EmaPegelBeiAlarmCbNr ??= TuerkomponenteDTO.EmaPegelAlarm.Low;

            tuerkomponente.EmaPegelWennScharfgeschaltetCbNr ??= TuerkomponenteDTO.EmaPegelScharfgeschaltet.High;

            tuerkomponente.EmaPegelWennScharfschaltbereitCbNr ??= TuerkomponenteDTO.EmaPegelScharfschaltbereit.Low;

            tuerkomponente.EmaPulslaengeMs ??= 2000;
        }
    }
}
