using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using blueControlAPI.ComTask.Helper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.DependencyInjection;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Worker;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;

namespace blueControlAPI.Datamodell.DataManager;

public partial class TuerkomponentenManager
{
    /// <summary>
    /// Wird vor einem Update in der Methode DatamanagerUpdate() aufgerufen, um zu prüfen ob die zu aktualisierende Komponente verändert werden darf.
    /// </summary>
    /// <param name="entity">Die Datenbank-Entity die verändert werden soll (zu aktualisierende Datenbank-Tabelle)</param>
    protected override async Task CheckEntityBeforeUpdateAsync(TuerkomponenteDTO entity, Tuerkomponente entityDb,
        bool specialFlag, IBlueControlPrincipal principal)
    {
        // specialFlag marks a restricted update path: depot, door, defect, touch terminal, passive
        // cylinder and hotel fields must stay unchanged there, otherwise WrongMethodCall is
        // thrown.
        if (specialFlag)
        {
            if (entity.Depot != entityDb.Depot || entity.TuerId != entityDb.TuerId || entity.Defekt != entityDb.Defekt
                || entity.TouchTerminalId != entityDb.TouchTerminalId || entity.PassivZylinder != entityDb.PassivZylinder
                || entity.Hotelkomponente != entityDb.Hotelkomponente || entity.Hotelversion != entityDb.Hotelversion)
            {
                throw new WrongMethodCall();
            }
        }
        // Passive cylinders skip the power check entirely; their BatterietypId is restored from
        // the stored entity later in ChangeEntityBeforeUpdate.
        if (!entity.PassivZylinder && (entity.BatterietypId != entityDb.BatterietypId
            || entity.MitBatteriemanagement != entityDb.MitBatteriemanagement))
        {
            // Only a switch to external power (BatterietypId 1, or battery management turned off)
            // is accepted; any other change of battery type or management throws.
            if (entity.BatterietypId == 1 || entity.MitBatteriemanagement == false)
            {
                // The stored KomponentenTyp decides, not the incoming one, so a request cannot
                // unlock external power by also changing the type.
                if (entityDb.KomponentenTyp is {} entityDbKomponentenTyp && BatterietypDTO.ComponentTypeSupportingExternalPower.Contains(entityDbKomponentenTyp))
                {
                    // Both fields are forced together so a request that set only one of them still
                    // ends as BatterietypId 1 without battery management.
                    entity.BatterietypId = 1;
                    entity.MitBatteriemanagement = false;
                }
                else
                {
                    throw new TuerkomponenteDoesNotSupportExternalPower();
                }
            }
            else
            {
                throw new TuerkomponenteCanNotChangedToBatteryPowered();
            }
        }

        CheckFreieSchrankwahlConfigurationChange(entity, entityDb);
        if (entity.Betriebsart != entityDb.Betriebsart)
        {
            // A null Betriebsart is checked as its default value.
            CheckBetriebsartChangeable(entityDb.Id, entity.Betriebsart.GetValueOrDefault());
        }

        if (entity is { VdsKomponente: true, UseKeyUnlockTime: true})
        {
            throw new TuerkomponenteVdsCertificationDoesNotAllowUseKeyUnlockTime();
        }

        if (entity.PassivZylinder)
        {
            // An unlisted FeatureCheckResult falls through without throwing.
            switch (CanBePassiveCylinder(entityDb))
            {
                case FeatureCheckResult.Supported:
                    break;
                case FeatureCheckResult.WrongHardware:
                    throw new TuerkomponenteCannotBePassiveCylinder();
                case FeatureCheckResult.FirmwareTooOld:
                    // "?" stands in when the incoming firmware version cannot be parsed into a
                    // triplet.
                    throw new TuerkomponenteFirmwareTooOld(entity.As<IOptionalFirmwareversion>().GetFirmwareversionTriplet()?.ToString() ?? "?",
                        MinimumZylinderFirmwareversionForPassiv.ToString());
            }
        }

        if (entity.TouchTerminal?.PinCodeActive ?? false)
        {
            // The stored touch terminal has to be loaded first; without it a lazy null would be
            // read as "PIN not active" and the validation would always run.
            await DbContext.EnsureReferenceLoadedAsync(entityDb, tk => tk.TouchTerminal);
            // Validation only runs when the PIN code is being switched on, not when it was already
            // active.
            if (entityDb.TouchTerminal?.PinCodeActive != true)
            {
                var touchTerminalWorker = new TouchTerminalWorker(ApiEnvironment);
                await touchTerminalWorker.ValidateTouchTerminalPinCodeCanBeActivatedAsync(entityDb);
            }
        }

        // The ZKZ checks run only when a new, non-null ZKZ is assigned; clearing ZkzId or keeping
        // the same one skips them.
        if (entity.ZkzId is not null && entity.ZkzId != entityDb.ZkzId)
        {
            var anlagenInfo = ApiEnvironment.ResolveService<IAnlagenInfo>();
            var isUltimate = await anlagenInfo.IsUltimateLizenzAsync();
            if (!isUltimate)
                throw new LicenceUltimateBasislizenzRequired();
            if (entity.Bauform != TuerkomponenteDTO.Bauformen.Onlineleser)
                throw new ZkzTuerkomponenteWrongBauform();
            var zkzManager = ApiEnvironment.ResolveService<IZkzManager>();
            var zkzDto = await zkzManager.GetByIdDtoInternalAsync(entity.ZkzId.Value);
            if (zkzDto == null)
                throw new ObjectNotFound($"ZKZ {entity.ZkzId}");
            // Module addresses are 1-based: with Modulanzahl 4, values 1 to 4 are valid and 0, 5
            // or null throw.
            if (entity.ZkzModulAdresse is null or < 1 || entity.ZkzModulAdresse > zkzDto.Modulanzahl)
                throw new ZkzModulAdresseOutOfRange();
            if (entity.ZkzModulAdresse != entityDb.ZkzModulAdresse)
            {
                // UI does not allow changing ZkzModulAdresse so this throw is committed
                if (!zkzDto.AvailableModuleAddresses.Contains(entity.ZkzModulAdresse.Value))
                    throw new ZkzModulAdresseNotAvailable();
                // A first assignment is allowed, but moving an already assigned module address is
                // rejected.
                if(entityDb.ZkzModulAdresse != null)
                    throw new InvalidOperationException("Changing ZkzModulAdresse is currently not supported.");
            }
        }
        // The actuators are updated here, during the check, so their pre-update state is captured
        // for the change log in AfterUpdateAsync.
        if (entity.AktorenList != null) // null bedeutet, dass in den Daten keine Aktoren enthalten waren
        {
            // The list is a field shared between this check and AfterUpdateAsync; clearing it
            // drops state from a previous update on this manager.
            _beforeUpdateAktorenListe.Clear();
            var aktorenManager = new AktorenManager(ApiEnvironment);
            foreach (var aktorDto in entity.AktorenList)
            {
                var aktorBeforeUpdate = await aktorenManager.GetByIdDtoInternalAsync(aktorDto.Id);
                // Actuators not found before the update are still updated but produce no change
                // log entry.
                if (aktorBeforeUpdate != null)
                    _beforeUpdateAktorenListe.Add(aktorBeforeUpdate);
                await aktorenManager.UpdateAsync(aktorDto.Id, aktorDto, false, principal);
            }
        }
        // Without the active presence signal the interval is zeroed; with it, it copies the
        // follow-up time, e.g. Nachlaufzeit 30 gives interval 30.
        entity.DfgPraesenzSignalInterval = entity.DfgPraesenzSignalAktiv == true ? entity.DfgPraesenzNachlaufzeit : 0;

        if (entity.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser)
        {
            if (entity.ZutrittAktiv != entityDb.ZutrittAktiv)
            {
                // Only deactivating access is guarded: it is refused while any access right still
                // references this reader.
                if (!entity.ZutrittAktiv)
                {
                    var berechtigungenManager = ApiEnvironment.ResolveService<IBerechtigungenManager>();
                    var tuerkomponenteHasBerechtigung = await berechtigungenManager.TuerkomponenteHasBerechtigungAsync(entity.Id);
                    if (tuerkomponenteHasBerechtigung)
                    {
                        throw new AufbuchleserBerechtigungExists();
                    }
                }
            }

            // The firmware check only runs on the transition to an active reader with
            // communication device, not on every update of one.
            if (!IsAktiverAufbuchleserMitKommunikationsgeraet(entityDb) && IsAktiverAufbuchleserMitKommunikationsgeraet(entity))
            {
                await CheckForAufbuchleserFirmwareupdateForZeitlicheEinzelschliessungAnOfflineTkAsync(entityDb);
            }
        }
    }

    protected override void CopyFromDTO(TuerkomponenteDTO source, Tuerkomponente destination)
    {
        base.CopyFromDTO(source, destination);
        // The touch terminal is copied only when both sides have one; a null on either side leaves
        // the destination untouched.
        if (source.TouchTerminal != null && destination.TouchTerminal != null)
        {
            destination.TouchTerminal.CopyFromDTO(source.TouchTerminal);
        }
    }

    protected override Task ChangeEntityBeforeUpdateAsync(Tuerkomponente entityToDb, TuerkomponenteDTO newEntityData, Tuerkomponente oldEntityDb,
        bool specialFlag, IBlueControlPrincipal principal)
    {
        ChangeEntityBeforeUpdate(entityToDb, oldEntityDb);
        return Task.CompletedTask;
    }

    protected override Task ChangeEntityBeforeUpdateAsync(Tuerkomponente entityToDb, Tuerkomponente newEntityData,
        Tuerkomponente oldEntityDb, bool specialFlag, IBlueControlPrincipal principal)
    {
        ChangeEntityBeforeUpdate(entityToDb, oldEntityDb);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Shared by both update overloads so DTO and entity updates apply the same normalisation.
    /// </summary>
    private void ChangeEntityBeforeUpdate(Tuerkomponente entityToDb, Tuerkomponente oldEntityDb)
    {
        // Security area values are never taken from the update; the stored values always win.
        entityToDb.Sicherheitsbereich = oldEntityDb.Sicherheitsbereich;
        entityToDb.Teilsicherheitsbereich = oldEntityDb.Teilsicherheitsbereich;

        if (oldEntityDb.PassivZylinder)
        {
            entityToDb.BatterietypId = oldEntityDb.BatterietypId;
        }

        // Keeps the numeric version columns in step with the version strings written by this
        // update.
        UpdateParsedVersions(entityToDb);

        // Order matters: a depot component loses its door first, and a component without door that
        // is not defective is then forced into the depot.
        if (entityToDb.Depot)
        {
            entityToDb.TuerId = null;
        }
        // TuerId 0 counts as no door, and Defekt null counts as not defective.
        if (entityToDb is { TuerId: null or 0, Defekt: null or false })
        {
            entityToDb.Depot = true;
        }

        if (entityToDb.EreignisseAus != oldEntityDb.EreignisseAus)
        {
            // The change time is taken in UTC from the injected time provider.
            entityToDb.EreignisseAusChange = _timeProvider.GetUtcNow().UtcDateTime;
        }

        // The calendar reference is kept only for the calendar and switching relay modes; all
        // other modes clear it.
        if (entityToDb.ArtDauerfreigabeCbNr is not (TuerkomponenteDTO.DauerfreigabeModi.Kalender or TuerkomponenteDTO.DauerfreigabeModi.Schaltrelais))
        {
            entityToDb.DfgKalenderId = null;
        }

        FreieSchrankwahlParameterAnpassen(entityToDb);

        // Etwaige führenden Nullen bei der Zusatzkennung ergänzen, damit diese als Prefix bereitgestellt wird.
        // Das funktioniert natürlich nur, wenn das Registrierzylinder in den gleichen Parametern verschlüsselt ist (steht dafür auch in den Voraussetzungen drin).
        // Es ist in dieser Konstellation (wenn die Zusatzkennung aus Nullen besteht) nicht möglich, Tags auf der Callstation (bei TW131SE und TW131EM) anzulernen.
        if (entityToDb.Zusatzkennung is {} zusatzkennung && zusatzkennung.Length < 7)
        {
            // Values shorter than 7 characters are left-padded to length 7 (an empty string is
            // left as it is by the helper's name).
            entityToDb.Zusatzkennung = zusatzkennung.PadLeftIfNotNullOrEmpty(7);
        }
    }

    /// <summary>
    /// Each version string is parsed into three numeric columns; a null, empty or unparsable string
    /// clears all three, so stale numbers never remain. Example: "2.5.1" gives 2, 5 and 1.
    /// </summary>
    public static void UpdateParsedVersions(ITuerkomponenteVersionInfos tuerkomponente)
    {
        if (!string.IsNullOrEmpty(tuerkomponente.Hardwareversion)
            && VersionTriplet.TryParse(tuerkomponente.Hardwareversion.AsSpan(), out var hardwareversionTriplet))
        {
            tuerkomponente.HardwareversionSystemId     = hardwareversionTriplet.Major;
            tuerkomponente.HardwareversionTypId        = hardwareversionTriplet.Minor;
            tuerkomponente.HardwareversionIteration    = hardwareversionTriplet.Patch;
        }
        else
        {
            tuerkomponente.HardwareversionSystemId     = null;
            tuerkomponente.HardwareversionTypId        = null;
            tuerkomponente.HardwareversionIteration    = null;
        }

        if (!string.IsNullOrEmpty(tuerkomponente.Firmwareversion)
            && VersionTriplet.TryParse(tuerkomponente.Firmwareversion.AsSpan(), out var firmwareversionTriplet))
        {
            tuerkomponente.FirmwareversionMajor = firmwareversionTriplet.Major;
            tuerkomponente.FirmwareversionMinor = firmwareversionTriplet.Minor;
            tuerkomponente.FirmwareversionPatch = firmwareversionTriplet.Patch;
        }
        else
        {
            tuerkomponente.FirmwareversionMajor = null;
            tuerkomponente.FirmwareversionMinor = null;
            tuerkomponente.FirmwareversionPatch = null;
        }

        if (!string.IsNullOrEmpty(tuerkomponente.HardwareversionSteuereinheit)
            && VersionTriplet.TryParse(tuerkomponente.HardwareversionSteuereinheit.AsSpan(), out var hardwareversionSteuereinheitTriplet))
        {
            tuerkomponente.HardwareversionSystemIdSteuereinheit     = hardwareversionSteuereinheitTriplet.Major;
            tuerkomponente.HardwareversionTypIdSteuereinheit        = hardwareversionSteuereinheitTriplet.Minor;
            tuerkomponente.HardwareversionIterationSteuereinheit    = hardwareversionSteuereinheitTriplet.Patch;
        }
        else
        {
            tuerkomponente.HardwareversionSystemIdSteuereinheit     = null;
            tuerkomponente.HardwareversionTypIdSteuereinheit        = null;
            tuerkomponente.HardwareversionIterationSteuereinheit    = null;
        }
        if (!string.IsNullOrEmpty(tuerkomponente.FirmwareversionSteuereinheit)
            && VersionTriplet.TryParse(tuerkomponente.FirmwareversionSteuereinheit.AsSpan(), out var firmwareversionSteuereinheitTriplet))
        {
            tuerkomponente.FirmwareversionMajorSteuereinheit    = firmwareversionSteuereinheitTriplet.Major;
            tuerkomponente.FirmwareversionMinorSteuereinheit    = firmwareversionSteuereinheitTriplet.Minor;
            tuerkomponente.FirmwareversionPatchSteuereinheit    = firmwareversionSteuereinheitTriplet.Patch;
        }
        else
        {
            tuerkomponente.FirmwareversionMajorSteuereinheit    = null;
            tuerkomponente.FirmwareversionMinorSteuereinheit    = null;
            tuerkomponente.FirmwareversionPatchSteuereinheit    = null;
        }
    }

    protected override async Task AfterUpdateAsync(Tuerkomponente entityToDb, Tuerkomponente oldEntityDb, IBlueControlPrincipal principal)
    {
        // With the change log switched off, the actuator snapshot is not consumed and stays until
        // the next CheckEntityBeforeUpdateAsync clears it.
        if (_writeAenderungsprotokoll)
        {
            var aktorenManager = new AktorenManager(ApiEnvironment);
            // Write Aenderungsprotokoll

            if (!oldEntityDb.Wandleser && entityToDb.Wandleser)
            {
                var nachberechtigung = ApiEnvironment.ResolveService<INachberechtigungenManager>();
                await nachberechtigung.SaveNachberechtigungenFuerWandleser(entityToDb.Id);
            }

            if (oldEntityDb.KeyUnlockTime != entityToDb.KeyUnlockTime || oldEntityDb.UseKeyUnlockTime != entityToDb.UseKeyUnlockTime)
            {
                // Logged against the first actuator linked through either component reference,
                // with old and new both set to it.
                var tueroeffner = aktorenManager.AktorenQueryBase.FirstOrDefault(a => a.Tuerkomponente == entityToDb.Id || a.Tuerkomponente2TuerkomponenteId == entityToDb.Id);
                if (tueroeffner != null)
                    await ProtokollEintrageManager.ProtokollAenderungenAsync(tueroeffner, tueroeffner, DatabaseAction.UPDATE, ApiEnvironment, principal);
            }
            // Actuator sets count only for corridor systems; a non-corridor side is treated as
            // empty.
            var aktorIdsOld = oldEntityDb.IsGangAnlage ? oldEntityDb.TuerkomponenteAktor.Select(ta => ta.Aktor.Id).OrderBy(id => id).ToHashSet() : [];
            var aktorIdsNew = entityToDb.IsGangAnlage ? entityToDb.TuerkomponenteAktor.Select(ta => ta.Aktor.Id).OrderBy(id => id).ToHashSet() : [];
            if (!aktorIdsOld.SetEquals(aktorIdsNew))
            {
                var neueTukomAktoren = entityToDb.TuerkomponenteAktor.Select(ta => ta.Aktor.Id).ToList();
                foreach (var aktorDtoBeforeUpdate in _beforeUpdateAktorenListe)
                {
                    AktorDTO? entityAfterUpdate = await aktorenManager.GetByIdDtoInternalAsync(aktorDtoBeforeUpdate.Id);
                    if (entityAfterUpdate is not null)
                    {
                        // An actuator of a type up to AktorTypZeiteinstellung that is no longer
                        // linked is logged as deleted; all others as updated.
                        bool wasDeleted = aktorDtoBeforeUpdate.Typ <= TuerkomponenteAktorDTO.AktorTypZeiteinstellung
                            && !neueTukomAktoren.Contains(aktorDtoBeforeUpdate.Id);
                        if (wasDeleted)
                            await ProtokollEintrageManager.ProtokollAenderungenAsync(aktorDtoBeforeUpdate, aktorDtoBeforeUpdate, DatabaseAction.DELETE, ApiEnvironment, principal);
                        else
                            await ProtokollEintrageManager.ProtokollAenderungenAsync(aktorDtoBeforeUpdate, entityAfterUpdate, DatabaseAction.UPDATE, ApiEnvironment, principal);
                    }
                }
                _beforeUpdateAktorenListe.Clear();
            }
        }

        if (entityToDb.EreignisseList != null)
        {
            var calderonWorker = new CalderonWorker(ApiEnvironment);
            foreach (var ereignis in entityToDb.EreignisseList)
            {
                if (ereignis.Typ.IsIn(EreignisDTO.AenderungAufbuchleser, EreignisDTO.AenderungMediumslaenge, 
                    EreignisDTO.AenderungDatumDerZeit, EreignisDTO.AenderungZutrittsgeschwindigkeit))
                {
                    // Only these event types trigger a communication task for this component.
                    await TaskHelper.CalderonTaskAsync(() => calderonWorker.ExecuteAsync(entityToDb.Id, 0, 0, ereignis.Typ));
                }
            }
        }
        if (entityToDb.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser && entityToDb.TuerkomponenteInZone.Any())
        {
            // Ausgewählte Laseraufbuchleser werden bei Bauformänderung automatisch von ihren Zonen entfernt.
            // Das muss am Kommunikationsprozess mitgeteilt werden.
            // Laser-Türkomponenten werden dabei gelöscht und bei jeder CPU-Aktivierung neu hochgeladen.

            var tuerkomponente = TuerkomponenteDTO.ConvertToDTO(entityToDb);

            // The state after the update decides; only laser readers are removed from zones in the
            // communication process.
            if (tuerkomponente is { Bauform: TuerkomponenteDTO.Bauformen.Aufbuchleser, Art: AufbuchleserArtMaskeDTO.Laser })
            {
                var commClientManager = ApiEnvironment.ResolveService<ICommClientManager>();

                await commClientManager.SendRemoveFromZoneIfCommAsync(tuerkomponente.Id);
            }
        }

        // The process is told to re-register locker systems only when the eMA capability flips,
        // not on every mode change.
        if (Tuerkomponente.BetriebsartenHaveEma(oldEntityDb.Betriebsart) != Tuerkomponente.BetriebsartenHaveEma(entityToDb.Betriebsart))
        {
            await CalderonTaskHelper.RequestSchrankanlagenNeuAnmeldenInKommunikationsprozessAsync(ApiEnvironment);
        }

        // Without a PIN code, media of this component waiting for deletion are approved in one
        // pass; the count first avoids an empty call.
        if (entityToDb.PinCode is null)
        {
            var schliessmedienManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();
            var notApprovedMediaCount = await schliessmedienManager.EntityQueryBase.CountAsync(im => im.Tuerkomponente == entityToDb.Id && im.ToDelete);
            if (notApprovedMediaCount > 0)
            {
                await schliessmedienManager.ApproveStammdatenToNnAsync(im => im.Tuerkomponente == entityToDb.Id && im.ToDelete, principal);
            }
        }

        // Loads the lock chambers and door in both directions so Text8 can be derived for the
        // components changed below.
        IIncludableQueryable<Tuerkomponente, object?> TuerkomponenteQuery()
            => EntityQueryBase.Include(tk => tk.Schleuse)
                .ThenInclude(sc => sc.ToTuerkomponente) // für Herleitung des Text8
                .Include(tk => tk.Schleuse)
                .ThenInclude(sc => sc.FromTuerkomponente) // für Herleitung des Text8
                .Include(tk => tk.SchleuseFromTuerkomponente)
                .ThenInclude(sc => sc.ToTuerkomponente) // für Herleitung des Text8
                .Include(tk => tk.SchleuseFromTuerkomponente)
                .ThenInclude(sc => sc.FromTuerkomponente) // für Herleitung des Text8
                .Include(tk => tk.SchleuseToTuerkomponente)
                .ThenInclude(sc => sc.ToTuerkomponente) // für Herleitung des Text8
                .Include(tk => tk.SchleuseToTuerkomponente)
                .ThenInclude(sc => sc.FromTuerkomponente) // für Herleitung des Text8
                .Include(tk => tk.Tuer) // für Herleitung des Text8
                .Include(tk => tk.Tuerkomponente1); // für dynamische Gruppen

        // Berechtigung an eMA-fähigen Türkomponenten anpassen, falls die Betriebsart geändert wurde
        if (oldEntityDb.Betriebsart != entityToDb.Betriebsart
            && (oldEntityDb.Betriebsart is TuerkomponenteDTO.Betriebsarten.EmaBerechtigung ||
                entityToDb.Betriebsart is TuerkomponenteDTO.Betriebsarten.EmaBerechtigung))
        {
            await HandleAufbuchleserBetriebsartEmaChangedAsync(entityToDb, oldEntityDb.Betriebsart, principal);
        }
        // Wiegand-Mode-Flagge auf alle Türkomponenten vererben (über mehrere Schleusen hinweg)
        if (entityToDb is { WiegandKeyMode: true, Wiegand: true })
        {
            // Inheritance is one-way: components sharing a zone or lock chamber get key mode
            // turned on, never off.
            foreach (var beteiligteTuerkomponenten in TuerkomponenteQuery().Where(tk => tk.Wiegand == true && tk.WiegandKeyMode != true).
                Where(tk => tk.TuerkomponenteInZone.Any(tkiz => tkiz.Zone.TuerkomponenteInZone.Any(tkizSub => tkizSub.Tuerkomponente == entityToDb.Id))
                            || tk.SchleuseFromTuerkomponente.Any(sc => sc.ToTuerkomponente.Id == entityToDb.Id || sc.FromTuerkomponente.Id == entityToDb.Id)
                            || tk.SchleuseToTuerkomponente.Any(sc => sc.ToTuerkomponente.Id == entityToDb.Id || sc.FromTuerkomponente.Id == entityToDb.Id)
                            || tk.Schleuse.Any(sc => sc.ToTuerkomponente.Id == entityToDb.Id || sc.FromTuerkomponente.Id == entityToDb.Id)).ToList())
            {
                beteiligteTuerkomponenten.WiegandKeyMode = true;
                beteiligteTuerkomponenten.CheckNumbers.Skip = true;
                // Each component is saved before its update request so the communication process
                // reads the new flag.
                DbContext.SaveChanges();
                await CalderonTaskHelper.RequestWiegandKeyModeUpdateInKommunikationsprozessAsync(ApiEnvironment, beteiligteTuerkomponenten.Id);
            }
        }

        if (IsAktiverAufbuchleserMitKommunikationsgeraet(oldEntityDb)
            && oldEntityDb.Art != entityToDb.Art)
        {
            // Aufbuchleser mit Kommunikationsgerät hat vorher ein Art haben, die Komfort-TAPs benötigt.
            // Nun soll die Art geändert werden.
            // Wurde passt evt. noch laufende Tasks des Kommunikationsprozesses an.

            var comTaskCoordinator = ApiEnvironment.ResolveService<IComTaskCoordinator>();
            // False means running tasks could not be adapted, so a full device list refresh is
            // requested instead.
            var communicationAllowed = comTaskCoordinator.AddRunningTapComTaskToPingTasks(entityToDb);

            if (!communicationAllowed)
            {
                // Noch laufende Tasks konnten nicht angepasst werden, da entweder die CommClient-Anzahl überschritten wird
                // oder der Kommunikationsprozess ist nicht verfügbar.
                // Daher wird der Kommunikationsprozess frisch aktualisiert.
                
                await CalderonTaskHelper.RequestDeviceListUpdateInKommunikationsprozessAsync(ApiEnvironment);
            }
        }
        
        // Based on the old state: a reader that was an active communication-device reader gets its
        // client rebuilt when type or time-based planning changes.
        if (IsAktiverAufbuchleserMitKommunikationsgeraet(oldEntityDb)
            && (oldEntityDb.Art != entityToDb.Art || oldEntityDb.ZeitbasierendePlanung != entityToDb.ZeitbasierendePlanung))
        {
            // Neue Liste bei MeliseTask für MelibusAktor vom Typ 2 erstellen
            var meliseTaskCoordinator = ApiEnvironment.ResolveService<IMeliseTaskCoordinator>();
            await meliseTaskCoordinator.AddClientForAufbuchleserAsync(entityToDb);
        }
    }

    /// <summary>
    /// Wird nach dem Löschen einer Entity aufgerufen.
    /// </summary>
    /// <param name="entity">Die Datenbank-Entity die gelöscht wird (aus der Datenbank-Tabelle)</param>
    protected override async Task AfterDeleteAsync(Tuerkomponente entity, IBlueControlPrincipal principal)
    {
        // Running communication tasks of a deleted active reader are cancelled so they no longer
        // target it.
        if (IsAktiverAufbuchleserMitKommunikationsgeraet(entity))
        {
            var comTaskCoordinator = ApiEnvironment.ResolveService<IComTaskCoordinator>();
            await comTaskCoordinator.CancelRunningTapComTaskAsync(entity.Id);
        }
    }

    /// <summary>
    /// Wird bei eMA-fähigen Aufbuchlesern aufgerufen, wenn die Betriebsart geändert wird. Ändert die Berechtigungen und erzeugt ggf. Stammdatentransaktionen.
    /// </summary>
    private async Task HandleAufbuchleserBetriebsartEmaChangedAsync(Tuerkomponente tuerkomponente, TuerkomponenteDTO.Betriebsarten? previousBetriebsart, IBlueControlPrincipal principal)
    {
        // Acts only on an active, non-defective, non-depot online eMA reader whose mode moves into
        // or out of EmaBerechtigung.
        if (
            tuerkomponente is
            {
                Bauform: TuerkomponenteDTO.Bauformen.Aufbuchleser,
                Aktiv: true,
                Defekt: false or null,
                Depot: false,
                EmaKomponente: true,
                OnlineKomponente: true
            }
            && (tuerkomponente.Betriebsart != previousBetriebsart)
            && (tuerkomponente.Betriebsart is TuerkomponenteDTO.Betriebsarten.EmaBerechtigung || previousBetriebsart is TuerkomponenteDTO.Betriebsarten.EmaBerechtigung)
        )
        {
            var identmedienManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();
            var transaktionenWorker = new TransaktionenWorker(ApiEnvironment);
            var emaAktor = GetPotentialEmaAktor(tuerkomponente.Id);
            if (emaAktor != null)
            {
                // Berechtigung zu diesem eMA-Aktor für den Aufbuchleser erstellen/löschen
                var berechtigungenManager = ApiEnvironment.ResolveService<IBerechtigungenManager>();
                // Existing single rights on the eMA actuator are removed in both directions before
                // any new rights are created.
                if (tuerkomponente.Betriebsart is TuerkomponenteDTO.Betriebsarten.EmaBerechtigung || previousBetriebsart is TuerkomponenteDTO.Betriebsarten.EmaBerechtigung)
                {
                    var oldEinzelberechtigungen = await berechtigungenManager.EinzelschliessungQueryBase.Where(ber => ber.AktorId == emaAktor.Id).ToListAsync();
                    await berechtigungenManager.DeleteRangeAsync(oldEinzelberechtigungen, principal, AktionsTyp.BerechtigungAendern, writeProtocol: true);
                }

                if (previousBetriebsart is TuerkomponenteDTO.Betriebsarten.EmaBerechtigung)
                {
                    // Leaving EmaBerechtigung restores direct rights from general group rights on
                    // the eMA actuator.
                    await AddGeneralberechtigungenToTapAsync(identmedienManager, transaktionenWorker, tuerkomponente, new HashSet<long> { emaAktor.Id }, principal);
                }
            }

            // Sollen jetzt alle eMA-berechtigten Medien auf diese TAP eingespielt werden oder soll diese TAP von den Medien gelöscht werden?
            var eMaBerechtigteMedien = await identmedienManager.EntityQueryBase.Where(im => im.Emaberechtigt && !im.Defekt && !im.Depot && !im.Gesperrt).ToListAsync();
            // Master data transactions go to every eMA-authorised medium that is not defective, in
            // depot or blocked, whichever direction the mode changed.
            await transaktionenWorker.ErzeugeStammdatenTransaktionAsync([tuerkomponente], eMaBerechtigteMedien);
        }
    }

    /// <summary>
    /// Erstellt neue Generalberechtigungen für die angegebenen Aktoren
    /// </summary>
    private async Task AddGeneralberechtigungenToTapAsync(ISchliessmedienManager identmedienManager, TransaktionenWorker transaktionenWorker, Tuerkomponente tuerkomponente, IReadOnlySet<long> aktorIds, IBlueControlPrincipal principal)
    {
        var berechtigungenManager = ApiEnvironment.ResolveService<IBerechtigungenManager>();

        // Gibt es Schließmedien mit einer Generalgruppenberechtigung für diese Aktoren?
        var generalberechtigungenAuf1Aktor = await berechtigungenManager.EntityQueryBase
            .Where(
                ber => ber.GruppenberechtigungZeitId == null
                    && ber.Gruppenberechtigung!.Generalberechtigung
            )
            .Where(ber => aktorIds.Contains(ber.Aktor!.Id))
            .OfType<Gruppenberechtigung1Aktor>()
            .Include(ber => ber.Schliessmedium)
            .ToListAsync();
        // Group rights can reference actuators in three shapes: single actuator, single actuator
        // with Plus8, and an actuator list with Plus8; each needs its own query.
        var generalberechtigungenAuf1Aktorone8 = await berechtigungenManager.EntityQueryBase
            .Where(
                ber => ber.GruppenberechtigungZeitId == null
                    && ber.Gruppenberechtigung!.Generalberechtigung
            )
            .Where(ber => aktorIds.Contains((ber as Gruppenberechtigung1AktorPlus8)!.Aktor!.Id))
            .Where(ber => (ber as Gruppenberechtigung1AktorPlus8)!.Plus8)
            .Cast<Gruppenberechtigung1AktorPlus8>()
            .Include(ber => ber.Schliessmedium)
            .ToListAsync();
        var generalberechtigungenAufAny = await berechtigungenManager.EntityQueryBase
            .Where(
                ber => ber.GruppenberechtigungZeitId == null
                    && ber.Gruppenberechtigung!.Generalberechtigung
            )
            .OfType<Gruppenberechtigung1AktorPlus8>()
            .Where(
                ber => ber.GruppenberechtigungAktor.Any(gba => aktorIds.Contains(gba.Aktor.Id))
            )
            .Where(ber => ber.Plus8)
            .Include(ber => ber.GruppenberechtigungAktor)
            .Include(ber => ber.Schliessmedium)
            .ToListAsync();
        // A right found by more than one query is passed on more than once.
        List<Berechtigung> generalberechtigungen = generalberechtigungenAuf1Aktor.Cast<Berechtigung>()
            .Concat(generalberechtigungenAuf1Aktorone8)
            .Concat(generalberechtigungenAufAny).ToList();
        // Für diese Medien erstellen wir neue direkte Berechtigungen
        await berechtigungenManager.CreateGeneralberechtigungenDirektAsync(tuerkomponente.Id, generalberechtigungen, principal);
        // Transaktion nur für die Medien die neue Berechtigungen erhalten haben
        List<Schliessmedium> schliessmedien = generalberechtigungen.Select(b => b.Schliessmedium!).Distinct().ToList();
        await transaktionenWorker.ErzeugeStammdatenTransaktionAsync([tuerkomponente], schliessmedien);
    }
    
    /// <summary>
    /// Aktiviert/deaktiviert das Speichern des Änderungsprotokolls, abhängig vom angegebenen Wert.
    /// <para>Die als Parameter übergebenen Protokolleinträge müssen dann manuell gespeichert werden!</para>
    /// </summary>
    public void SetWriteAenderungsprotokoll(bool value) => _writeAenderungsprotokoll = value;
}
