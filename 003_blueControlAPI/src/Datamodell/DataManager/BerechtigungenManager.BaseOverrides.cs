/*
 * Customises the generic create, update and delete pipeline of BaseDataManager for Berechtigung
 * rows and their specific subtypes through its overridable hooks. Before adding, it sets a default
 * change number, status and timestamp, then enforces per-medium limits on Gruppenschliessung and
 * Einzelschliessung rows. Before updating, it normalises the status, advances the change number
 * and clears group links on a withdrawn Einzelschliessung. After adding, updating or deleting, it
 * collects the affected group, Aktor and Identmedium ids and passes them to
 * UpdateStatusGruppenZuordnungAsync. A range update sets CollectGroupsForStatusUpdate so group
 * status is refreshed once at the end rather than per row.
 */
using blueControl.Interceptors;
using System.Linq.Expressions;
using AutoMapper;
using CommandLine;
using DynamicPDF.Imaging;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Internal;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.AspNetCore.Mvc;
using ICSharpCode.SharpZipLib.Zip;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Helper;
using Microsoft.AspNetCore.Http;
using System.Runtime.CompilerServices;
using EnumExtensions = blueControlAPI.Helper.Extensions.EnumExtensions;

namespace blueControlAPI.Datamodell.DataManager;

public partial class BerechtigungenManager : BaseDataManager<Berechtigung, BerechtigungDTO>
    , IBerechtigungenManager
{

    #region Abstract BaseDataManager methods

    #region AddAsync Methoden

    protected override Task ChangeEntityBeforeAddingAsync(Berechtigung entity, IBlueControlPrincipal principal)
    {
        // A change number already set by the caller is kept; only a null one starts at 1.
        entity.Aenderungsnummer ??= 1;
        // Standardmäßig wird ein neuer Datensatz als Offen angelegt (und dann asynchron von WhmAss abgearbeitet)
        if (entity.Status == BerechtigungsStatus.Nichts)
            entity.Status = BerechtigungsStatus.Offen;
        // The change timestamp is taken in UTC from the injected _timeProvider, so tests can
        // supply a fixed clock.
        entity.BerechtigungChange = _timeProvider.GetUtcNow().UtcDateTime;
        // This runs after the Nichts-to-Offen default, so a permission that is not tied to an
        // Identmedium always ends up Abgeschlossen whatever status it arrived with; only
        // IIdentmediumBerechtigung rows keep Offen for later processing.
        if (entity is not IIdentmediumBerechtigung)
        {
            entity.Status = BerechtigungsStatus.Abgeschlossen;
        }

        // Guards against a status value outside the declared enum members, such as an integer cast
        // from client data, which reaches this point unchanged because only Nichts is replaced
        // above.
        if (!entity.Status.IsDefined())
        {
            throw new BerechtigungStatusNotAllowed();
        }
        return Task.CompletedTask;
    }


    protected override async Task CheckEntityBeforeAddingAsync(Berechtigung entity)
    {
        // Only an exact Berechtigung instance is rejected; any subclass passes, because the
        // storage and the hooks below depend on the concrete subtype.
        if (entity.GetType() == typeof(Berechtigung))
        {
            throw new ArgumentOutOfRangeException(nameof(entity), entity.GetType(), "When adding a permission a more specific type is needed.");
        }
        // Both switches skip the version check and the per-medium limits entirely; the subtype
        // check above still applies.
        if (DisableEntityBeforeAddingChecks)
            return;
        if (_unbegrenzteEinzelUndGruppenschliessungen)
        {
            return;
        }

        CheckVersionValidity(entity);
        // The range pattern relies on the enum order between ZuordnungGruppeZp1 and
        // ZuordnungGruppeZpVariabel, while the count query lists members by name, so both must
        // cover the same set if members are added or reordered.
        if (entity is Gruppenschliessung { Berechtigungsart: >= BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp1 and <= BerechtigungsArtGruppenschliessung.ZuordnungGruppeZpVariabel } gruppenschliessung)
        {
            // Counts the rows already stored for the same Schliessmedium, whatever their status,
            // not including the entity being added.
            int anzahlAktiverGruppenschliessungen = await GruppenschliessungDbSet.CountAsync(
                p => p.SchliessmediumId == gruppenschliessung.SchliessmediumId &&
                     (p.Berechtigungsart == BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp1 ||
                      p.Berechtigungsart == BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp2 ||
                      p.Berechtigungsart == BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp3 ||
                      p.Berechtigungsart == BerechtigungsArtGruppenschliessung.ZuordnungGruppeZpVariabel));
            // With 6 stored group assignments the count is 6 and the add passes; with 7 it throws,
            // so one medium holds at most 7 of these rows.
            if (anzahlAktiverGruppenschliessungen >= 7)
            {
                throw new BerechtigungAddSMGSNotPossible();
            }
        }
        else if (entity is Einzelschliessung { Berechtigungsart: >= BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZpVariabel and <= BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert } einzelschliessung)
        {
            // Same pattern as for group closings: the range in the type pattern and the names in
            // this query must match, and only rows of the same Schliessmedium are counted.
            int anzahlAktiverEinzelschliessungen = await EinzelschliessungDbSet.CountAsync(p => p.SchliessmediumId == einzelschliessung.SchliessmediumId && (
                p.Berechtigungsart == BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZpVariabel ||
                p.Berechtigungsart == BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp1 ||
                p.Berechtigungsart == BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp2 ||
                p.Berechtigungsart == BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp3 ||
                p.Berechtigungsart == BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert));
            // At most 16 such Einzelschliessung rows per medium: a count of 15 passes, a count of
            // 16 throws.
            if (anzahlAktiverEinzelschliessungen >= 16)
            {
                throw new BerechtigungAddSMNotPossible();
            }
        }

    }
    #endregion

    #region UpdateAsync Methoden

    // Wrapper wegen der Cast probleme wenn parameter vom Typ Berechtigung sind (-> zB Aktor wird als Berechtigung geschickt)
    protected override async Task ChangeEntityBeforeUpdateAsync(Berechtigung entityToDb,
        Berechtigung newEntityData, Berechtigung oldEntityDb, bool specialFlag, IBlueControlPrincipal principal)
    {
        // Both public overloads ignore newEntityData and principal; all update preparation is
        // based on the entity being written and the stored old row.
        await ChangeEntityBeforeUpdateAsync(entityToDb, oldEntityDb, specialFlag);
    }

    // Wrapper -> Aufrufe mit typ wie BerechtigungDTO mit Zielparameter typ Berechtigung können sonst zu Ambiguos calls fürhren
    protected override async Task ChangeEntityBeforeUpdateAsync(Berechtigung entityToDb,
        BerechtigungDTO newEntityData, Berechtigung oldEntityDb, bool specialFlag, IBlueControlPrincipal principal)
    {
        await ChangeEntityBeforeUpdateAsync(entityToDb, oldEntityDb, specialFlag);
    }

    /// <summary>
    /// Shared body of the two overrides; entityToDb already carries the merged new values when this
    /// runs.
    /// </summary>
    private async Task ChangeEntityBeforeUpdateAsync(Berechtigung entityToDb, Berechtigung oldEntityDb, bool specialFlag)
    {
        // The order matches the add path: non-Identmedium rows are forced to Abgeschlossen first,
        // so the Nichts-to-Offen default below only affects Identmedium permissions.
        if (entityToDb is not IIdentmediumBerechtigung)
        {
            entityToDb.Status = BerechtigungsStatus.Abgeschlossen;
        }

        if (entityToDb.Status == BerechtigungsStatus.Nichts)
        {
            entityToDb.Status = BerechtigungsStatus.Offen;
        }

        // A null change number on the stored row restarts the counter at 1, whatever specialFlag
        // says.
        if (oldEntityDb.Aenderungsnummer != null)
        {
            // With specialFlag set, the change number is left as it is on entityToDb instead of
            // being advanced.
            if (!specialFlag)
            {
                if (entityToDb is IIdentmediumBerechtigung identmediumBerechtigung)
                {
                    // Loads the Schliessmedium navigation so AId can be read even if the entity
                    // was fetched without it.
                    await DbContext.EnsureReferenceLoadedAsync(identmediumBerechtigung, ib => ib.Schliessmedium);
                    // For Identmedium permissions the number follows the medium, not the old row:
                    // with AId 12 the new number is 13, even if the old row stored 4.
                    entityToDb.Aenderungsnummer = identmediumBerechtigung.Schliessmedium.AId + 1;
                }
                else
                {
                    // For other permissions the stored number is incremented: 4 becomes 5.
                    entityToDb.Aenderungsnummer = oldEntityDb.Aenderungsnummer + 1;
                }
            }
        }
        else
        {
            entityToDb.Aenderungsnummer = 1;
        }

        // bei BDE muss Berechtigungsgruppe gelöscht werden
        // zwingend gelöscht wird:
        //      - Normale Einzschliessung
        //      - "Abgeschlossen"
        //      - Nicht gesperrt
        if (entityToDb is Einzelschliessung izNeu && izNeu.Berechtigungsart == BerechtigungsArtEinzelschliessung.KeineBerechtigung
            && entityToDb.Sperrstatus == BerechtigungsSperrStatus.NichtGesperrt
            && entityToDb.Status == BerechtigungsStatus.Abgeschlossen)
        {
            // Both the navigation and the foreign key are cleared so the tracked reference does
            // not restore the id on save.
            izNeu.Berechtigungsgruppe = null;
            izNeu.BerechtigungsgruppeId = null;

            izNeu.Berechtigungsgruppenbaustein = null;
            izNeu.BerechtigungsgruppenbausteinId = null;
        }
    }
    #endregion

    #region AfterMethoden

    #region AfterAdd

    protected override async Task AfterAddingAsync(Berechtigung entity, IBlueControlPrincipal principal)
    {
        // A permission with no group id leaves the group status untouched.
        if (entity.HasBerechtigungsgruppeId(out var berechtigungsgruppeId))
        {
            // Absent Aktor or Identmedium ids are passed as empty sets so the callee always
            // receives non-null collections.
            await UpdateStatusGruppenZuordnungAsync(new HashSet<long> { berechtigungsgruppeId },
                entity.HasAktorId(out var aktorId) ? new HashSet<long> { aktorId } : new HashSet<long>(),
                entity.HasIdentmediumId(out var identmediumId) ? new HashSet<long> { identmediumId } : new HashSet<long>(),
                principal);
        }
    }

    protected override async Task AfterAddingRangeAsync(IReadOnlyList<Berechtigung> entityList, IBlueControlPrincipal principal)
    {
        HashSet<long> gruppenIds = new HashSet<long>();
        HashSet<long> aktorIds = new HashSet<long>();
        HashSet<long> identmediumIds = new HashSet<long>();
        // Ids are gathered only from permissions that belong to a group; an Aktor or Identmedium
        // id on an ungrouped row is ignored.
        foreach (var berechtigung in entityList)
        {
            if (berechtigung.HasBerechtigungsgruppeId(out var berechtigungsgruppeId))
            {
                gruppenIds.Add(berechtigungsgruppeId);
                if (berechtigung.HasIdentmediumId(out var identmediumId))
                {
                    identmediumIds.Add(identmediumId);
                }
                if (berechtigung.HasAktorId(out var aktorId))
                {
                    aktorIds.Add(aktorId);
                }
            }
        }
        // The refresh needs at least one Aktor or Identmedium id; group ids alone do not trigger
        // it. Example: two rows for group 5, one with Identmedium 9, give groups {5}, media {9},
        // Aktoren {} and one call.
        if (aktorIds.Count > 0 || identmediumIds.Count > 0)
        {
            await UpdateStatusGruppenZuordnungAsync(gruppenIds, aktorIds, identmediumIds, principal);
        }
    }

    #endregion

    #region AfterUpdate

    public override async Task UpdateRangeAsync(IReadOnlyCollection<BerechtigungDTO> entityList, bool specialFlag, IBlueControlPrincipal principal, bool withTransaction = true)
    {
        // Opens a transaction only when asked to; a null result means the caller owns the
        // transaction and commits it.
        await using var transaction = await BeginTransactionIfNeededAsync(withTransaction);

        // The previous value is kept so nested calls do not reset a flag set by an outer batch.
        var oldCollectGroupsForStatusUpdate = CollectGroupsForStatusUpdate;
        try
        {
            // While the flag is true the per-row hooks defer group status work, and the base
            // update runs without its own transaction so everything stays in this one.
            CollectGroupsForStatusUpdate = true;
            await base.UpdateRangeAsync(entityList, specialFlag, principal, withTransaction: false);
        }
        finally
        {
            // Only the outermost batch flushes the collected groups; an inner call leaves it to
            // its caller. This runs in finally, so it also runs when the base update throws.
            if (!oldCollectGroupsForStatusUpdate)
            {
                await UpdateOutstandingGroupStatusAsync(principal, withTransaction: false);
            }
            CollectGroupsForStatusUpdate = oldCollectGroupsForStatusUpdate;
        }
        if (transaction != null)
        {
            // Commit happens after the outstanding group status has been written, so both land
            // together.
            await transaction.CommitAsync();
        }
    }

    protected override async Task AfterUpdateAsync(Berechtigung entityToDb, Berechtigung oldEntityDb, IBlueControlPrincipal principal)
    {
        // Holds up to two ids, the new and the old group, so moving a permission between groups
        // refreshes both sides; the same id twice is stored once.
        HashSet<long> gruppenIds = new HashSet<long>(2);
        if (entityToDb.HasBerechtigungsgruppeId(out var berechtigungsgruppeId))
        {
            gruppenIds.Add(berechtigungsgruppeId);
        }
        if (oldEntityDb.HasBerechtigungsgruppeId(out var oldBerechtigungsgruppeId))
        {
            gruppenIds.Add(oldBerechtigungsgruppeId);
        }

        // A KeineBerechtigung assignment that is unblocked and Abgeschlossen is deleted right after the
        // update. It is not kept as a stored row.
        switch (entityToDb)
        {
            // Each case applies only to its own subtype and enum, and all three conditions must
            // hold before the row is deleted.
            case AktorZuBerechtigungsgruppenbaustein izbNeu when izbNeu.Berechtigungsart == BerechtigungsArtAktorZuBerechtigungsgruppenbaustein.KeineBerechtigung
                && izbNeu.Sperrstatus == BerechtigungsSperrStatus.NichtGesperrt
                && izbNeu.Status == BerechtigungsStatus.Abgeschlossen:
                await DeleteAsync(izbNeu, principal, AktionsTyp.Geloescht, false);
                break;

            case BerechtigungsgruppenbausteinZuBerechtigungsgruppe izaNeu
                    when izaNeu.Berechtigungsart == BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe.KeineBerechtigung
                    && izaNeu.Sperrstatus == BerechtigungsSperrStatus.NichtGesperrt
                    && izaNeu.Status == BerechtigungsStatus.Abgeschlossen:
                await DeleteAsync(izaNeu, principal, AktionsTyp.Geloescht, false);
                break;

            case AktorZuBerechtigungsgruppe izbNeu
            when izbNeu.Berechtigungsart == BerechtigungsArtAktorZuBerechtigungsgruppe.KeineBerechtigung
                && izbNeu.Sperrstatus == BerechtigungsSperrStatus.NichtGesperrt
                && izbNeu.Status == BerechtigungsStatus.Abgeschlossen:
                await DeleteAsync(izbNeu, principal, AktionsTyp.Geloescht, false);
                break;

            // Closing permissions are additionally kept when their Schliessmedium has Aufbuchung
            // set.
            case Gruppenschliessung izbNeu
                     when izbNeu.Berechtigungsart == BerechtigungsArtGruppenschliessung.KeineBerechtigung
                          && izbNeu.Sperrstatus == BerechtigungsSperrStatus.NichtGesperrt
                          && izbNeu.Status == BerechtigungsStatus.Abgeschlossen
                          && !await IstAufbuchbareBerechtigungAsync(izbNeu):
                await DeleteAsync(izbNeu, principal, AktionsTyp.Geloescht, false);
                break;

            case Einzelschliessung izaNeu
                     when izaNeu.Berechtigungsart == BerechtigungsArtEinzelschliessung.KeineBerechtigung
                          && izaNeu.Sperrstatus == BerechtigungsSperrStatus.NichtGesperrt
                          && izaNeu.Status == BerechtigungsStatus.Abgeschlossen
                          && !await IstAufbuchbareBerechtigungAsync(izaNeu):
                await DeleteAsync(izaNeu, principal, AktionsTyp.Geloescht, false);
                break;
            default:
                break;
        }
        // The group refresh runs only when the status actually changed, even if the group itself
        // changed, and it runs after any deletion above.
        if (gruppenIds.Count > 0 && entityToDb.Status != oldEntityDb.Status)
        {
            await UpdateStatusGruppenZuordnungAsync(gruppenIds,
                entityToDb.HasAktorId(out var aktorId) ? new HashSet<long> { aktorId } : new HashSet<long>(),
                entityToDb.HasIdentmediumId(out var identmediumId) ? new HashSet<long> { identmediumId } : new HashSet<long>(),
                principal);
        }
    }

    /// <summary>
    /// Loads the medium if needed and treats a missing medium or a null Aufbuchung as not bookable.
    /// </summary>
    private async Task<bool> IstAufbuchbareBerechtigungAsync(IIdentmediumBerechtigung identmediumBerechtigung)
    {
        await DbContext.EnsureReferenceLoadedAsync(identmediumBerechtigung, ib => ib.Schliessmedium);
        return (identmediumBerechtigung?.Schliessmedium?.Aufbuchung) ?? false;
    }

    #endregion

    #region AfterDelete

    protected override async Task AfterDeleteAsync(Berechtigung entity, IBlueControlPrincipal principal)
    {
        // Same pattern as after adding: only grouped permissions trigger a status refresh of their
        // group.
        if (entity.HasBerechtigungsgruppeId(out var berechtigungsgruppeId))
        {
            await UpdateStatusGruppenZuordnungAsync(new HashSet<long> { berechtigungsgruppeId },
                entity.HasAktorId(out var aktorId) ? new HashSet<long> { aktorId } : new HashSet<long>(),
                entity.HasIdentmediumId(out var identmediumId) ? new HashSet<long> { identmediumId } : new HashSet<long>(),
                principal);
        }
    }

    /// <summary>
    /// Mirrors AfterAddingRangeAsync: ids come only from grouped rows, and nothing is sent unless
    /// an Aktor or Identmedium id was found.
    /// </summary>
    protected override async Task AfterDeleteRangeAsync(IReadOnlyList<Berechtigung> entityList, IBlueControlPrincipal principal)
    {
        HashSet<long> gruppenIds = new HashSet<long>();
        HashSet<long> aktorIds = new HashSet<long>();
        HashSet<long> identmediumIds = new HashSet<long>();
        foreach (var berechtigung in entityList)
        {
            if (berechtigung.HasBerechtigungsgruppeId(out var berechtigungsgruppeId))
            {
                gruppenIds.Add(berechtigungsgruppeId);
                if (berechtigung.HasIdentmediumId(out var identmediumId))
                {
                    identmediumIds.Add(identmediumId);
                }
                if (berechtigung.HasAktorId(out var aktorId))
                {
                    aktorIds.Add(aktorId);
                }
            }
        }
        if (aktorIds.Count > 0 || identmediumIds.Count > 0)
        {
            await UpdateStatusGruppenZuordnungAsync(gruppenIds, aktorIds, identmediumIds, principal);
        }
    }
    #endregion

    #endregion

    #region CheckEntityBefore
    protected override async Task<bool> CheckEntityBeforeDeleteAsync(Berechtigung entity, IBlueControlPrincipal principal)
    {
        // Vorherige Löschtransaktionen für diese Berechtigung können gelöscht werden wegen LÜGE -> NAK ausstehend
        var alteTransaktionen = await DbContext.Transaktionen
                                               .Where(t => t.BerechtigungId != null && t.BerechtigungId == entity.Id)
                                               .ToListAsync();
        // Without earlier transactions there is nothing to detach and the result is false as well.
        if (alteTransaktionen.Count == 0)
            return false;

        // Each transaction is unlinked from the permission and marked Abgeschlossen, so it is kept
        // while the permission itself can be removed.
        foreach (var transaktion in alteTransaktionen)
        {
            transaktion.BerechtigungId = null;
            transaktion.Transaktionsstatus = TransaktionsStatus.Abgeschlossen;
            // The changes are only marked on the context here; they are written whenever the
            // surrounding delete saves.
            DbContext.Transaktionen.Update(transaktion);
        }
        // Both paths return false, so the check itself never reports a result other than false.
        return false;
    }

    #endregion

    #region CopyFromEntity
    /// <summary>
    /// Eintrag in das Ziel vom einem Quell Eintrag tauschen welches von der selben Base-Klasse 
    /// (= Direkter Vorfahre ohne statischem Type) erben. Wenn dies nicht der Fall ist, wird die Basisimplementierung verwendet.
    /// </summary>
    protected override void CopyFromEntity(Berechtigung source, Berechtigung destination)
    {
        // Berechtigungsgruppenbaustein with Berechtigungsgruppenbaustein
        if (source is AktorZuBerechtigungsgruppenbaustein sourceU && destination is AktorZuBerechtigungsgruppenbaustein destU)
        {
            // Each branch copies only when source and destination are the same concrete subtype,
            // so the subtype's own properties are included.
            destU.CopyFromEntity(sourceU);
        }
        // Berechtigungsgruppe with Berechtigungsgruppe
        else if (source is AktorZuBerechtigungsgruppe sourceBn && destination is AktorZuBerechtigungsgruppe destBn)
        {
            destBn.CopyFromEntity(sourceBn);
        }
        // Berechtigungsgruppe mit Berechtigungsgruppenbaustein
        else if (source is BerechtigungsgruppenbausteinZuBerechtigungsgruppe sourceBbb && destination is BerechtigungsgruppenbausteinZuBerechtigungsgruppe destBbb)
        {
            destBbb.CopyFromEntity(sourceBbb);
        }
        // Gruppenschliessung with Gruppenschliessung
        else if (source is Gruppenschliessung sourceIzbneu && destination is Gruppenschliessung destIzbneu)
        {
            destIzbneu.CopyFromEntity(sourceIzbneu);
        }
        // Einzelschliessung with Einzelschliessung
        else if (source is Einzelschliessung sourceIzaNeu && destination is Einzelschliessung destIzaNeu)
        {
            destIzaNeu.CopyFromEntity(sourceIzaNeu);
        }
        // CopyFromEntity: base
        else
        {
            // Mixed or unlisted subtypes fall back to the base copy, which works on the
            // Berechtigung level only.
            base.CopyFromEntity(source, destination);
        }
    }
    #endregion

    #endregion

}
