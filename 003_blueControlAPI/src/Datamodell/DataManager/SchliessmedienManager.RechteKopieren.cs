/*
 * Copies a source medium's permissions onto a target medium, looks up VN field changes through a
 * stored procedure, filters media by time-profile reference, collects relevant Zkz ids, and
 * applies info read from an active key. The copy runs in one database transaction. It loads the
 * group and single permissions of both media and merges the source into the target: matching
 * target permissions are updated, and missing ones are created. It then writes the updates before
 * the adds, advances the target's AId and releases the single permissions, and commits. Any
 * exception rolls the transaction back and is rethrown. The remaining methods are independent
 * queries or in-memory updates of a passed entity.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Interface.Worker.Berechtigungen;
using System.Collections.Frozen;
using Microsoft.EntityFrameworkCore;
using Serilog;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

namespace blueControlAPI.Datamodell.DataManager;

public partial class SchliessmedienManager : BaseDataManager<Schliessmedium, SchliessmediumGetDTO, SchliessmediumDTO>,
    ISchliessmedienManager
{
    /// <summary>
    /// Überträgt die Berechtigungen (einzelschliessungen/gruppenschliessungen) von schliessmediumQuelle zum schliessmediumZiel
    /// Bestehende Berechtigungen werden aktualisiert
    /// </summary>
    public async Task SchliessmediumRechteKopierenAsync(Schliessmedium schliessmediumQuelle,
        Schliessmedium schliessmediumZiel, IBlueControlPrincipal principal)
    {
        // The transaction is opened before any check so that the permission updates, the adds, the
        // AId update and the release all commit or roll back together; await using disposes it
        // when the method leaves.
        await using var transaction = await DbContext.Database.BeginTransactionAsync();
        try
        {
            var berechtigungenManager = new BerechtigungenManager(ApiEnvironment);

            // A locked target rejects the copy before any permission is read.
            if (schliessmediumZiel.Gesperrt)
                throw new SchliessmediumIsAlreadyLocked();
            
            // Source and target must agree on the General flag; for example, copying from a
            // general medium to a non-general one throws BerechtigungArtNotAllowed.
            if (schliessmediumQuelle.General != schliessmediumZiel.General)
                throw new BerechtigungArtNotAllowed();

            // Changes are collected in these lists and written only after both loops have
            // finished, so a transport conflict found late in the loop aborts before any write
            // call.
            var zielGruppenschliessungenToAdd = new List<Gruppenschliessung>();
            var zielGruppenschliessungenToUpdate = new List<Gruppenschliessung>();
            var zielEinzelschliessungenToAdd = new List<Einzelschliessung>();
            var zielEinzelschliessungenToUpdate = new List<Einzelschliessung>();

            
            // The same loader is used for both media; each call returns a tuple of group
            // permissions and single-actor permissions.
            var (quelleGruppenschliessungen, quelleEinzelschliessungen) =
                await berechtigungenManager.GetIdentmediumBerechtigungenUndZuordnungenAsync(schliessmediumQuelle.Id);
            var (gruppenschliessungen, einzelschliessungen) =
                await berechtigungenManager.GetIdentmediumBerechtigungenUndZuordnungenAsync(schliessmediumZiel.Id);

            // The next AId is computed once, so every permission changed or created by this copy
            // gets the same Aenderungsnummer; it is 0 when the target has no Aufbuchung.
            var schliessmediumZielNextAId = schliessmediumZiel.Aufbuchung ? GetNextSchliessmediumAId(schliessmediumZiel) : 0;

            // One timestamp is shared by every BerechtigungChange written in this call.
            var timeNow = _timeProvider.GetUtcNow().DateTime;

            // alle Quellberechtigungen durchlaufen
            foreach (var gruppenschliessung in quelleGruppenschliessungen)
            {
                // A target group permission matches the source permission by
                // BerechtigungsgruppeId; if there are several matches, only the first one is
                // considered.
                var foundedBerechtigung =
                    gruppenschliessungen.FirstOrDefault(ber =>
                        ber.BerechtigungsgruppeId == gruppenschliessung.BerechtigungsgruppeId);

                if (foundedBerechtigung != null)
                {
                    var berechtigungSollAktualisiertWerden = false;

                    // A matching target permission that is in transport, or whose lock or unlock
                    // is on its way, aborts the whole copy; the catch block then rolls back.
                    if (foundedBerechtigung.Status == BerechtigungsStatus.Transport ||
                        foundedBerechtigung.Sperrstatus == BerechtigungsSperrStatus.SperrungUnterwegs ||
                        foundedBerechtigung.Sperrstatus == BerechtigungsSperrStatus.EntsperrungUnterwegs)
                        throw new SchliessmediumHasOpenTransaktionsInTransport();

                    // nur aktualisieren wenn es auch eine änderung im Recht gibt
                    if (foundedBerechtigung.Berechtigungsart != gruppenschliessung.Berechtigungsart ||
                        foundedBerechtigung.ZeitprofilBerechtId != gruppenschliessung.ZeitprofilBerechtId ||
                        foundedBerechtigung.GueltigVon != gruppenschliessung.GueltigVon ||
                        foundedBerechtigung.GueltigBis != gruppenschliessung.GueltigBis)
                    {
                        // Before each field is overwritten, its previous value is kept in the
                        // matching Alt field. The navigation Zeitprofilberecht is cleared so that
                        // the entity carries only the new ZeitprofilBerechtId.
                        foundedBerechtigung.BerechtigungsartAlt = foundedBerechtigung.Berechtigungsart;
                        foundedBerechtigung.Berechtigungsart = gruppenschliessung.Berechtigungsart;
                        foundedBerechtigung.ZeitprofilBerechtIdAlt = foundedBerechtigung.ZeitprofilBerechtId;
                        foundedBerechtigung.Zeitprofilberecht = null;
                        foundedBerechtigung.ZeitprofilBerechtId = gruppenschliessung.ZeitprofilBerechtId;
                        foundedBerechtigung.GueltigVonAlt = foundedBerechtigung.GueltigVon;
                        foundedBerechtigung.GueltigVon = gruppenschliessung.GueltigVon;
                        foundedBerechtigung.GueltigBisAlt = foundedBerechtigung.GueltigBis;
                        foundedBerechtigung.GueltigBis = gruppenschliessung.GueltigBis;

                        // A pending unlock or a failed unlock keeps its Sperrstatus; every other
                        // lock state is reset to NichtGesperrt.
                        if (foundedBerechtigung.Sperrstatus is not (BerechtigungsSperrStatus.SollEntsperrtWerden or BerechtigungsSperrStatus.EntsperrungFehler))
                            foundedBerechtigung.Sperrstatus = BerechtigungsSperrStatus.NichtGesperrt;
                        
                        // The previous status goes to StatusAlt, and the permission is reopened as
                        // Offen.
                        foundedBerechtigung.StatusAlt = foundedBerechtigung.Status;
                        foundedBerechtigung.Status = BerechtigungsStatus.Offen;
                        foundedBerechtigung.BerechtigungChange = timeNow;
                        if (schliessmediumZiel.Aufbuchung)
                            foundedBerechtigung.Aenderungsnummer = schliessmediumZielNextAId;
                        berechtigungSollAktualisiertWerden = true;
                    }
                    
                    // Berechtigungstemplates neu zuordnen
                    if (foundedBerechtigung.BerechtigungsgruppeId != gruppenschliessung.BerechtigungsgruppeId)
                    {
                        foundedBerechtigung.Berechtigungsgruppe = gruppenschliessung.Berechtigungsgruppe;
                        foundedBerechtigung.BerechtigungsgruppeId = gruppenschliessung.BerechtigungsgruppeId;
                        berechtigungSollAktualisiertWerden = true;
                    }
                    // Target permissions with no difference from the source are not added to the
                    // update list and stay as they are.
                    if (berechtigungSollAktualisiertWerden)
                        zielGruppenschliessungenToUpdate.Add(foundedBerechtigung);
                }
                else
                {
                    // A group permission the target lacks is created from the source values with a
                    // fresh state: not locked, Offen, the current timestamp and the shared
                    // Aenderungsnummer.
                    var neuesBerechtigungsObject = new Gruppenschliessung
                    {
                        SchliessmediumId = schliessmediumZiel.Id,
                        BerechtigungsgruppeId = gruppenschliessung.BerechtigungsgruppeId,
                        Berechtigungsart = gruppenschliessung.Berechtigungsart,
                        ZeitprofilBerechtId = gruppenschliessung.ZeitprofilBerechtId,
                        GueltigVon = gruppenschliessung.GueltigVon,
                        GueltigBis = gruppenschliessung.GueltigBis,
                        Sperrstatus = BerechtigungsSperrStatus.NichtGesperrt,
                        Status = BerechtigungsStatus.Offen,
                        BerechtigungChange = timeNow,
                        Aenderungsnummer = schliessmediumZiel.Aufbuchung ? schliessmediumZielNextAId : 0
                    };
                    zielGruppenschliessungenToAdd.Add(neuesBerechtigungsObject);
                }
            }

            // Target single permissions are matched by actor. A source permission whose door
            // component is defective is neither added nor used to change the target's permission
            // for that actor.
            foreach (var einzelschliessung in quelleEinzelschliessungen)
            {
                // Defekte Verbindungen nicht mitaufbuchen
                if (einzelschliessung.Aktor.Tuerkomponente.Defekt == true)
                    continue;

                // A target single permission matches the source permission by AktorId; only the
                // first match is used.
                var foundedBerechtigung =
                    einzelschliessungen.FirstOrDefault(ber => ber.AktorId == einzelschliessung.AktorId);

                if (foundedBerechtigung != null)
                {
                    var berechtigungSollAktualisiertWerden = false;

                    if (foundedBerechtigung.Status == BerechtigungsStatus.Transport ||
                        foundedBerechtigung.Sperrstatus == BerechtigungsSperrStatus.SperrungUnterwegs ||
                        foundedBerechtigung.Sperrstatus == BerechtigungsSperrStatus.EntsperrungUnterwegs)
                        throw new SchliessmediumHasOpenTransaktionsInTransport();

                    // nur aktualisieren wenn es auch eine änderung im Recht gibt
                    if (foundedBerechtigung.Berechtigungsart != einzelschliessung.Berechtigungsart ||
                        foundedBerechtigung.ZeitprofilBerechtId != einzelschliessung.ZeitprofilBerechtId ||
                        foundedBerechtigung.GueltigVon != einzelschliessung.GueltigVon ||
                        foundedBerechtigung.GueltigBis != einzelschliessung.GueltigBis ||
                        foundedBerechtigung.Version != einzelschliessung.Version)
                    {
                        foundedBerechtigung.BerechtigungsartAlt = foundedBerechtigung.Berechtigungsart;
                        foundedBerechtigung.Berechtigungsart = einzelschliessung.Berechtigungsart;
                        foundedBerechtigung.ZeitprofilBerechtIdAlt = foundedBerechtigung.ZeitprofilBerechtId;
                        foundedBerechtigung.Zeitprofilberecht = null;
                        foundedBerechtigung.ZeitprofilBerechtId = einzelschliessung.ZeitprofilBerechtId;
                        foundedBerechtigung.GueltigVonAlt = foundedBerechtigung.GueltigVon;
                        foundedBerechtigung.GueltigVon = einzelschliessung.GueltigVon;
                        foundedBerechtigung.GueltigBisAlt = foundedBerechtigung.GueltigBis;
                        foundedBerechtigung.GueltigBis = einzelschliessung.GueltigBis;
                        
                        if (foundedBerechtigung.Sperrstatus is not (BerechtigungsSperrStatus.SollEntsperrtWerden or BerechtigungsSperrStatus.EntsperrungFehler))
                            foundedBerechtigung.Sperrstatus = BerechtigungsSperrStatus.NichtGesperrt;
                        
                        foundedBerechtigung.StatusAlt = foundedBerechtigung.Status;
                        foundedBerechtigung.Status = BerechtigungsStatus.Offen;
                        foundedBerechtigung.BerechtigungChange = timeNow;

                        foundedBerechtigung.Version = einzelschliessung.Version;
                        if (schliessmediumZiel.Aufbuchung)
                            foundedBerechtigung.Aenderungsnummer = schliessmediumZielNextAId;
                        berechtigungSollAktualisiertWerden = true;
                    }

                    // Berechtigungstemplates neu zuordnen
                    if (foundedBerechtigung.BerechtigungsgruppeId != einzelschliessung.BerechtigungsgruppeId)
                    {
                        foundedBerechtigung.Berechtigungsgruppe = null;
                        foundedBerechtigung.BerechtigungsgruppeId = einzelschliessung.BerechtigungsgruppeId;
                        berechtigungSollAktualisiertWerden = true;
                    }

                    // BerechtigungsgruppenbausteinId setzen um Aktor in der Berechtigung zu löschen
                    if (foundedBerechtigung.BerechtigungsgruppenbausteinId !=
                        einzelschliessung.BerechtigungsgruppenbausteinId)
                    {
                        // The navigation is cleared for the same reason before the source's
                        // BerechtigungsgruppenbausteinId is taken over.
                        foundedBerechtigung.Berechtigungsgruppenbaustein = null;
                        foundedBerechtigung.BerechtigungsgruppenbausteinId =
                            einzelschliessung.BerechtigungsgruppenbausteinId;
                        berechtigungSollAktualisiertWerden = true;
                    }

                    if (berechtigungSollAktualisiertWerden)
                        zielEinzelschliessungenToUpdate.Add(foundedBerechtigung);
                }
                else
                {
                    var neuesBerechtigungsObject = new Einzelschliessung
                    {
                        SchliessmediumId = schliessmediumZiel.Id,
                        BerechtigungsgruppeId = einzelschliessung.BerechtigungsgruppeId,
                        BerechtigungsgruppenbausteinId = einzelschliessung.BerechtigungsgruppenbausteinId,
                        AktorId = einzelschliessung.AktorId,
                        Berechtigungsart = einzelschliessung.Berechtigungsart,
                        ZeitprofilBerechtId = einzelschliessung.ZeitprofilBerechtId,
                        GueltigVon = einzelschliessung.GueltigVon,
                        GueltigBis = einzelschliessung.GueltigBis,
                        Sperrstatus = BerechtigungsSperrStatus.NichtGesperrt,
                        Status = BerechtigungsStatus.Offen,
                        BerechtigungChange = timeNow,
                        Aenderungsnummer = schliessmediumZiel.Aufbuchung ? schliessmediumZielNextAId : 0,
                        Version = einzelschliessung.Version
                    };

                    // A new single permission of type BerechtigungGhs starts as Abgeschlossen
                    // instead of Offen.
                    if (neuesBerechtigungsObject.Berechtigungsart == BerechtigungsArtEinzelschliessung.BerechtigungGhs)
                        neuesBerechtigungsObject.Status = BerechtigungsStatus.Abgeschlossen;

                    zielEinzelschliessungenToAdd.Add(neuesBerechtigungsObject);
                }
            }

            // Updates are written before adds; in each call, group permissions come first in the
            // combined list, followed by single permissions.
            if (zielEinzelschliessungenToUpdate.Count > 0 || zielGruppenschliessungenToUpdate.Count > 0)
            {
                await berechtigungenManager
                .UpdateRangeAsync(zielGruppenschliessungenToUpdate.Concat<Berechtigung>(zielEinzelschliessungenToUpdate).AsReadOnlyList(), false, principal, false);
            }

            if (zielEinzelschliessungenToAdd.Count > 0 || zielGruppenschliessungenToAdd.Count > 0)
            {
                await berechtigungenManager
                .AddRangeAsync(zielGruppenschliessungenToAdd.Concat<Berechtigung>(zielEinzelschliessungenToAdd).AsReadOnlyList(), principal, false);
            }

            // Follow-up work runs only if something changed; a copy that changes nothing still
            // commits the otherwise empty transaction.
            if (zielEinzelschliessungenToUpdate.Count > 0 || zielGruppenschliessungenToUpdate.Count > 0 ||
                zielEinzelschliessungenToAdd.Count > 0 || zielGruppenschliessungenToAdd.Count > 0)
            {
                if (schliessmediumZiel.Aufbuchung)
                {
                    // The target's AId is set to the number just stamped as Aenderungsnummer on
                    // the changed permissions, so the next call to GetNextSchliessmediumAId starts
                    // from it.
                    schliessmediumZiel.AId = schliessmediumZielNextAId;
                    await UpdateAsync(schliessmediumZiel.Id, schliessmediumZiel, false, principal, false);
                }

                var berechtigungTransaktionWorker =
                    ApiEnvironment.ResolveService<IBerechtigungTransaktionWorker>();

                // Both updated and new single permissions are mapped and released; group
                // permissions are not passed to the worker.
                var einzelschliessungenToAdd =
                    Mapper.Map<List<EinzelschliessungDTO>>(zielEinzelschliessungenToUpdate.Concat(zielEinzelschliessungenToAdd));

                // The release runs inside the still-open transaction, before the commit.
                await berechtigungTransaktionWorker.VnBerechtigungenFreigebenAsync(einzelschliessungenToAdd, true);

                await ApiEnvironment.ResolveService<IAenderungenWorker>()
                    .SendTransactionStatusChangedAsync();
            }
            
            await transaction.CommitAsync();
        }
        catch (Exception ex)
        {
            // The rollback comes first; the exception is then passed to the handler and rethrown
            // with its original stack.
            await transaction.RollbackAsync();
            ExceptionHandler.HandleException(ex);
            throw;
        }
    }

    /// <summary>
    /// This only sets the field; the parameter defaults to true.
    /// </summary>
    public void DefekteSchliessmedienNichtAnzeigen(bool nichtAnzeigen = true) =>
        _defekteSchliessmedienNichtAnzeigen = nichtAnzeigen;

    /// <summary>
    /// Liefert ein Enumerable aller Identmedien, der Berechtigungen aus dem VN hat aber nicht im VT.
    /// (Es sind daher die Berechtigungen zu bearbeiten (anlegen, aendern, loeschen)
    /// Defekte Identmedien werden ignoriert
    /// </summary>
    public async Task<IEnumerable<SchliessmediumVnFieldChangesDTO>> GetVnFieldChangesAsync(long schliessmediumId)
    {
        // ExecuteQueryAsync supplies the context cdbc that the query runs on.
        return await ExecuteQueryAsync(
            async (cdbc) =>
            {
                try
                {
                    // Because the SQL is a FormattableString, EF Core sends the interpolated
                    // schliessmediumId as a parameter rather than as text; @Ausleihungen is passed
                    // as the literal binary 0x0.
                    FormattableString sql = $"""
                          -- schliessmedienVnFieldChanges
                          EXEC [dbo].[WorkerSchliessmedienCheckFieldsVn]
                          	@SchliessmediumId= {schliessmediumId},
                            	  @Ausleihungen = 0x0;
                          """;
                    // The rows returned by the procedure are mapped onto
                    // SchliessmediumVnFieldChangesDTO by column name and materialized into a list.
                    var res = await cdbc.Database.SqlQuery<SchliessmediumVnFieldChangesDTO>(sql)
                        .ToListAsync();
                    return res;
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                    throw;
                }
            });
    }
    
     public IQueryable<Schliessmedium> GetVnIdentmedienWithZeitprofilReferenz(long zeitprofilReferenzId)
    {
        // The query is returned without being executed, so callers can compose it further. It
        // matches media with Aufbuchung set that reference the id in any of the three time-profile
        // slots.
        var identmedien = EntityDbSet.Where(it => it.Aufbuchung == true &&
                                                  (it.Zeitprofilreferenz1Id == zeitprofilReferenzId ||
                                                   it.Zeitprofilreferenz2Id == zeitprofilReferenzId ||
                                                   it.Zeitprofilreferenz3Id == zeitprofilReferenzId));
        return identmedien;
    }

    public async Task<IReadOnlySet<long>> GetRelevantZkzIdsAsync(long identmediumId, bool onlyActiveZkzs = false)
    {
        // Für Generalschessel alle aktiven Zkz zurückgeben
        Schliessmedium identmedium = await GetByIdAsync(identmediumId) ?? throw new ObjectNotFound();
        // For a general medium, all active Zkz ids are returned regardless of onlyActiveZkzs, and
        // its own permissions are not read.
        if (identmedium.General)
            return await ApiEnvironment.ResolveService<IZkzManager>().GetActiveZkzIdsAsync();
        
        // Die Zks des Identmediums ermitteln
        HashSet<long> zkzIds = await DbContext.Einzelschliessungen
            .Where(b => b.SchliessmediumId == identmediumId && b.Aktor.Tuerkomponente.ZkzId != null)
            .Select(b => b.Aktor.Tuerkomponente.ZkzId!.Value).Distinct().ToHashSetAsync();
        
        if (onlyActiveZkzs)
        {
            IReadOnlySet<long> zkzAktivIds =
                await ApiEnvironment.ResolveService<IZkzManager>().GetActiveZkzIdsAsync();
            // The medium's set is narrowed in place; for example, {1, 2, 5} intersected with
            // active {2, 5, 7} leaves {2, 5}.
            zkzIds.IntersectWith(zkzAktivIds);
        }

        return zkzIds;
    }
    
    
    /// <summary>
    /// Aktualisiert die vom aktiven Schlüssel mittels 'info' gelesenen folgenden Informationen in die Datenbank:
    /// Bootloader-Version, Firmware-Version, zuletzt bekannter Akku-Ladestatus, Firmware-Update verfügbar (obligatorisch bzw. optional) falls zutreffend
    /// </summary>
    public async Task<bool> UpdateAktivIdentmediumInfoAsync(Schliessmedium identmedium,
        string? bootloaderversion,
        VersionTriplet? firmwareversion,
        AktivschluesselAkkuzustand? akkuzustand, DateTime infoDateTime, IBlueControlPrincipal principal)
    {
        // Media other than active keys are left untouched and report no change.
        if (identmedium.Bauform != SchliessmediumDTO.Bauformen.AktiverSchluessel)
            return false;
        
        bool hasChanges = false;

        // Akkuinfo
        if (akkuzustand != null)
        {
            // The battery state is a record; a missing timestamp is filled in from infoDateTime
            // through a copy, and the caller's instance is not changed.
            if (akkuzustand.DateTimeUtc == null)
                akkuzustand = akkuzustand with { DateTimeUtc = infoDateTime };
            
            // A history entry is added whenever a battery state is passed, even if the capacity
            // has not changed; this entry does not count toward the return value.
            await AddAkkuHistorieAsync(identmedium.Id, akkuzustand, principal);
            if (akkuzustand.RestkapazitaetProzent != identmedium.AkkuRestkapazitaetProzent)
            {
                identmedium.AkkuRestkapazitaetProzent = akkuzustand.RestkapazitaetProzent;
                hasChanges = true;
            }
        }

        // Bootloaderversion
        if (bootloaderversion != null && bootloaderversion != identmedium.Bootloaderversion)
        {
            identmedium.Bootloaderversion = bootloaderversion;
            hasChanges = true;
        }

        // Firmwareversion
        var currentFirmwareversion = identmedium.As<IOptionalFirmwareversion>().GetFirmwareversionTriplet();
        // Firmware is compared as a triplet against the medium's current Major, Minor and Patch
        // values, and null input leaves them unchanged.
        if (firmwareversion != null && firmwareversion != currentFirmwareversion)
        {
            identmedium.FirmwareversionMajor = firmwareversion.Major;
            identmedium.FirmwareversionMinor = firmwareversion.Minor;
            identmedium.FirmwareversionPatch = firmwareversion.Patch;

            var firmwareupdatesManager = ApiEnvironment.ResolveService<IFirmwareupdatesManager>();
            // The availability check runs after the new version fields are set, so it sees the
            // firmware just reported.
            await firmwareupdatesManager.UpdateAktivIdentmediumFirmwareupdateAvailableAsync(identmedium);

            hasChanges = true;
        }

        // True means at least one field on identmedium changed; this method does not save those
        // fields itself.
        return hasChanges;
    }
}
