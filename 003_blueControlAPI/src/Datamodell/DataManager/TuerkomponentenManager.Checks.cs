/*
 * Validation, normalization and lookup helpers for door components, plus the routine that
 * withdraws all of a component's authorizations. One method checks the free locker choice settings
 * of an incoming DTO against the stored entity, and another brings an entity's settings into a
 * consistent shape. The duplicate and defect lookups query the Tuerkomponenten set by component id
 * or LanbeNex. Time zone and region are resolved through the door and its site, loading those
 * references on demand. The revocation marks every still-relevant authorization as open with no
 * authorization, saves the changes and creates transactions, all inside a database transaction
 * opened when needed.
 */
using System.Linq.Expressions;

using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Worker;

using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

/// <summary>
/// DataManager for Tuerkomponenten
/// </summary>
public partial class TuerkomponentenManager : BaseDataManager<Tuerkomponente, TuerkomponenteDTO>, ITuerkomponentenManager
{
    /// <summary>
    /// Throws if the free locker choice flag differs from the stored value, so that flag can never
    /// be switched by an update. Otherwise it checks the enum ranges and the values each mode
    /// needs, and returns silently when the configuration is acceptable.
    /// </summary>
    private static void CheckFreieSchrankwahlConfigurationChange(TuerkomponenteDTO newEntity, Tuerkomponente oldEntity)
    {
        if (newEntity.MitFreierSchrankwahl != oldEntity.MitFreierSchrankwahl)
        {
            throw new PropertyChangeNotAllowed(nameof(TuerkomponenteDTO.MitFreierSchrankwahl), null);
        }
        // Enum.IsDefined on the cast value rejects numbers outside the declared members, so a DTO
        // carrying an arbitrary integer is refused. A null value passes this check. The &&
        // operators bind tighter than ||, so each half pairs a non-null test with its own enum.
        if (newEntity.FreieSchrankwahlModeCbNr != null && !Enum.IsDefined((TuerkomponenteDTO.FreieSchrankwahlModes)newEntity.FreieSchrankwahlModeCbNr) ||
            newEntity.FreieSchrankwahlDisplayMode != null && !Enum.IsDefined((TuerkomponenteDTO.FreieSchrankwahlDisplayModes)newEntity.FreieSchrankwahlDisplayMode))
        {
            throw new TuerkomponenteInvalidFreeChoiceOfLockerConfiguration();
        }

        // With free choice off, the mode may only be null or Disabled; any active mode is a
        // contradiction and fails here.
        if (!newEntity.MitFreierSchrankwahl && newEntity.FreieSchrankwahlModeCbNr != null && newEntity.FreieSchrankwahlModeCbNr != TuerkomponenteDTO.FreieSchrankwahlModes.Disabled)
        {
            throw new TuerkomponenteInvalidFreeChoiceOfLockerConfiguration();
        }

        // The remaining rules apply only with free choice on. With it off, the display fields are
        // checked for their enum range and nothing more.
        if (!newEntity.MitFreierSchrankwahl)
        {
            return;
        }
        // Three cases fail. A fixed-time mode needs a fixed time. A relative mode needs at least
        // one minute, so AutoOpenRelativeTime with 0 minutes throws. An active mode combined with
        // an active display mode needs an interval of at least one second. A null mode matches
        // none of the three cases.
        if (newEntity is ({ FreieSchrankwahlModeCbNr: TuerkomponenteDTO.FreieSchrankwahlModes.AutoOpenFixedTime or TuerkomponenteDTO.FreieSchrankwahlModes.AutoLockFixedTime } and { FreieSchrankwahlAutoOpenOrLockFixedTime: null })
            or ({ FreieSchrankwahlModeCbNr: TuerkomponenteDTO.FreieSchrankwahlModes.AutoOpenRelativeTime or TuerkomponenteDTO.FreieSchrankwahlModes.AutoLockRelativeTime } and { FreieSchrankwahlAutoOpenOrLockRelativeMinutes: null or < 1 })
            or ({ FreieSchrankwahlModeCbNr: not null and not TuerkomponenteDTO.FreieSchrankwahlModes.Disabled, FreieSchrankwahlDisplayMode: not null and not TuerkomponenteDTO.FreieSchrankwahlDisplayModes.Disabled } and { FreieSchrankwahlDisplayIntervalSeconds: null or < 1 }))
        {
            throw new TuerkomponenteInvalidFreeChoiceOfLockerConfiguration();
        }
    }


    /// <summary>
    /// Normalizes the entity in place and saves nothing. With free choice on, null modes become
    /// Disabled, and the time value that the current mode does not use is cleared. For example,
    /// AutoLockRelativeTime with a fixed time and 30 minutes keeps the 30 minutes and loses the
    /// fixed time. The display interval, start and stop times are left as they are. With free
    /// choice off, all seven related fields are set to null.
    /// </summary>
    public static void FreieSchrankwahlParameterAnpassen(Tuerkomponente tuerkomponente)
    {
        if (tuerkomponente.MitFreierSchrankwahl)
        {
            if (tuerkomponente.FreieSchrankwahlModeCbNr == null)
            {
                TuerkomponenteDTO.FreieSchrankwahlModes freieSchrankwahlModeCbNr = TuerkomponenteDTO.FreieSchrankwahlModes.Disabled;
                tuerkomponente.FreieSchrankwahlModeCbNr = freieSchrankwahlModeCbNr;
            }
            if (tuerkomponente.FreieSchrankwahlDisplayMode == null)
            {
                TuerkomponenteDTO.FreieSchrankwahlDisplayModes keCodierschlossVerwenden = TuerkomponenteDTO.FreieSchrankwahlDisplayModes.Disabled;
                tuerkomponente.FreieSchrankwahlDisplayMode = keCodierschlossVerwenden;
            }

            // The defaults set just above guarantee a non-null mode here, so Disabled also counts
            // as "not fixed" and clears the fixed time.
            if (tuerkomponente is { FreieSchrankwahlModeCbNr: not (TuerkomponenteDTO.FreieSchrankwahlModes.AutoOpenFixedTime or TuerkomponenteDTO.FreieSchrankwahlModes.AutoLockFixedTime) })
            {
                tuerkomponente.FreieSchrankwahlAutoOpenOrLockFixedTime = null;
            }
            if (tuerkomponente is { FreieSchrankwahlModeCbNr: not (TuerkomponenteDTO.FreieSchrankwahlModes.AutoOpenRelativeTime or TuerkomponenteDTO.FreieSchrankwahlModes.AutoLockRelativeTime) })
            {
                tuerkomponente.FreieSchrankwahlAutoOpenOrLockRelativeMinutes = null;
            }
        }
        else
        {
            tuerkomponente.FreieSchrankwahlModeCbNr = null;
            tuerkomponente.FreieSchrankwahlAutoOpenOrLockFixedTime = null;
            tuerkomponente.FreieSchrankwahlAutoOpenOrLockRelativeMinutes = null;
            tuerkomponente.FreieSchrankwahlDisplayIntervalSeconds = null;
            tuerkomponente.FreieSchrankwahlDisplayMode = null;
            tuerkomponente.FreieSchrankwahlDisplayStartTime = null;
            tuerkomponente.FreieSchrankwahlDisplayStopTime = null;
        }
    }

    /// <summary>
    /// Loads the door reference if needed. When the component has no door, a null site id is passed
    /// to the time zone helper.
    /// </summary>
    private TimeZoneInfo GetRelatedTimeZone(Tuerkomponente entity)
    {
        DbContext.EnsureReferenceLoaded(entity, e => e.Tuer);

        ITimeZoneHelper timeZoneHelper = ApiEnvironment.ResolveService<ITimeZoneHelper>();

        return timeZoneHelper.GetRelatedTimeZone(entity.Tuer?.StandortId);
    }

    /// <summary>
    /// The region comes from the door's site. If the door or its site is missing, it falls back to
    /// the region of the default site.
    /// </summary>
    private long GetRelatedRegionId(Tuerkomponente entity)
    {
        DbContext.EnsureReferenceLoaded(entity, e => e.Tuer);
        if (entity.Tuer != null)
        {
            DbContext.EnsureReferenceLoaded(entity.Tuer, e => e.Standort);
            if (entity.Tuer.Standort != null)
            {
                return entity.Tuer.Standort.RegionId;
            }
        }
        IStandorteManager standort = ApiEnvironment.ResolveService<IStandorteManager>();
        return standort.GetDefaultStandort().RegionId;
    }

    /// <summary>
    /// Builds a single query against the component set. An entry whose Defekt is null counts as not
    /// defective and can therefore cause the exception.
    /// </summary>
    private void CheckDuplicateNotDefectEntry(int? komponentenId, long? lanbeNex)
    {
        // A component id of null or 0 or below is not compared, so then only the LanbeNex match
        // counts. Defective entries never count as duplicates.
        if (DbContext.Tuerkomponenten.Any(e => ((komponentenId > 0 && e.KomponentenId == komponentenId) || e.LanbeNex == lanbeNex) && e.Defekt != true))
        {
            throw new TuerkomponenteAlreadyExists();
        }
    }

    /// <summary>
    /// Uses the same id-or-LanbeNex match as the duplicate check, but only among defective entries.
    /// There is no ordering, so when several entries match, which one is returned is not fixed.
    /// Returns null when none match.
    /// </summary>
    private async Task<Tuerkomponente?> FindDefekteTuerkomponenteAsync(int? komponentenId, long? lanbeNex)
    {
        return await DbContext.Tuerkomponenten
            .Where(e => ((komponentenId > 0 && e.KomponentenId == komponentenId) || e.LanbeNex == lanbeNex) && e.Defekt == true)
            .FirstOrDefaultAsync();
    }

    /// <summary>
    /// Loads every transaction of the component and refuses with TuerkomponenteHasOpenTransactions
    /// if any of them is released for, in, or repeated in the PG.
    /// </summary>
    private async Task CheckTransaktionenImPgAsync(long tuerkomponenteId)
    {
        ITransaktionenManager transaktionenManager = ApiEnvironment.ResolveService<ITransaktionenManager>();

        List<TransaktionDTO> transaktionList = await transaktionenManager.GetDtoByTuerkomponenteIdAsync(tuerkomponenteId);

        List<Helper.GlobalEnums.TransaktionsStatus> invalidTransaktionen =
        [
            Helper.GlobalEnums.TransaktionsStatus.FreigegebenPg,
            Helper.GlobalEnums.TransaktionsStatus.ImPg,
            Helper.GlobalEnums.TransaktionsStatus.ImPgWiederholung
        ];

        if (transaktionList.Any(trans => invalidTransaktionen.Contains(trans.Transaktionsstatus)))
        {
            throw new TuerkomponenteHasOpenTransactions();
        }
    }

    /// <summary>
    /// A null component yields false without asking the worker. Otherwise the connection state is
    /// looked up by the component's LanbeNex for the given user and session.
    /// </summary>
    private async Task<bool> CheckTuerkomponenteAmPgAsync(Tuerkomponente tuerkomponente, Benutzer benutzer, string? userSessionId = null)
    {
        if (tuerkomponente is null)
        {
            return false;
        }

        return await _commTuerkomponentenWorker.IsComponentConnectedAsync(tuerkomponente.LanbeNex, benutzer, userSessionId);
    }

    /// <summary>
    /// Nimmt für die übergebene Tuerkomponente alle Berechtigungen weg. Ist die Türkomponente nicht am PG wird die
    /// Änderungsnummer von jedem Schließmedium welches für die Änderung relevant ist um eines erhöht
    /// </summary>
    /// <param name="tuerkomponente">Türkomponente welcher die Berechtigungen entzogen werden sollen.</param>
    private async Task NegateBerechtigungenAsync(Tuerkomponente tuerkomponente)
    {
        // A null result means no transaction is opened here, so both commit and dispose are
        // skipped below. If an exception escapes, the finally block disposes the transaction
        // without a commit, which rolls back the work done in it.
        var transaction = await BeginTransactionIfNeededAsync(true);

        try
        {
            IBerechtigungenManager berechtigungenManager = ApiEnvironment.ResolveService<IBerechtigungenManager>();
            var schliessmedienManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();
            IAktorenManager aktorenManager = ApiEnvironment.ResolveService<IAktorenManager>();

            // The authorizations are gathered from the actors linked to this component, with
            // getAll set, across three lists: group building blocks, groups and single locks.
            List<AktorDTO> aktorDtoListPerson = await aktorenManager.GetDtoByTuerkomponenteIdAsync(tuerkomponente.Id);
            (List<AktorZuBerechtigungsgruppenbausteinDTO>, List<AktorZuBerechtigungsgruppeDTO>, List<EinzelschliessungDTO>) berechtigungen =
                await berechtigungenManager.GetListByAktorDtosAsync(aktorDtoListPerson, getAll: true);

            // Each list keeps entries that still grant something or are not yet completed, since A
            // or (not A and B) reduces to A or B. Kept entries are changed in place: the old type
            // and status are saved into the Alt fields, then the type becomes no authorization and
            // the status becomes open. The Select lambdas are deferred and run only when
            // ToListAsync enumerates the chain.
            List<BerechtigungDTO> berechtigungenListFiltered = await berechtigungen.Item1.Where(ber => ber.Berechtigungsart != Helper.GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppenbaustein.KeineBerechtigung ||
                                                                                                         (ber.Berechtigungsart == Helper.GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppenbaustein.KeineBerechtigung && ber.Status != Helper.GlobalEnums.BerechtigungsStatus.Abgeschlossen))
                                                                                               .Select(berechtigung =>
                                                                                               {
                                                                                                   berechtigung.BerechtigungsartAlt = berechtigung.Berechtigungsart;
                                                                                                   berechtigung.Berechtigungsart = Helper.GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppenbaustein.KeineBerechtigung;
                                                                                                   berechtigung.StatusAlt = berechtigung.Status;
                                                                                                   berechtigung.Status = Helper.GlobalEnums.BerechtigungsStatus.Offen;
                                                                                                   return berechtigung;
                                                                                               })
                                                                                           .Concat<BerechtigungDTO>(berechtigungen.Item2.Where(ber => ber.Berechtigungsart != Helper.GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppe.KeineBerechtigung ||
                                                                                                                                                      (ber.Berechtigungsart == Helper.GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppe.KeineBerechtigung && ber.Status != Helper.GlobalEnums.BerechtigungsStatus.Abgeschlossen))
                                                                                                                   .Select(berechtigung =>
                                                                                                                   {
                                                                                                                       berechtigung.BerechtigungsartAlt = berechtigung.Berechtigungsart;
                                                                                                                       berechtigung.Berechtigungsart = Helper.GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppe.KeineBerechtigung;
                                                                                                                       berechtigung.StatusAlt = berechtigung.Status;
                                                                                                                       berechtigung.Status = Helper.GlobalEnums.BerechtigungsStatus.Offen;
                                                                                                                       return berechtigung;
                                                                                                                   }))
                                                                                           .ToAsyncEnumerable()
                                                                                           .Concat(berechtigungen.Item3.Where(ber => ber.Berechtigungsart != Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung ||
                                                                                                                                    ber.Status != Helper.GlobalEnums.BerechtigungsStatus.Abgeschlossen)
                                                                                                                       .ToAsyncEnumerable().SelectAwait(async (berechtigung, _) =>
                                                                                                                       {
                                                                                                                           // For offline components each single lock gets a
                                                                                                                           // fresh change number from its locking medium. A
                                                                                                                           // missing medium throws SchliessmediumNotFoundInDb,
                                                                                                                           // which aborts the whole list before anything is
                                                                                                                           // saved.
                                                                                                                           if (!tuerkomponente.OnlineKomponente)
                                                                                                                           {
                                                                                                                               Schliessmedium schliessmedium = await schliessmedienManager.GetByIdAsync(berechtigung.SchliessmediumId) ??
                                                                                                                                                               throw new SchliessmediumNotFoundInDb();
                                                                                                                               berechtigung.Aenderungsnummer = schliessmedienManager.GetNextSchliessmediumAId(schliessmedium);
                                                                                                                           }

                                                                                                                           berechtigung.BerechtigungsartAlt = berechtigung.Berechtigungsart;
                                                                                                                           berechtigung.Berechtigungsart = Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung;
                                                                                                                           berechtigung.StatusAlt = berechtigung.Status;
                                                                                                                           berechtigung.Status = Helper.GlobalEnums.BerechtigungsStatus.Offen;
                                                                                                                           return berechtigung;
                                                                                                                       }))
                                                                                           .ToListAsync();
            // The update is skipped when nothing qualified, but transaction creation below still
            // runs, with an empty id set.
            if (berechtigungenListFiltered.Count > 0)
            {
                await berechtigungenManager.UpdateRangeAsync(berechtigungenListFiltered, false, ApiEnvironment.GetUserPrincipal(), false);
            }

            //VN-Berechtigungen ggf. ans PG schicken
            var transaktionenWorker = new TransaktionenWorker(ApiEnvironment);
            // Only single-lock entries feed the set of locking medium ids, and duplicates collapse
            // in the HashSet. Online components pass the component itself with false, while
            // offline ones pass null with true.
            if (tuerkomponente.OnlineKomponente)
                await transaktionenWorker.ErzeugeVnBerechtigungsTransaktionenAsync(berechtigungenListFiltered.OfType<EinzelschliessungDTO>().Select(b=> b.SchliessmediumId).ToHashSet<long>(), tuerkomponente, false, false);
            else
                await transaktionenWorker.ErzeugeVnBerechtigungsTransaktionenAsync(berechtigungenListFiltered.OfType<EinzelschliessungDTO>().Select(b => b.SchliessmediumId).ToHashSet<long>(), null, true, false);

            // The commit comes only after both the update and the transaction creation have
            // succeeded, so either step failing leaves nothing committed from this block.
            if (transaction is not null) await transaction.CommitAsync();
        }
        finally
        {
            if (transaction is not null) await transaction.DisposeAsync();
        }
    }
}
