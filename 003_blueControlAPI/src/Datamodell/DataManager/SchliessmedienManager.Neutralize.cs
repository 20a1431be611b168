/*
 * Neutralizes a locking medium so that its validity ends and its permissions are revoked or
 * removed, and supplies duplicate, shape and time-profile checks plus transaction-status helpers
 * for the same manager. Neutralization first loads the medium's group and single permissions and
 * rejects non-booking media with permissions in transport. Inside one database transaction it
 * shortens the medium's validity, writes it through the worker, saves it via UpdateAsync, then
 * revokes or deletes the permissions depending on Aufbuchung. After logging, it pushes the medium
 * to online door components, commits, and signals changed transaction status. The status helpers
 * seed each requested id with Abgeschlossen and pass that map with an id filter to a two-argument
 * overload.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class SchliessmedienManager : BaseDataManager<Schliessmedium, SchliessmediumGetDTO, SchliessmediumDTO>, ISchliessmedienManager
    {
        /// <summary>
        /// New version (light). Contains maintenances from <see cref="UpdateAsync(long, SchliessmediumDTO, bool, IBlueControlPrincipal, bool?)">UpdateAsync</see> but not maintenances from <see cref="BaseDataManager{TEntity, TGetDTO, TModificationDTO}.AfterUpdateChangedEntityAsync">AfterUpdateAsync</see>.
        /// </summary>
        internal async Task NeutralizeSchliessmediumAsync(Schliessmedium identmedium, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            const BerechtigungsStatus STATUS_OPEN = BerechtigungsStatus.Offen;
            const BerechtigungsArtGruppenschliessung BERECHT_NONE_G = BerechtigungsArtGruppenschliessung.KeineBerechtigung;
            const BerechtigungsArtEinzelschliessung BERECHT_NONE_E = BerechtigungsArtEinzelschliessung.KeineBerechtigung;

            // Resolved before any change so a missing user aborts the call before any transaction
            // is opened.
            Benutzer benutzer = await GetBenutzerAsync(principal) ?? throw new UserNotExist();

            IBerechtigungenManager berechtigungenManager = ApiEnvironment.ResolveService<IBerechtigungenManager>();
            (var gruppenschliessungen, var einzelschliessungen) = await berechtigungenManager.GetIdentmediumBerechtigungenUndZuordnungenAsync(identmedium.Id);

            // 1. Precondition checks

            if (!identmedium.Aufbuchung)
            {
                // Only media without Aufbuchung are blocked when a permission is in transport;
                // booking media go on, because their permissions and transactions are deleted
                // outright further down.
                if (einzelschliessungen.Any(berechtigung => berechtigung.Status == BerechtigungsStatus.Transport)
                    || gruppenschliessungen.Any(berechtigung => berechtigung.Status == BerechtigungsStatus.Transport))
                    throw new SchliessmediumHasOpenTransaktionsInTransport();
            }

            // Opened only after the precondition check, so a rejected medium leaves no open
            // transaction behind.
            var transaction = await BeginTransactionIfNeededAsync(withTransaction);

            try
            {
                // 2. Identmedium neutralization

                if (identmedium.Aufbuchung)
                    identmedium.AId = GetNextSchliessmediumAId(identmedium);

                // Validity becomes a one-second window at the earliest supported date, e.g.
                // GueltigVon = MinBlueEvoDate and GueltigBis = MinBlueEvoDate + 10,000,000 ticks,
                // so the medium is expired for any current time.
                identmedium.GueltigVon = ApiConst.MinBlueEvoDate;
                identmedium.GueltigBis = identmedium.GueltigVon.AddTicks(
                    TimeSpan.TicksPerSecond // Gültigkeitsdauer: 1 Sekunde
                );

                // Writes the shortened medium through the worker before the database update, so
                // the same values and AId go out that are then saved.
                await _commSchliessmedienWorker.WriteSchliessmediumAsync(
                    benutzer,
                    principal.UserSessionId,
                    identmedium,
                    true,
                    true,
                    true
                );

                // Copied after the worker call so the saved booking id matches the AId that was
                // just written, including a new AId drawn for booking media.
                identmedium.AIdBuchungen = identmedium.AId;

                // The skip flag is instance state shared with the after-update logic; the old
                // value is kept so it can be restored even if UpdateAsync throws.
                bool oldSkipCreateTransactionsForModificationsInAfterUpdate = SkipCreateTransactionsForModificationsInAfterUpdate;
                SkipCreateTransactionsForModificationsInAfterUpdate = true;
                try
                {
                    // withTransaction is false because this call already runs inside the
                    // transaction opened above, or inside one owned by the caller.
                    await UpdateAsync(
                        identmedium.Id,
                        identmedium,
                        false,
                        principal,
                        withTransaction: false
                    );
                }
                finally
                {
                    SkipCreateTransactionsForModificationsInAfterUpdate = oldSkipCreateTransactionsForModificationsInAfterUpdate;
                }

                // Door actor ids are taken before the permissions below are changed or deleted, so
                // the online door components of removed single permissions still receive the
                // neutralized medium.
                var einzelschliessungenAktorIds = einzelschliessungen.Select(b => b.AktorId).ToHashSet();

                // 3. Berechtigungen neutralization
                if (einzelschliessungen.Count > 0 || gruppenschliessungen.Count > 0)
                {
                    // Non-booking media keep a record of revoked permissions; booking media have
                    // every permission deleted in the else branch.
                    if (!identmedium.Aufbuchung)
                    {
                        var berechtigungenToRemove = new List<Berechtigung>();
                        var berechtigungenToUpdate = new List<BerechtigungDTO>();

                        // Permissions already at no permission are skipped, so a second
                        // neutralization changes nothing for them.
                        foreach (Gruppenschliessung berechtigung in gruppenschliessungen.Where(b => b.Berechtigungsart != BERECHT_NONE_G))
                        {
                            // A permission that had no earlier kind and is still open has never
                            // taken effect, so it is deleted instead of revoked.
                            if ((berechtigung.BerechtigungsartAlt is null or BERECHT_NONE_G)
                                && berechtigung.Status == STATUS_OPEN)
                            {
                                berechtigungenToRemove.Add(berechtigung);
                            }
                            else
                            {
                                // Otherwise the previous kind and status are stored in the Alt
                                // fields before both are reset, e.g. a kind with status other than
                                // Offen becomes KeineBerechtigung with status Offen and the old
                                // status kept in StatusAlt.
                                berechtigung.BerechtigungsartAlt = berechtigung.Berechtigungsart;
                                berechtigung.Berechtigungsart = BERECHT_NONE_G;

                                berechtigung.StatusAlt = berechtigung.Status;
                                berechtigung.Status = STATUS_OPEN;

                                berechtigungenToUpdate.Add(Mapper.Map<GruppenschliessungDTO>(berechtigung));
                            }
                        }
                        // Same rule as for group permissions, applied to single permissions with
                        // their own no-permission value.
                        foreach (Einzelschliessung berechtigung in einzelschliessungen.Where(b => b.Berechtigungsart != BERECHT_NONE_E))
                        {
                            if ((berechtigung.BerechtigungsartAlt is null or BERECHT_NONE_E)
                                && berechtigung.Status == STATUS_OPEN)
                            {
                                berechtigungenToRemove.Add(berechtigung);
                            }
                            else
                            {
                                berechtigung.BerechtigungsartAlt = berechtigung.Berechtigungsart;
                                berechtigung.Berechtigungsart = BERECHT_NONE_E;

                                berechtigung.StatusAlt = berechtigung.Status;
                                berechtigung.Status = STATUS_OPEN;

                                berechtigungenToUpdate.Add(Mapper.Map<EinzelschliessungDTO>(berechtigung));
                            }
                        }
                        // Deletions and updates are collected first and sent as two batch calls,
                        // skipped when their list is empty.
                        if (berechtigungenToRemove.Count > 0)
                            await berechtigungenManager.DeleteRangeAsync(berechtigungenToRemove, principal, AktionsTyp.Geloescht, false);
                        if (berechtigungenToUpdate.Count > 0)
                            await berechtigungenManager.UpdateRangeAsync(berechtigungenToUpdate, false, principal, false);
                    }
                    else
                    {
                        // Only single-permission ids are used to find transactions; group
                        // permissions are deleted below without a transaction lookup.
                        var berechtigungIds = einzelschliessungen.Select(b => b.Id).ToHashSet();

                        var transactionManager = ApiEnvironment.ResolveService<ITransaktionenManager>();
                        // Materialized with ToList so the count check and the delete work on the
                        // same fetched rows.
                        var transactionsWithBerechtigungId = transactionManager.GetByBerechtigungIds(berechtigungIds).ToList();

                        // Transactions referencing the permissions are deleted before the
                        // permissions themselves.
                        if (transactionsWithBerechtigungId.Count > 0)
                            await transactionManager.DeleteRangeAsync(transactionsWithBerechtigungId, principal, AktionsTyp.Geloescht, true);

                        // Group and single permissions are merged into one read-only list so both
                        // kinds go out in a single delete call.
                        await berechtigungenManager.DeleteRangeAsync(gruppenschliessungen.Concat<Berechtigung>(einzelschliessungen).AsReadOnlyList(), principal, AktionsTyp.Geloescht, true);
                    }
                }

                // Logged with the programming device id of the current environment user, not taken
                // from the principal.
                await _aktionenManager.LogAktionAsync(
                    SchliessmediumAktionDTO.Type.Neutralized,
                    identmedium.Id,
                    ApiEnvironment.GetUser().ProgrammiergeraetId,
                    null,
                    principal
                );

                // Receives the actor ids captured before the permission changes.
                await SendIdentmediumToRelevantOnlineTuerkomponentenAsync(identmedium, false, einzelschliessungenAktorIds);

                // A null transaction means none was begun here, and committing is left to the
                // caller.
                if (transaction is not null)
                    await transaction.CommitAsync();

                // Falls Berechtigungen gesetzt wurden und der Server nicht neugestartet worden ist, so
                // wird der Timer für das Senden der Transaktionsstatus beim nächsten Anpassungsgrund gestartet
                await ApiEnvironment.ResolveService<IAenderungenWorker>()
                    .SendTransactionStatusChangedAsync();
            }
            finally
            {
                // Disposing without a prior commit rolls back the EF Core transaction, so any
                // exception in the try block undoes all changes.
                if (transaction is not null)
                    await transaction.DisposeAsync();
            }
        }

        /// <summary>
        /// Throws SchliessmediumAlreadyExists when another stored medium shares the WH id or
        /// LanbeNex value, or lists this WH id among its old ids.
        /// </summary>
        private void CheckDuplicateEntry(Schliessmedium sm)
        {
            // One match on either field is enough; both fields are checked in a single database
            // query.
            if (EntityDbSet.Any(e => e.WHSchliessmediumId == sm.WHSchliessmediumId || e.LanbeNex == sm.LanbeNex))
                throw new SchliessmediumAlreadyExists();

            // Catches a WH id that some stored medium held earlier and still keeps in its old-id
            // list.
            if (EntityDbSet.Any(e => e.WHSchliessmediumIdsAlt.Contains(sm.WHSchliessmediumId)))
                throw new SchliessmediumAlreadyExists();
        }

        /// <summary>
        /// Throws SchliessmediumWrongBauform for an unsuitable physical shape; every other shape
        /// passes.
        /// </summary>
        private static void CheckBauform(IPhysikalischesSchliessmedium sm)
        {
            // Programming adapters are rejected here (this model's Bauformen names no booking
            // reader, virtual or smartphone shape).
            if (sm.Bauform is SchliessmediumDTO.Bauformen.Programmieradapter)
                throw new SchliessmediumWrongBauform();
        }

        /// <summary>
        /// A null id passes without a check; otherwise the header must exist and be of type Global,
        /// or an exception is thrown.
        /// </summary>
        private void CheckIsExistingGlobalZeitprofil(long? zeitprofilId)
        {
            if (!zeitprofilId.HasValue)
                return;

            var zeitprofilHeader = _zeitprofilHeaderManager.GetById(zeitprofilId.Value)
                ?? throw new ZeitprofilNotFound();

            // A null type becomes the enum default before the comparison, so it passes only if
            // that default equals Global.
            if (zeitprofilHeader.Zeitprofiltyp.GetValueOrDefault() != ZeitprofilHeaderDTO.Zeitprofiltypen.Global)
                throw new SpecificZeitprofilNotAssignableToOfflineIdentmedium();
        }

        /// <summary>
        /// Builds a one-entry map seeded with Abgeschlossen and returns the value stored under the
        /// same id after the overload has processed the map.
        /// </summary>
        private TransaktionsStatus GetVnStatus(long schliessmediumId)
        {
            var schliessmediumIdToVnStatus = new Dictionary<long, TransaktionsStatus>(1)
            {
                { schliessmediumId, TransaktionsStatus.Abgeschlossen }
            };

            return GetVnStatuses(schliessmediumIdToVnStatus, t => t.SchliessmediumId == schliessmediumId)[schliessmediumId];
        }

        /// <summary>
        /// Async counterpart of GetVnStatus with the same one-entry seeding and lookup.
        /// </summary>
        private async Task<TransaktionsStatus> GetVnStatusAsync(long schliessmediumId)
        {
            var schliessmediumIdToVnStatus = new Dictionary<long, TransaktionsStatus>(1)
            {
                { schliessmediumId, TransaktionsStatus.Abgeschlossen }
            };

            var vnStatuses = await GetVnStatusesAsync(schliessmediumIdToVnStatus, t => t.SchliessmediumId == schliessmediumId);
            return vnStatuses[schliessmediumId];
        }

        /// <summary>
        /// Seeds every id with Abgeschlossen; duplicate ids in the collection make ToDictionary
        /// throw an ArgumentException.
        /// </summary>
        private Dictionary<long, TransaktionsStatus> GetVnStatuses(ICollection<long> schliessmediumIds)
        {
            var schliessmediumIdToVnStatus = schliessmediumIds
                .ToDictionary(schliessmediumId => schliessmediumId, _ => TransaktionsStatus.Abgeschlossen);

            return GetVnStatuses(schliessmediumIdToVnStatus, t => schliessmediumIds.Contains(t.SchliessmediumId!.Value));
        }

        /// <summary>
        /// Async counterpart of the collection version, with the same seeding and filter.
        /// </summary>
        private async Task<Dictionary<long, TransaktionsStatus>> GetVnStatusesAsync(ICollection<long> schliessmediumIds)
        {
            var schliessmediumIdToVnStatus = schliessmediumIds
                .ToDictionary(schliessmediumId => schliessmediumId, _ => TransaktionsStatus.Abgeschlossen);

            return await GetVnStatusesAsync(schliessmediumIdToVnStatus, t => schliessmediumIds.Contains(t.SchliessmediumId!.Value));
        }

        /// <summary>
        /// <list type="bullet">
        /// <item>Fügt das übergebene <paramref name="predicate"/> zur Filterung aller Transaktionen ohne <see cref="Transaktion.SchliessmediumId"/> bzw. von Transaktionen in Online-Türkomponenten und Aufbuchlesern hinzu.</item>
        /// <item>Bearbeitet bzw. erstellt keine <see cref="Transaktion"/>-Objekte im Speicher.</item>
        /// <item>Liefert den konstruierten <see cref="Transaktion"/>-Query zurück.</item>
        /// </list>
        /// </summary>
        private IQueryable<Transaktion> GetVnStatusQueryable(Expression<Func<Transaktion, bool>> predicate)
        {
            // Aktor is tested for null before its Tuerkomponente is reached, and the caller's
            // predicate is added as a second Where, so both filters must hold.
            return DbContext.Transaktionen
                .Where(transaktion => transaktion.SchliessmediumId != null
                    && transaktion.Aktor != null
                    && transaktion.Aktor.Tuerkomponente.Bauform != TuerkomponenteDTO.Bauformen.Aufbuchleser
                    && ((int)transaktion.Transaktionstyp == 10
                        || (int)transaktion.Transaktionstyp == 30
                        || (int)transaktion.Transaktionstyp == 32
                        || (int)transaktion.Transaktionstyp == 201)
                    && ((int)transaktion.Transaktionsstatus == 30
                        || (int)transaktion.Transaktionsstatus == 31
                        || (int)transaktion.Transaktionsstatus == 32
                        || (int)transaktion.Transaktionsstatus == 39))
                .Where(predicate);
        }
    }
}
