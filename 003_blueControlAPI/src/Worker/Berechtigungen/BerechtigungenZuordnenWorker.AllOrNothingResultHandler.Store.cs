/*
 * Buffers permission changes in local lists and writes them to the database only when the result
 * is finalized. StoreAsync either queues an Einzelschliessung for storing or keeps it as an
 * informational result, replacing any earlier entry with the same medium and actor key.
 * GetExistingAsync checks these pending rows before the base lookup.
 * GetZuReaktivierendeBerechtigungAsync merges database rows with pending rows, so its choice of a
 * group assignment to reactivate already reflects unsaved changes. FinalizeResultAsync stores the
 * five queued lists in a fixed order and records each failure on its row; if any row failed, it
 * returns only the failed rows.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.Worker.Berechtigungen;
using LinqKit;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Linq.Expressions;

namespace blueControlAPI.Worker.Berechtigungen;

/// <summary>
/// Worker used to <see cref="Allocate">allocate</see> Berechtigungsgruppenbausteine & Berechtigungsgruppenbaustein to UID. Can be reused for multiple subresults <see cref="AllOrNothing"/>
/// </summary>
public sealed partial class BerechtigungenZuordnenWorker : IBerechtigungenZuordnenWorker
{
    private partial class AllOrNothingResultHandler : ResultHandler
    {
        /// <summary>
        /// Picks the group assignment of an actor that can be reactivated for a medium, or null
        /// when the actor's active group rows and the medium's group locks share no group id.
        /// Entries in ausser name group or baustein rows that must not be chosen.
        /// </summary>
        protected override async Task<ZuReaktivierendeBerechtigung?> GetZuReaktivierendeBerechtigungAsync(
            long identmediumId,
            long aktorId,
            IReadOnlyCollection<(long? BerechtigungsgruppeId, long? BerechtigungsgruppenbausteinId)>? ausser)
        {
            // Loads the actor's group rows that grant more than KeineBerechtigung, minus the rows
            // named in ausser.
            var aktorZuGruppeItemsDb = await BerechtigungenManager.AktorZuBerechtigungsgruppeDtoQueryBase.Where(p => p.AktorId == aktorId &&
                                                                                                      p.Berechtigungsart > BerechtigungsArtAktorZuBerechtigungsgruppe.KeineBerechtigung)
                .ChainSpecialLogic(ausser, (queryable, context) =>
                {
                    // One predicate is built per ausser entry and all are joined with And on a
                    // true seed, so a row survives only if it matches no entry. For example, [(5,
                    // 9), (7, null)] keeps rows where (group != 5 || baustein != 9) && group != 7.
                    return context is { Count: > 0 }
                        ? queryable.Where(context.Select<(long? BerechtigungsgruppeId, long? BerechtigungsgruppenbausteinId), Expression<Func<AktorZuBerechtigungsgruppeDTO, bool>>?>(t =>
                        {
                            if (t.BerechtigungsgruppeId is { } gruppeId && t.BerechtigungsgruppenbausteinId is { } bausteinId)
                                return p => p.BerechtigungsgruppeId != gruppeId || p.BerechtigungsgruppenbausteinId != bausteinId;
                            if (t.BerechtigungsgruppeId is { } nurGruppeId)
                                return p => p.BerechtigungsgruppeId != nurGruppeId;
                            if (t.BerechtigungsgruppenbausteinId is { } nurBausteinId)
                                return p => p.BerechtigungsgruppenbausteinId != nurBausteinId;
                            
                            // An entry without group and baustein adds no condition here.
                            return null;
                        }).WhereNotNull().Aggregate((Expression<Func<AktorZuBerechtigungsgruppeDTO, bool>>)(p => true), PredicateBuilder.And<AktorZuBerechtigungsgruppeDTO>))
                        : queryable;
                })
                .ToListAsync();

            // The same filter is applied to the pending actor rows, which then replace database
            // rows with the same key. On the local side, an entry with no group excludes rows
            // whose baustein id equals the entry's; an entry with a group excludes rows of that
            // group, narrowed to its baustein when one is given.
            var aktorZuGruppeItemsCombined = MergeLists(aktorZuGruppeItemsDb,
                _aktorZuBerechtigungsgruppeDtos,
                GetExistingPredicate,
                p => p.AktorId == aktorId &&
                     p.Berechtigungsart > 0 &&
                     (ausser is null || !ausser.Any(a =>
                     {
                        if (a.BerechtigungsgruppeId is null)
                            return a.BerechtigungsgruppenbausteinId == p.BerechtigungsgruppenbausteinId;

                        return a.BerechtigungsgruppeId.Value == p.BerechtigungsgruppeId && (a.BerechtigungsgruppenbausteinId is null || a.BerechtigungsgruppenbausteinId == p.BerechtigungsgruppenbausteinId);
                     })));
                
            // Only group locks of the kinds Zp1, Zp2, Zp3 and variabel on this medium can serve
            // for reactivation.
            var gruppenschliessungDbItems = await BerechtigungenManager.GruppenschliessungDtoQueryBase.Where(z => z.SchliessmediumId == identmediumId && (z.Berechtigungsart == BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp1 ||
                                                            z.Berechtigungsart == BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp2 ||
                                                            z.Berechtigungsart == BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp3 ||
                                                            z.Berechtigungsart == BerechtigungsArtGruppenschliessung.ZuordnungGruppeZpVariabel)).ToListAsync();
                

            // Pending group locks shadow their database counterparts. A pending lock that no
            // longer matches the filter is dropped, not replaced by the stored one.
            var gruppenschliessungItemsCombined = MergeLists(gruppenschliessungDbItems,
                _gruppenschliessungDtos,
                GetExistingPredicate,
                z => z.SchliessmediumId == identmediumId && (z.Berechtigungsart == BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp1 ||
                                                            z.Berechtigungsart == BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp2 ||
                                                            z.Berechtigungsart == BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp3 ||
                                                            z.Berechtigungsart == BerechtigungsArtGruppenschliessung.ZuordnungGruppeZpVariabel));

            // Inner join on group id, so each candidate has both an actor row and a lock of the
            // same group. Candidates are ranked by the larger of the two BerechtigungChange
            // values, then by the lock's value, then the actor row's value, then the higher group
            // id. For example, a pair with changes (1, 3) beats one with (2, 2), because 3 > 2.
            return aktorZuGruppeItemsCombined.Join(gruppenschliessungItemsCombined,
                    p => p.BerechtigungsgruppeId,
                    z => z.BerechtigungsgruppeId,
                    (p, z) => new { AktorBerechtigung = p, GruppenZuordnung = z })
                .OrderByDescending(t => t.AktorBerechtigung.BerechtigungChange > t.GruppenZuordnung.BerechtigungChange
                    ? t.AktorBerechtigung.BerechtigungChange
                    : t.GruppenZuordnung.BerechtigungChange)
                .ThenByDescending(t => t.GruppenZuordnung.BerechtigungChange)
                .ThenByDescending(t => t.AktorBerechtigung.BerechtigungChange)
                .ThenByDescending(t => t.AktorBerechtigung.BerechtigungsgruppeId)
                .Select(t => new ZuReaktivierendeBerechtigung(t.AktorBerechtigung.BerechtigungsgruppenbausteinId, t.GruppenZuordnung))
                .FirstOrDefault();
        }

        /// <summary>
        /// An Einzelschliessung is identified by medium and actor only, so a second change for the
        /// same pair replaces the first.
        /// </summary>
        private static Predicate<EinzelschliessungDTO> GetExistingPredicate(EinzelschliessungDTO item)
        {
            return i => i.SchliessmediumId == item.SchliessmediumId &&
                        i.AktorId == item.AktorId;
        }

        /// <summary>
        /// A pending row wins over the stored one, so callers see changes that are not yet saved.
        /// </summary>
        public override async Task<EinzelschliessungDTO?> GetExistingAsync(EinzelschliessungDTO item)
        {
            return _einzelschliessungDtos.Find(GetExistingPredicate(item)) ?? await base.GetExistingAsync(item);
        }

        /// <summary>
        /// Nothing is written here; the item waits in memory until FinalizeResultAsync.
        /// </summary>
        public override Task StoreAsync(EinzelschliessungDTO item, bool informationalOnly = false)
        {
            StoreResult(_einzelschliessungDtos, item, GetExistingPredicate(item), informationalOnly);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Informational results come first, followed by any rows reported by each store pass.
        /// </summary>
        public override async Task<List<BerechtigungDTO>> FinalizeResultAsync()
        {
            List<BerechtigungDTO> results = new(_informationalResults.Count + _einzelschliessungDtos.Count + _gruppenschliessungDtos.Count + _aktorZuBerechtigungsgruppeDtos.Count + _berechtigungsgruppenbausteinZuBerechtigungsgruppeDtos.Count + _aktorZuBerechtigungsgruppenbausteinDtos.Count);
            results.AddRange(_informationalResults);

            // The lists are stored one after another in this order; a failure in one row does not
            // stop the others or later lists.
            await StoreInDatabaseAsync<EinzelschliessungDTO, Einzelschliessung>(results, _einzelschliessungDtos);
            await StoreInDatabaseAsync<GruppenschliessungDTO, Gruppenschliessung>(results, _gruppenschliessungDtos);
            await StoreInDatabaseAsync<AktorZuBerechtigungsgruppeDTO, AktorZuBerechtigungsgruppe>(results, _aktorZuBerechtigungsgruppeDtos);
            await StoreInDatabaseAsync<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO, BerechtigungsgruppenbausteinZuBerechtigungsgruppe>(results, _berechtigungsgruppenbausteinZuBerechtigungsgruppeDtos);
            await StoreInDatabaseAsync<AktorZuBerechtigungsgruppenbausteinDTO, AktorZuBerechtigungsgruppenbaustein>(results, _aktorZuBerechtigungsgruppenbausteinDtos);

            // Once any row carries an error, the successful and informational rows are dropped, so
            // the caller receives only the failures.
            if (results.Any(r => r.FehlerVerarbeitung != null))
            {
                results.RemoveAll(r => r.FehlerVerarbeitung == null);
            }

            return results;
        }

        public override ISubResultHandler CreateSubResultHandler() => new DelegateSubResultHandler(this);

        /// <summary>
        /// Sub results need no work of their own, as everything is written in FinalizeResultAsync.
        /// </summary>
        public virtual Task FinalizeSubResultAsync() => Task.CompletedTask;

        /// <summary>
        /// informationalOnly decides whether the item is only reported or also written to the
        /// database.
        /// </summary>
        private void StoreResult<T>(List<T> queuedUpdates, T item, Predicate<T> predicate, bool informationalOnly) where T : BerechtigungDTO
        {
            if (informationalOnly)
            {
                StoreInformationalResult(queuedUpdates, item, predicate);

                return;
            }

            StoreResultForLater(queuedUpdates, item, predicate);
        }

        /// <summary>
        /// An informational item never overrides a row queued for storing with the same key.
        /// </summary>
        private void StoreInformationalResult<T>(List<T> queuedUpdates, T item, Predicate<T> predicate) where T : BerechtigungDTO
        {
            // is already marked for storing -> skip storing
            if (queuedUpdates.FindIndex(predicate) >= 0) return;

            // if there is already an update with the same key -> replace
            int index = _informationalResults.FindIndex(i => i is T item_ && predicate(item_));

            if (index >= 0)
            {
                _informationalResults[index] = item;

                return;
            }

            _informationalResults.Add(item);
        }

        /// <summary>
        /// Keeps a key either in the queue or among the informational results, never in both, with
        /// the latest item winning.
        /// </summary>
        private void StoreResultForLater<T>(List<T> queuedUpdates, T item, Predicate<T> predicate) where T : BerechtigungDTO
        {
            // we no longer need any informational results as we are adding the item for storing
            _informationalResults.RemoveAll(i => i is T item_ && predicate(item_));

            // if there is already an update with the same key -> replace
            int index = queuedUpdates.FindIndex(predicate);

            if (index >= 0)
            {
                queuedUpdates[index] = item;

                return;
            }

            queuedUpdates.Add(item);
        }

        /// <summary>
        /// Rows that already carry an error are reported without touching the database. Every other
        /// row is written one at a time.
        /// </summary>
        private async Task StoreInDatabaseAsync<TDto, TEntity>(List<BerechtigungDTO> results, IReadOnlyCollection<TDto> itemDtos)where TDto : BerechtigungDTO where TEntity : Berechtigung
        {
            foreach (TDto t in itemDtos)
            {
                if (t.FehlerVerarbeitung != null)
                {
                    results.Add(t);
                }
            }

            // Every queued row is a new or changed record (informational rows are kept apart).
            var storables = itemDtos.Where(t => t.FehlerVerarbeitung is null).ToArray();

            // Nothing to write, and any rows with errors were already reported above.
            if (storables.Length == 0) return;

            // A nonzero Id marks an existing row that gets updated; zero means a new entity is
            // mapped and added, and the generated Id is taken over.
            foreach (var itemDto in storables)
            {
                try
                {
                    if (itemDto.Id != 0)
                    {
                        await BerechtigungenManager.UpdateAsync(itemDto.Id, itemDto, true, UserIdFromToken, false);
                        continue;
                    }

                    var item = Mapper.Map<TEntity>(itemDto);
                    await BerechtigungenManager.AddAsync(item, UserIdFromToken, false);
                    // The Id generated for the new entity is copied back, so the reported DTO
                    // refers to the stored row.
                    itemDto.Id = item.Id;
                }
                catch (Exception e)
                {
                    // The exception stays on the row and the loop continues. Rows written before
                    // it remain stored, and this row is reported as failed.
                    itemDto.FehlerVerarbeitung = e;
                }
            }

            // Every stored row is reported, so the caller rereads the status and releases each one.
            results.AddRange(storables);
        }

        /// <summary>
        /// Returns the database rows that have no local counterpart under the key predicate,
        /// followed by the local rows that pass localPredicate.
        /// </summary>
        private static IEnumerable<T> MergeLists<T> (IEnumerable<T> dbList, List<T> localList, Func<T, Predicate<T>> excludeFromDbPredicateFactory, Func<T, bool> localPredicate) 
        {
            return dbList.Where(i => localList.FindIndex(excludeFromDbPredicateFactory(i)) < 0)
                .Concat(localList.Where(localPredicate));
        }
    }
}
