/*
 * Works out and persists the transactions needed to repair or reprogram door components, and
 * programs components through the communication worker. It decides whether a component may be
 * switched to a passive cylinder and performs that switch inside a database transaction, alongside
 * a battery history row and an action log entry. It also finds online components for sets of
 * actuators or permissions, finds the booking readers of a booking permission, and picks a
 * firmware update when a booking reader is too old for time-limited single lockings at offline
 * components. Both programming paths close the component's open transactions only after the device
 * communication has finished.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Resources.Localization;
using blueControlAPI.SignalR.Progress;
using blueControlAPI.Worker;
using blueControlAPI.WhComm.Door;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static blueControlAPI.Datamodell.DbModell.Tuerkomponente;
using static blueControlAPI.Datamodell.DTO.BatterietypDTO;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class TuerkomponentenManager : BaseDataManager<Tuerkomponente, TuerkomponenteDTO>, ITuerkomponentenManager
    {
        /// <summary>
        /// For each component whose RecommendedRepairs contains AktorConfigDef, an open
        /// WriteActorConfig transaction is reused or a new one is created. For the listed component
        /// types, an open DownKomponente transaction of kind EntnommeneLadung is also reused or
        /// created. The result holds reused and new transactions in input order, with
        /// WriteActorConfig before DownKomponente for each component. Only the new ones are stored.
        /// </summary>
        public async Task<List<Transaktion>> GetOrCreateRepairTransactionsAsync(IReadOnlyCollection<Tuerkomponente> tuerkomponenten)
        {
            // Empty input returns at once, so no services are resolved and nothing is stored.
            if (tuerkomponenten.Count < 1)
            {
                return [];
            }

            var transaktionenWorker = new TransaktionenWorker(ApiEnvironment);
            var transaktionenManager = ApiEnvironment.ResolveService<ITransaktionenManager>();

            // transaktionen is the returned list, with reused and new entries together.
            // neueTransaktionen holds only what this method creates, so the AddRangeAsync call at
            // the end never re-adds rows that already exist.
            var neueTransaktionen = new List<Transaktion>();
            var transaktionen = new List<Transaktion>();
            foreach (Tuerkomponente tuerkomponente in tuerkomponenten)
            {
                // Components without the AktorConfigDef flag add nothing to either list, even if
                // they have open transactions.
                if (tuerkomponente.RecommendedRepairs.HasFlag(RecommendedRepair.AktorConfigDef))
                {
                    // The open transactions are queried once per flagged component, and that list
                    // serves both the WriteActorConfig lookup and the DownKomponente lookup below.
                    var bestehendeTransaktionen = await transaktionenManager.GetOpenTransactionsForTuerkomponenteQuery(tuerkomponenteId: tuerkomponente.Id).ToListAsync();
                    // wird mit den vorhandenen transaktionen prüfen, ob es schon eine transaktion gibt
                    // gibt es bereits eine Transaktion vom Typ WriteActorConfig, ist dies die gewünschte Transaktion und kann einfach hinzugefügt werden
                    if (bestehendeTransaktionen.TryGetFirst(t => t.Transaktionstyp == TransaktionsTyp.WriteActorConfig, out var t))
                    {
                        // Only the first matching open transaction is reused; any further
                        // WriteActorConfig transactions for the component are left out of the
                        // result.
                        transaktionen.Add(t);
                    }
                    else
                    {
                        // existiert nicht, wird Transaktion erstellt
                        if (await transaktionenWorker.CreateWriteActorConfigTransactionAsync(tuerkomponente: tuerkomponente) is { } neueTransaktion)
                        {
                            // The pattern match above already ensures neueTransaktion is non-null,
                            // so both lists receive it.
                            transaktionen.AddIfNotNull(neueTransaktion);
                            neueTransaktionen.AddIfNotNull(neueTransaktion);
                        }
                    }

                    //Da WriteActorConfig fehlgeschlagen ist, ist vor die Repair Transactions noch BatteriePhasen erzeugen nötig
                    if (tuerkomponente.KomponentenTyp is ComponentType.Be00 or ComponentType.Be01 or ComponentType.Be02 or ComponentType.Be04 or ComponentType.Be04Mk
                    or ComponentType.Be05 or ComponentType.Be11 or ComponentType.Be12 or ComponentType.Be14 or ComponentType.Be14Mk
                    or ComponentType.Be15 or ComponentType.Be21 or ComponentType.Be22 or ComponentType.Be85 or ComponentType.Be2115) //Komponententypen, die bereits DownKomponente ausführen
                    {
                        // A match needs both type DownKomponente and kind EntnommeneLadung; an
                        // open DownKomponente of another kind does not count and leads to a new
                        // transaction. A new one is created with transaktionAufJedenFallErzeugen
                        // set, and with the change number taken from Aenderungsnummer, or 0 when
                        // that is null.
                        if (bestehendeTransaktionen.TryGetFirst(t => t != null && t.Transaktionstyp == TransaktionsTyp.DownKomponente && t.TransaktionsArt == (int)DownKomponenteTransaktionsArt.EntnommeneLadung, out var d))
                        {
                            // existiert bereits DownKomponenten Transaktion für WriteActorConfig
                            transaktionen.Add(d);
                        }
                        else if (await transaktionenWorker.CreateDownKomponenteTransactionAsync(tuerkomponente: tuerkomponente, transaktionsArt: DownKomponenteTransaktionsArt.EntnommeneLadung, oldFieldValue: null!, newFieldValue: null!, aenderungsVersion: tuerkomponente.Aenderungsnummer ?? 0, transaktionAufJedenFallErzeugen: true) is { } neueTransaktion)
                        {
                            // wird DownKomponenten Transaktion erzeugt
                            transaktionen.AddIfNotNull(neueTransaktion);
                            neueTransaktionen.AddIfNotNull(neueTransaktion);
                        }
                    }
                }
            }

            // All newly created transactions are stored in one call under the current user's
            // principal; the call is made even when the list is empty.
            await transaktionenManager.AddRangeAsync(neueTransaktionen, ApiEnvironment.GetUserPrincipal());
            return transaktionen;
        }

        /// <summary>
        /// Hardware is checked before firmware, so a component that fails both reports
        /// WrongHardware. Example: an EKern21 whose firmware is below
        /// MinimumZylinderFirmwareversionForPassiv returns FirmwareTooOld; an EKern01 at or above
        /// that minimum returns Supported.
        /// </summary>
        public static FeatureCheckResult CanBePassiveCylinder(Tuerkomponente tuerkomponente)
        {
            // If the hardware type id or the firmware version is missing, UpdateParsedVersions is
            // run on the passed entity first, and the checks below read the values again
            // afterwards.
            if (tuerkomponente.HardwareversionTypId is not { } hardwareVersionInt || !tuerkomponente.As<IOptionalFirmwareversion>().HasFirmwareversion)
            {
                UpdateParsedVersions(tuerkomponente);
            }

            if (tuerkomponente.HardwareversionTypId is { } hardwareint)
            {
                if (!CanBePassiveCylinder((HardwareTyp)hardwareint))
                {
                    return FeatureCheckResult.WrongHardware;
                }
            }
            else
            {
                // A hardware type that is still missing after re-parsing is treated as wrong
                // hardware.
                return FeatureCheckResult.WrongHardware;
            }

            // A missing firmware version counts as too old, the same as one below the minimum.
            var firmwareversion = tuerkomponente.As<IOptionalFirmwareversion>().GetFirmwareversionTriplet();
            if (firmwareversion is null || firmwareversion < MinimumZylinderFirmwareversionForPassiv)
            {
                return FeatureCheckResult.FirmwareTooOld;
            }

            return FeatureCheckResult.Supported;
        }

        /// <summary>
        /// Only EKern01 and EKern21 can be passive cylinders.
        /// </summary>
        public static bool CanBePassiveCylinder(HardwareTyp hardwareTyp)
        {
            return hardwareTyp is HardwareTyp.EKern01 || hardwareTyp is HardwareTyp.EKern21;
        }

        /// <summary>
        /// The feature check runs only when enabling, so disabling is always allowed. Enabling also
        /// needs at least one non-defect active ident medium. The entity update, the zeroed battery
        /// history row and the action log entry are written in one transaction when one is opened
        /// here.
        /// </summary>
        public async Task SetPassiveCylinderAsync(long tuerkomponenteId, bool passiveCylinder, IBlueControlPrincipal principal)
        {
            var tuerkomponente = await GetByIdAsync(tuerkomponenteId) ?? throw new ObjectNotFound();

            if (passiveCylinder)
            {
                // The switch has no default, so any other result continues as if supported.
                switch (CanBePassiveCylinder(tuerkomponente))
                {
                    case FeatureCheckResult.Supported:
                        break;
                    case FeatureCheckResult.WrongHardware:
                        throw new TuerkomponenteCannotBePassiveCylinder();
                    case FeatureCheckResult.FirmwareTooOld:
                        throw new TuerkomponenteFirmwareTooOld(tuerkomponente.As<IOptionalFirmwareversion>().GetFirmwareversionTriplet()?.ToString() ?? "?", MinimumZylinderFirmwareversionForPassiv.ToString());
                }
            }

            // This no-op check comes after validation, so enabling an already passive component
            // whose firmware is now too old still throws.
            if (tuerkomponente.PassivZylinder == passiveCylinder)
            {
                return;
            }

            // The active ident medium check applies only when switching to passive; switching back
            // skips it.
            if (passiveCylinder && !await ApiEnvironment.ResolveService<ISchliessmedienManager>().ExistsAnyNonDefectAktivIdentmediumAsync())
            {
                throw new TuerkomponenteCannotBeChangedToPassiveCylinderBecauseOfMissingActiveKeys();
            }

            tuerkomponente.PassivZylinder = passiveCylinder;
            // Battery fields are reset before UpdateAsync so that they are stored together with
            // the flag. When disabling, the battery fields keep their current values.
            if (passiveCylinder)
            {
                tuerkomponente.BatterieLetzterWechsel = null;
                tuerkomponente.BatterieVerfallszeit = null;
                tuerkomponente.BatterieRestkapazitaet = 0;
                tuerkomponente.Batterieanzahlschliessungen = 0;
            }
            // One timestamp is used for both the history row and the action log, so the two
            // records match.
            var utcNow = _timeProvider.GetUtcNow().UtcDateTime;
            // A null result skips commit, rollback and dispose below; only a transaction opened
            // here is finished here.
            var transaction = await ApiEnvironment.DbContext.BeginTransactionIfNeededAsync();
            try
            {
                await UpdateAsync(tuerkomponente.Id, tuerkomponente, false, principal, true);

                // Komponente steckt nun im Passivzylinder => Batteriedaten in der Historie auf 0 setzen
                if (passiveCylinder)
                {
                    var historieManager = ApiEnvironment.ResolveService<ITuerkomponentenBatterieHistorieManager>();
                    // The history row records remaining capacity 0 and all warning flags false,
                    // under the component's current battery type.
                    await historieManager.AddAsync(new TuerkomponentenBatterieHistorie
                    {
                        TuerkomponenteId = tuerkomponente.Id,
                        EventErzeugt = utcNow,
                        Restkapazitaet = 0,
                        InnenwiderstandKritisch = false,
                        LebensdauerUeberschritten = false,
                        KapazitaetVerbraucht = false,
                        BatterietypId = tuerkomponente.BatterietypId
                    }, principal, true);
                }

                // An action is logged in both directions: DeactivateCylinderBattery when enabling
                // passive mode, ReactivateCylinderBattery when disabling it.
                await _aktionenManager.LogAktionAsync(passiveCylinder ? TuerkomponentenAktionDTO.Type.DeactivateCylinderBattery : TuerkomponentenAktionDTO.Type.ReactivateCylinderBattery, tuerkomponente, utcNow);

                if (transaction != null)
                {
                    await transaction.CommitAsync();
                }
            }
            catch (Exception ex)
            {
                // The rollback runs before the exception is passed to ExceptionHandler, and the
                // original exception is then rethrown to the caller.
                if (transaction != null)
                {
                    await transaction.RollbackAsync();
                }

                ExceptionHandler.HandleException(ex);
                throw;
            }
            finally
            {
                if (transaction != null)
                {
                    await transaction.DisposeAsync();
                }
            }
        }

        public async Task<List<Tuerkomponente>> GetAllAufbuchTuerkomponentenAsync(long aufbuchberechtigungId)
        {
            // Components linked to the booking permission through AufbuchberechtigungOrt are kept
            // only if they pass the filter for active booking readers with a communication device.
            var tuerkomponenten = await DbContext.AufbuchberechtigungOrt
                .Where(abo => abo.AufbuchberechtigungId == aufbuchberechtigungId && abo.Tuerkomponente != null)
                .Select(abol => abol.Tuerkomponente)
                .Where(BuildFilterPredicateForAktiveAufbuchleserMitKommunikationsgeraet())
                .SafeToListAsync();
            return tuerkomponenten;
        }

        /// <summary>
        /// Sucht Online-Türkomponenten raus, die den Aktor-IDs entsprechen
        /// </summary>
        /// <returns>Ein HashSet aller gefundenen Online-Türkomponenten</returns>
        public async Task<ISet<Tuerkomponente>> GetOnlineTuerkomponentenFromAktorListAsync(IEnumerable<long> aktorIds)
        {
            // The result includes only components that are online, not in the depot, and whose
            // Defekt is not true, so null counts as not defect. The HashSet drops duplicates.
            var onlineTuerkomponenten = await ApiEnvironment.ResolveService<ITuerkomponentenManager>().GetByAktorenListQuery(aktorIds)
                .Where(t => t.OnlineKomponente && t.Defekt != true && t.Depot == false).ToHashSetAsync();
            return onlineTuerkomponenten;
        }

        public async Task<ISet<Tuerkomponente>> GetOnlineTuerkomponentenFromBerechtigungenAsync(List<EinzelschliessungDTO> berechtigungen)
        {
            // Actuator ids are collected into a set, so repeated permissions for one actuator give
            // a single id.
            var aktorIds = berechtigungen.Select(b => b.AktorId).ToHashSet();

            var onlineTuerkomponenten = await GetOnlineTuerkomponentenFromAktorListAsync(aktorIds);
            return onlineTuerkomponenten;
        }

        /// <summary>
        /// Returns the id of the firmware update to install, or null when none is needed. Null is
        /// returned for components that are not booking readers, for firmware already at the
        /// minimum, when no time-limited single locking at an offline component exists, or when the
        /// hardware or firmware version is unknown.
        /// </summary>
        public async Task<long?> CheckForAufbuchleserFirmwareupdateForZeitlicheEinzelschliessungAnOfflineTkAsync(Tuerkomponente tuerkomponente)
        {
            // A booking reader with an unknown firmware version does not return here and goes on
            // to the checks below.
            if (!IsAufbuchleser(tuerkomponente) || (tuerkomponente.As<IOptionalFirmwareversion>().GetFirmwareversionTriplet() is { } vTriplet && vTriplet >= MinimumAufbuchleserFirmwareversionForZeitlicheEinzelschliessungAnOfflineTk))
            {
                return null;
            }
            var berechtigungsManager = ApiEnvironment.ResolveService<IBerechtigungenManager>();

            if (!await berechtigungsManager.ExistsZeitlicheEinzelschliessungAnOfflineTkAsync())
            {
                return null;
            }

            var versionInfos = tuerkomponente.As<ITuerkomponenteVersionInfos>();
            var hardwareVersion = versionInfos.GetHardwareversionTriplet();
            VersionTriplet firmwareVersion;
            // The firmware version is read only when the hardware version exists; null is returned
            // if either one is missing.
            if (!(hardwareVersion is not null && (firmwareVersion = versionInfos.GetFirmwareversionTriplet()!) is not null))
            {
                return null;
            }

            //FWUpdatemanager sucht Firmwareupdates und prüft Versionsnummer mit min anforderung
            //gibt es keine Update fpr diese Komponente oder keine, die mit der min anforderung kompatibel ist throw exception
            var firmwareupdateManager = ApiEnvironment.ResolveService<IFirmwareupdatesManager>();

            var latestRequiredFirmware = await firmwareupdateManager.FindLatestFirmwareupdateInfoAsync(hardwareVersion, firmwareVersion);
            // Item2 is the found update's version. If no update exists, or the newest one is still
            // below the minimum, the exception reports the current version and the required one.
            if (latestRequiredFirmware is null || latestRequiredFirmware.Value.Item2 < MinimumAufbuchleserFirmwareversionForZeitlicheEinzelschliessungAnOfflineTk)
            {
                throw new TuerkomponenteFirmwareTooOldAndNoUpdateAvailable($"{firmwareVersion}", $"{MinimumAufbuchleserFirmwareversionForZeitlicheEinzelschliessungAnOfflineTk}");
            }

            return latestRequiredFirmware.Value.Item1;
        }

        /// <summary>
        /// Programmiert eine Komponente
        /// </summary>
        private async Task<Tuerkomponente> TuerkomponenteProgrammierenViaWhCommAsync(Benutzer benutzer, string userSessionId, Tuerkomponente tuerkomponente, Func<ProgressStep, Task>? onProgressStep = null)
        {
            AssertTuerkomponenteProgrammierenIsSupported(tuerkomponente);

            var componentInitParameters = await GetWhCommComponentInitParametersAsync(tuerkomponente);

            // Hier wird onProgressStep nur aufgerufen, wenn die Response nicht das letzte Paket (Step == TotalStep) der Progress-Nachrichten ist.
            // Das letzte Paket/die letzte Progress-Nachricht wird noch von der Komponente gesendet (mit Step == TotalStep) und führt zu veränderten Batteriedaten
            // (z.B. Batterie wurde auf 0% zurückgesetzt).
            ComponentWriteProgressResponse? lastResponse = null;
            // Starting value of 10 total steps at 0; if no response arrives, Finished is sent as 9
            // of 10 and the last message as 10 of 10.
            var progressStep = new ProgressStep(10, 0, "");
            await _commTuerkomponentenWorker.InitComponentAsync(benutzer, userSessionId, tuerkomponente, componentInitParameters, async response =>
            {
                lastResponse = response;
                if (onProgressStep != null)
                {
                    // The step text is the localized entry named after the response's command.
                    var text = ApiEnvironment.Loc.ValueForPropertyName(typeof(L10n.TkProgProcessSteps), response.Command.ToString());

                    progressStep = new ProgressStep(response.TotalStep + 1, response.Step, text);

                    if (response.TotalStep != response.Step)
                    {
                        await onProgressStep(progressStep);
                    }
                }
            });
            // Only the last response counts; a battery table id from an earlier response is not
            // applied. Adopting it also clears any pending new battery type and marks that no
            // battery type update is pending.
            if (lastResponse?.HasNewBatteryTableId is true)
            {
                tuerkomponente.BatterietypId = lastResponse.NewBatteryTableId;
                tuerkomponente.NeueBatterietypId = null;
                tuerkomponente.BatterieTypUpdateTiming = BatterieTypUpdateTimings.KeinUpdateVorhanden;
            }

            if (onProgressStep != null)
            {
                progressStep = progressStep with
                {
                    CurrentStep = progressStep.TotalSteps - 1,
                    Message = ApiEnvironment.Loc.ValueForKey(L10n.TkProgProcessSteps.Finished)
                };
                await onProgressStep(progressStep);
            }

            // Transactions are closed only after initialization finishes; if InitComponentAsync
            // throws, they stay open and no Finished step is sent.
            var transaktionenWorker = new TransaktionenWorker(ApiEnvironment);
            // transaktionen abschließen
            await transaktionenWorker.TransaktionenAbschliessenAsync(tuerkomponente: tuerkomponente);

            if (onProgressStep != null)
            {
                progressStep = progressStep with
                {
                    CurrentStep = progressStep.TotalSteps
                };
                await onProgressStep(progressStep);
            }

            return tuerkomponente;
        }

        /// <summary>
        /// Sends only the permissions for actuators 1 and 2 and reports progress through SignalR;
        /// battery data is not touched. Afterwards the component's open transactions are closed, as
        /// in the full programming path.
        /// </summary>
        private async Task TuerkomponenteBerechtigungenTransparentProgrammierenAsync(Benutzer benutzer, string userSessionId, Tuerkomponente tuerkomponente)
        {
            AssertTuerkomponenteProgrammierenIsSupported(tuerkomponente);

            var permissionAct1 = await GetPermissionActuatorAsync(tuerkomponente, 1);
            var permissionAct2 = await GetPermissionActuatorAsync(tuerkomponente, 2);

            await _commTuerkomponentenWorker.UpdateComponentPermissionAsync(benutzer, userSessionId, tuerkomponente, permissionAct1, permissionAct2, SendProgressViaSignalRAsync);

            var transaktionenWorker = new TransaktionenWorker(ApiEnvironment);

            // transaktionen abschließen
            await transaktionenWorker.TransaktionenAbschliessenAsync(tuerkomponente: tuerkomponente);
        }
    }
}
