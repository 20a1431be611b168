/*
 * Validates, normalizes and post-processes door component (Tuerkomponente) updates, and cleans up
 * after a delete. CheckEntityBeforeUpdateAsync compares the incoming DTO with the stored entity.
 * It throws on changes that are not allowed, corrects some DTO values in place, and updates the
 * component's actors, remembering their prior state in _beforeUpdateAktorenListe. Both
 * ChangeEntityBeforeUpdateAsync overloads run the same synchronous ChangeEntityBeforeUpdate on the
 * entity about to be written. That method restores protected fields, refreshes the parsed version
 * numbers and enforces consistency between depot and door. AfterDeleteAsync cancels a running
 * communication task for some deleted readers.
 */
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
        // With specialFlag set, a differing value in any of the seven compared fields (depot,
        // door, defect, touch terminal, passive cylinder and the two hotel fields) throws
        // WrongMethodCall, so this path cannot change them.
        if (specialFlag)
        {
            if (entity.Depot != entityDb.Depot || entity.TuerId != entityDb.TuerId || entity.Defekt != entityDb.Defekt
                || entity.TouchTerminalId != entityDb.TouchTerminalId || entity.PassivZylinder != entityDb.PassivZylinder
                || entity.Hotelkomponente != entityDb.Hotelkomponente || entity.Hotelversion != entityDb.Hotelversion)
            {
                throw new WrongMethodCall();
            }
        }
        // Battery settings are only checked for non-passive cylinders; for components already
        // stored as passive cylinders, ChangeEntityBeforeUpdate later restores the stored battery
        // type anyway.
        if (!entity.PassivZylinder && (entity.BatterietypId != entityDb.BatterietypId
            || entity.MitBatteriemanagement != entityDb.MitBatteriemanagement))
        {
            // The only allowed battery change is towards type id 1 or management off, and the pair
            // is then forced to (1, false): stored (3, true) with incoming (3, false) becomes (1,
            // false). Incoming (2, true) against stored (3, true) hits the else branch and throws.
            if (entity.BatterietypId == 1 || entity.MitBatteriemanagement == false)
            {
                // A null KomponentenTyp fails the pattern and therefore throws
                // TuerkomponenteDoesNotSupportExternalPower.
                if (entityDb.KomponentenTyp is {} entityDbKomponentenTyp && BatterietypDTO.ComponentTypeSupportingExternalPower.Contains(entityDbKomponentenTyp))
                {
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
            // Only checked when the operating mode actually differs; a null new mode is passed as
            // the enum's default value.
            CheckBetriebsartChangeable(entityDb.Id, entity.Betriebsart.GetValueOrDefault());
        }

        // Rejected whenever both flags are set in the request, regardless of what was stored
        // before.
        if (entity is { VdsKomponente: true, UseKeyUnlockTime: true})
        {
            throw new TuerkomponenteVdsCertificationDoesNotAllowUseKeyUnlockTime();
        }

        if (entity.PassivZylinder)
        {
            // Runs on every update with PassivZylinder true, not only when it is switched on, so
            // an existing passive cylinder whose hardware check fails cannot be saved. Unknown
            // firmware is reported as "?".
            switch (CanBePassiveCylinder(entityDb))
            {
                case FeatureCheckResult.Supported:
                    break;
                case FeatureCheckResult.WrongHardware:
                    throw new TuerkomponenteCannotBePassiveCylinder();
                case FeatureCheckResult.FirmwareTooOld:
                    throw new TuerkomponenteFirmwareTooOld(entity.As<IOptionalFirmwareversion>().GetFirmwareversionTriplet()?.ToString() ?? "?",
                        MinimumZylinderFirmwareversionForPassiv.ToString());
            }
        }

        if (entity.TouchTerminal?.PinCodeActive ?? false)
        {
            // The reference is loaded first so that a null TouchTerminal means none is linked, not
            // merely that it was not loaded. PIN validation then runs only when the PIN goes from
            // not active to active.
            await DbContext.EnsureReferenceLoadedAsync(entityDb, tk => tk.TouchTerminal);
            if (entityDb.TouchTerminal?.PinCodeActive != true)
            {
                var touchTerminalWorker = new TouchTerminalWorker(ApiEnvironment);
                await touchTerminalWorker.ValidateTouchTerminalPinCodeCanBeActivatedAsync(entityDb);
            }
        }

        // The ZKZ checks run only when a new, different ZKZ is assigned. They require an Ultimate
        // licence, an online-reader form factor, an existing ZKZ and a module address in
        // 1..Modulanzahl; with Modulanzahl 4, the values null, 0 and 5 all throw
        // ZkzModulAdresseOutOfRange.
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
            if (entity.ZkzModulAdresse is null or < 1 || entity.ZkzModulAdresse > zkzDto.Modulanzahl)
                throw new ZkzModulAdresseOutOfRange();
            if (entity.ZkzModulAdresse != entityDb.ZkzModulAdresse)
            {
                // UI does not allow changing ZkzModulAdresse so this throw is committed
                if (!zkzDto.AvailableModuleAddresses.Contains(entity.ZkzModulAdresse.Value))
                    throw new ZkzModulAdresseNotAvailable();
                // Only a first assignment gets through: if the component already had a module
                // address, any change throws after the availability check.
                if(entityDb.ZkzModulAdresse != null)
                    throw new InvalidOperationException("Changing ZkzModulAdresse is currently not supported.");
            }
        }
        if (entity.AktorenList != null) // null bedeutet, dass in den Daten keine Aktoren enthalten waren
        {
            // The shared list is cleared on each call, so it holds only this update's actors. Each
            // actor's state is read before its own update. Actors that are not found are still
            // updated but not recorded. These actor updates happen during the check, before the
            // component itself is written.
            _beforeUpdateAktorenListe.Clear();
            var aktorenManager = new AktorenManager(ApiEnvironment);
            foreach (var aktorDto in entity.AktorenList)
            {
                var aktorBeforeUpdate = await aktorenManager.GetByIdDtoInternalAsync(aktorDto.Id);
                if (aktorBeforeUpdate != null)
                    _beforeUpdateAktorenListe.Add(aktorBeforeUpdate);
                await aktorenManager.UpdateAsync(aktorDto.Id, aktorDto, false, principal);
            }
        }
        // The interval follows the active flag: active with Nachlaufzeit 30 gives 30, while false
        // or null gives 0, discarding any interval sent by the client.
        entity.DfgPraesenzSignalInterval = entity.DfgPraesenzSignalAktiv == true ? entity.DfgPraesenzNachlaufzeit : 0;

        if (entity.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser)
        {
            if (entity.ZutrittAktiv != entityDb.ZutrittAktiv)
            {
                // Access on a booking reader (Aufbuchleser) may only be switched off while no
                // permission references the component.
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

            // The firmware check runs only on the transition to active-with-communication-device,
            // not on every save of an already active reader.
            if (!IsAktiverAufbuchleserMitKommunikationsgeraet(entityDb) && IsAktiverAufbuchleserMitKommunikationsgeraet(entity))
            {
                await CheckForAufbuchleserFirmwareupdateForZeitlicheEinzelschliessungAnOfflineTkAsync(entityDb);
            }
        }
    }

    protected override void CopyFromDTO(TuerkomponenteDTO source, Tuerkomponente destination)
    {
        base.CopyFromDTO(source, destination);
        // The nested touch terminal is copied only when both sides have one; a terminal present
        // only in the DTO is not created here.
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

    private void ChangeEntityBeforeUpdate(Tuerkomponente entityToDb, Tuerkomponente oldEntityDb)
    {
        // Security area fields always keep their stored values, so no update path through these
        // hooks can change them.
        entityToDb.Sicherheitsbereich = oldEntityDb.Sicherheitsbereich;
        entityToDb.Teilsicherheitsbereich = oldEntityDb.Teilsicherheitsbereich;

        if (oldEntityDb.PassivZylinder)
        {
            entityToDb.BatterietypId = oldEntityDb.BatterietypId;
        }

        // The parsed version columns are recomputed from the version strings on every update so
        // they cannot drift from them.
        UpdateParsedVersions(entityToDb);

        // Order matters: depot first clears the door, then a component without a door (null or 0)
        // that is not defective is forced into the depot. For example, TuerId 0 with Defekt null
        // sets Depot true, while a defective component without a door keeps its depot flag.
        if (entityToDb.Depot)
        {
            entityToDb.TuerId = null;
        }
        if (entityToDb is { TuerId: null or 0, Defekt: null or false })
        {
            entityToDb.Depot = true;
        }

        if (entityToDb.EreignisseAus != oldEntityDb.EreignisseAus)
        {
            // The change time is stored in UTC from the injected time provider, and only when the
            // events-off flag toggles.
            entityToDb.EreignisseAusChange = _timeProvider.GetUtcNow().UtcDateTime;
        }

        FreieSchrankwahlParameterAnpassen(entityToDb);

        // Etwaige führenden Nullen bei der Zusatzkennung ergänzen, damit diese als Prefix bereitgestellt wird.
        // Das funktioniert natürlich nur, wenn das Registrierzylinder in den gleichen Parametern verschlüsselt ist (steht dafür auch in den Voraussetzungen drin).
        // Es ist in dieser Konstellation (wenn die Zusatzkennung aus Nullen besteht) nicht möglich, Tags auf der Callstation (bei TW131SE und TW131EM) anzulernen.
        if (entityToDb.Zusatzkennung is {} zusatzkennung && zusatzkennung.Length < 7)
        {
            // Values shorter than 7 characters are left-padded with zeros, e.g. "123" becomes
            // "0000123"; values of 7 or more characters stay unchanged.
            entityToDb.Zusatzkennung = zusatzkennung.PadLeftIfNotNullOrEmpty(7, '0');
        }
    }

    /// <summary>
    /// Each of the four version strings is parsed into major, minor and patch columns. An empty or
    /// unparseable string sets all three of its columns to null, so numbers from an earlier version
    /// never remain. The method is public and static, so it can be used outside the update flow on
    /// anything that implements the interface.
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

    /// <summary>
    /// Wird nach dem Löschen einer Entity aufgerufen.
    /// </summary>
    /// <param name="entity">Die Datenbank-Entity die gelöscht wird (aus der Datenbank-Tabelle)</param>
    protected override async Task AfterDeleteAsync(Tuerkomponente entity, IBlueControlPrincipal principal)
    {
        // The communication task is cancelled only for active booking readers with a communication
        // device; all other deleted components need no cleanup here.
        if (IsAktiverAufbuchleserMitKommunikationsgeraet(entity))
        {
            var comTaskCoordinator = ApiEnvironment.ResolveService<IComTaskCoordinator>();
            await comTaskCoordinator.CancelRunningTapComTaskAsync(entity.Id);
        }
    }
    
    /// <summary>
    /// Aktiviert/deaktiviert das Speichern des Änderungsprotokolls, abhängig vom angegebenen Wert.
    /// <para>Die als Parameter übergebenen Protokolleinträge müssen dann manuell gespeichert werden!</para>
    /// </summary>
    public void SetWriteAenderungsprotokoll(bool value) => _writeAenderungsprotokoll = value;
}
