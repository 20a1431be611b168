/*
 * Holds the hooks that the generic base data manager runs when a Schliessmedium is updated or
 * added. The check hooks reject a change by throwing. The change hooks adjust the entity about to
 * be written, using the stored row. AfterUpdateAsync then creates transactions, change-history
 * entries and permission updates. The DTO and entity overloads of the check and change hooks both
 * call the same private helpers, so the free locker choice check, the defect check and the
 * privacy-module reset apply on both paths. The Aufbuchung flag selects the branch: time profile
 * checks and PIN transactions only apply when it is false.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Interface.Worker.Berechtigungen;
using blueControlAPI.Worker;
using LinqKit;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public partial class SchliessmedienManager : BaseDataManager<Schliessmedium, SchliessmediumGetDTO, SchliessmediumDTO>, ISchliessmedienManager
{
    #region DataManager Overrides


    /// <summary>
    /// When specialFlag is set, the DTO must leave Depot, PersonId, Defekt and Gesperrt as stored;
    /// any difference throws WrongMethodCall before any other check runs.
    /// </summary>
    protected override async Task CheckEntityBeforeUpdateAsync(SchliessmediumDTO entity, Schliessmedium entityDb, bool specialFlag, IBlueControlPrincipal principal)
    {
        if (specialFlag)
        {
            if (entity.Depot != entityDb.Depot)
            {
                throw new WrongMethodCall();
            }

            if (entity.PersonId != entityDb.PersonId)
            {
                throw new WrongMethodCall();
            }

            if (entity.Defekt != entityDb.Defekt)
            {
                throw new WrongMethodCall();
            }

            if (entity.Gesperrt != entityDb.Gesperrt)
            {
                throw new WrongMethodCall();
            }
        }

        // With the privacy module active, time events are switched off on the incoming DTO,
        // whatever the caller sent.
        var datenschutzModulActive = await _anlagenInfo.DatenschutzModulIsActiveAsync();
        if (datenschutzModulActive)
        {
            entity.Zeitereignisse = false;
        }

        if (entity.Aufbuchung)
        {
            // Aufbuchung media are validated by the helper, which receives both the new DTO and
            // the stored row for the interval and validity check.
            _schliessmedienHelper.CheckAufbuchberechtigung(entity);

            _schliessmedienHelper.CheckIntervallundGueltigkeit(entity, entityDb);
        }
        else
        {
            // Only references that are set and differ from the stored value are checked: changing
            // Zp1 from 5 to 7 checks 7, while an unchanged or null reference is skipped.
            if (entity.Zeitprofilreferenz1Id != null && entity.Zeitprofilreferenz1Id != entityDb.Zeitprofilreferenz1Id)
            {
                CheckIsExistingGlobalZeitprofil(entity.Zeitprofilreferenz1Id);
            }

            if (entity.Zeitprofilreferenz2Id != null && entity.Zeitprofilreferenz2Id != entityDb.Zeitprofilreferenz2Id)
            {
                CheckIsExistingGlobalZeitprofil(entity.Zeitprofilreferenz2Id);
            }

            if (entity.Zeitprofilreferenz3Id != null && entity.Zeitprofilreferenz3Id != entityDb.Zeitprofilreferenz3Id)
            {
                CheckIsExistingGlobalZeitprofil(entity.Zeitprofilreferenz3Id);
            }

            // Non-Aufbuchung media never keep time events on this path, even when the privacy
            // module is off.
            entity.Zeitereignisse = false;
        }

        // Runs in both branches, comparing the stored flag with the requested one.
        await CheckFreieSchrankwahlChangeAsync(entityDb, entity.Freieschrankwahl);
    }

    /// <summary>
    /// The entity overload only enforces the free locker choice rule; the specialFlag, privacy and
    /// time profile checks apply to DTO updates alone.
    /// </summary>
    protected override async Task CheckEntityBeforeUpdateAsync(Schliessmedium entity, Schliessmedium entityDb, bool specialFlag, IBlueControlPrincipal principal)
    {
        await CheckFreieSchrankwahlChangeAsync(entityDb, entity.Freieschrankwahl);
    }

    private async Task CheckFreieSchrankwahlChangeAsync(Schliessmedium entityAlt, bool freieSchrankwahlNeu)
    {
        // Only the switch from false to true is checked; switching off or leaving the flag
        // unchanged always passes.
        if (freieSchrankwahlNeu && entityAlt.Freieschrankwahl == false)
        {
            // General media can never get free locker choice.
            if (entityAlt.General)
            {
                throw new IdentmediumFreeChoiceOfLockerNotPossibleForGeneral();
            }

            var berechtigungenManager = ApiEnvironment.ResolveService<IBerechtigungenManager>();
            // A medium that already holds permissions on door components with free locker choice
            // cannot be switched over.
            var hatTuerkomponentenBerechtigungenMitFreierSchrankwahl = await berechtigungenManager.HasIdentmediumBerechtigungenForTuerkomponenteMitFreierSchrankwahlAsync(entityAlt.Id);
            if (hatTuerkomponentenBerechtigungenMitFreierSchrankwahl)
            {
                throw new IdentmediumHasAuthorizationsForFreeChoiceOfLockerDoorComponent();
            }
        }
    }


    protected override async Task ChangeEntityBeforeUpdateAsync(Schliessmedium entityToDb, SchliessmediumDTO newEntityData, Schliessmedium oldEntityDb, bool specialFlag, IBlueControlPrincipal principal)
    {
        if (specialFlag)
        {
            // On the specialFlag path the battery level and firmware update flag are taken from
            // the stored row, so this update cannot overwrite them.
            entityToDb.AkkuRestkapazitaetProzent = oldEntityDb.AkkuRestkapazitaetProzent;
            entityToDb.FirmwareupdateAvailable = oldEntityDb.FirmwareupdateAvailable;
        }

        // bei Verlängerung Datenaustausch via bxp ausführen
        if (newEntityData.Aufbuchung == false && IdentmediumNeedsToBeProgrammedViaBxp(newEntityData, oldEntityDb))
        {
            // A user is required before writing to the medium; a missing one throws UserNotExist
            // and nothing is written.
            var benutzer = await GetBenutzerAsync(principal) ?? throw new UserNotExist();
            var identmedium = Mapper.Map<Schliessmedium>(newEntityData);
            // A mapped copy of the DTO is written without initialization; the call returns the
            // battery state of an active key.
            var aktivschluesselAkkuzustand = await _commSchliessmedienWorker.WriteSchliessmediumAsync(benutzer, principal.UserSessionId, identmedium, initializeIdentmedium: false);

            // Bei aktiven Schlüsseln, die Firmwareversion speichern
            if (entityToDb.Bauform == SchliessmediumDTO.Bauformen.AktiverSchluessel)
            {
                // Bootloader and firmware version are read from the mapped copy after the write
                // and stored with the current UTC time.
                await UpdateAktivIdentmediumInfoAsync(entityToDb, identmedium.Bootloaderversion, identmedium.As<IOptionalFirmwareversion>().GetFirmwareversionTriplet(), aktivschluesselAkkuzustand, _timeProvider.GetUtcNow().UtcDateTime, principal);
            }
        }

        // Both overloads end in the shared checks below, so the defect and PIN rules hold for DTO
        // and entity updates.
        await ChangeEntityBeforeUpdateAsync(entityToDb, oldEntityDb, principal);
    }

    protected override async Task ChangeEntityBeforeUpdateAsync(Schliessmedium entityToDb, Schliessmedium newEntityData, Schliessmedium oldEntityDb, bool specialFlag, IBlueControlPrincipal principal)
    {
        await ChangeEntityBeforeUpdateAsync(entityToDb, oldEntityDb, principal);
    }

    private async Task ChangeEntityBeforeUpdateAsync(Schliessmedium entityToDb, Schliessmedium oldEntityDb, IBlueControlPrincipal principal)
    {
        // Assigning a different, non-null person to a medium stored as defective throws; removing
        // the person (null) is still allowed.
        if (entityToDb.PersonId != null && entityToDb.PersonId != oldEntityDb.PersonId && oldEntityDb.Defekt)
        {
            throw new SchliessmediumIsDefect();
        }


        var datenschutzModulActive = await _anlagenInfo.DatenschutzModulIsActiveAsync();
        if (datenschutzModulActive)
        {
            entityToDb.Zeitereignisse = false;
        }

        // PIN detection runs last, after the privacy reset.
        ChangeEntityBeforeUpdateAsync_DetectAndResetPin(entityToDb, oldEntityDb, principal);
    }

    protected override async Task AfterUpdateAsync(Schliessmedium entityToDb, Schliessmedium oldEntityDb, IBlueControlPrincipal principal)
    {
        var transaktionenWorker = new TransaktionenWorker(ApiEnvironment);
        // Change transactions are only created when the medium was and still is Aufbuchung; the
        // highest Aid of them is stored, e.g. Aids 12 and 15 give AId 15, and none leaves AId
        // unchanged.
        if (!SkipCreateTransactionsForModificationsInAfterUpdate && entityToDb.Aufbuchung && oldEntityDb.Aufbuchung)
        {
            var transaktionen = await transaktionenWorker.ErzeugeVnSchliessmedienTransaktionenAsync(entityToDb, oldEntityDb);
            if (transaktionen.Count > 0)
            {
                var maxAid = transaktionen.Max(transaktion => transaktion.Aid);
                entityToDb.AId = maxAid;
            }
        }

        if (!SkipCreateTransactionsForModificationsInAfterUpdate)
        {
            // Down transactions for ZKZs are created on every update unless the skip flag is set.
            await transaktionenWorker.ErzeugeDownSchliessmediumTransaktionenFuerZkzsAsync(entityToDb, oldEntityDb);
        }


        // Moving into the depot records a change with no new person and returns early, skipping
        // the time profile, general, EMA and PIN steps.
        if (entityToDb.Depot && entityToDb.Depot != oldEntityDb.Depot)
        {
            var schliessmedienWechselHistorieManager = ApiEnvironment.ResolveService<ISchliessmedienwechselHistorieManager>();
            schliessmedienWechselHistorieManager.MarkSchliessmediumWechsel(entityToDb.Id, null, oldEntityDb.PersonId, true, principal);
            return;
        }
        else if (entityToDb.PersonId != null && entityToDb.PersonId != oldEntityDb.PersonId)
        {
            var schliessmedienWechselHistorieManager = ApiEnvironment.ResolveService<ISchliessmedienwechselHistorieManager>();
            // A new person assignment is recorded with the depot flag false, keeping the old
            // person for the history.
            schliessmedienWechselHistorieManager.MarkSchliessmediumWechsel(entityToDb.Id, entityToDb.PersonId, oldEntityDb.PersonId, false, principal);
        }

        await UpdateOnlineTuerkomponentenBerechtigungenIfZeitprofilChangedAsync(entityToDb, oldEntityDb, principal);

        // A basic license disables both the general permission generation and the EMA distribution
        // below.
        var isBasiclizenz = await _anlagenInfo.IsBasicLizenzAsync();
        // General media that are not defective get their general permissions for online door
        // components recreated.
        if (entityToDb != null && entityToDb.General && !entityToDb.Defekt && !isBasiclizenz)
        {
            var worker = ApiEnvironment.ResolveService<IBerechtigungenGeneralIdentmediumWorker>();
            await worker.ErzeugeGeneralBerechtigungenFuerOnlineTuerkomponentenAsync([entityToDb], null);
        }

        // EMA readers are only notified when the EMA permission flag actually changed.
        if (entityToDb.Emaberechtigt != oldEntityDb.Emaberechtigt && !isBasiclizenz)
        {
            await SendIdentmediumToAllActiveEmaAufbuchleserAsync(entityToDb);
        }

        if (!entityToDb.Aufbuchung)
        {
            // PIN transactions only apply to media that are not Aufbuchung.
            await CreatePinTransactionsIfNecessaryAsync(entityToDb, oldEntityDb, principal);
        }
    }

    private async Task UpdateOnlineTuerkomponentenBerechtigungenIfZeitprofilChangedAsync(Schliessmedium entityToDb, Schliessmedium oldEntityDb, IBlueControlPrincipal principal)
    {
        // The predicate starts as false, and each changed time profile reference ORs in its
        // matching group permission type, e.g. only Zp2 changed selects only the Zp2 type.
        ExpressionStarter<Einzelschliessung> where = PredicateBuilder.New<Einzelschliessung>(false);

        if (entityToDb.Zeitprofilreferenz1Id != oldEntityDb.Zeitprofilreferenz1Id)
        {
            where.Or(b => b.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp1);
        }

        if (entityToDb.Zeitprofilreferenz2Id != oldEntityDb.Zeitprofilreferenz2Id)
        {
            where.Or(b => b.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp2);
        }

        if (entityToDb.Zeitprofilreferenz3Id != oldEntityDb.Zeitprofilreferenz3Id)
        {
            where.Or(b => b.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp3);
        }

        // No reference changed means no OR was added, so there is nothing to reopen.
        if (!where.IsStarted)
        {
            return;
        }

        var lizenzenManager = ApiEnvironment.ResolveService<ILizenzenManager>();
        // Online permission refresh requires at least an advanced license.
        if (!lizenzenManager.IsAtLeastAdvancedLicense())
        {
            return;
        }

        where = where.And(b => b.SchliessmediumId == entityToDb.Id);

        // The permission types are combined with an AND on this medium's id, so only its own
        // permissions are loaded.
        List<EinzelschliessungDTO> berechtigungen = DbContext.Einzelschliessungen
            .Where(where)
            .ProjectTo<EinzelschliessungDTO>(Mapper.ConfigurationProvider)
            .ToList();

        if (berechtigungen.Count == 0)
        {
            return;
        }

        var berechtigungenManager = ApiEnvironment.ResolveService<IBerechtigungenManager>();
        foreach (EinzelschliessungDTO modelBerechtigung in berechtigungen)
        {
            // Every matching permission is reset to open before it is saved.
            modelBerechtigung.Status = GlobalEnums.BerechtigungsStatus.Offen;
        }

        //Offene Berechtigungen speichern 
        await berechtigungenManager.UpdateRangeAsync(berechtigungen, false, principal);

        var tuerkomponentenZeitprofilWorker = ApiEnvironment.ResolveService<ITuerkomponentenZeitprofilWorker>();
        // Door component time profile references are updated from the reopened permissions before
        // they are released.
        await tuerkomponentenZeitprofilWorker.UpdateTuerkomponentenZeitprofilReferenzenAsync(berechtigungen, principal);

        var berechtigungTransaktionWorker = ApiEnvironment.ResolveService<IBerechtigungTransaktionWorker>();
        // Release comes last, after the open status and references are stored.
        await berechtigungTransaktionWorker.VnBerechtigungenFreigebenAsync(berechtigungen, false, false);
    }

    protected override async Task CheckEntityBeforeAddingAsync(Schliessmedium entity)
    {
        // Counts every existing row before the add, so the 100000th medium is rejected and at most
        // 99,999 can exist.
        var anzahlSchliessmedien = await EntityDbSet.CountAsync();
        if (anzahlSchliessmedien >= 100000)
        {
            throw new MaxNumberOfSchliessmedienReached();
        }

        // Aufbuchung media skip the time profile check on insert.
        if (entity.Aufbuchung) return;

        // Prüfen, ob die Zeitprofilreferenzen auf existierende Globale Zeitprofile verweisen
        CheckIsExistingGlobalZeitprofil(entity.Zeitprofilreferenz1Id);
        CheckIsExistingGlobalZeitprofil(entity.Zeitprofilreferenz2Id);
        CheckIsExistingGlobalZeitprofil(entity.Zeitprofilreferenz3Id);
    }

    #endregion
}
