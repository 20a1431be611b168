/*
 * Handles three jobs for permissions: copying DTOs onto entities, recalculating group status, and
 * building tenant (Mandant) filters. Affected group IDs are found from directly given groups, from
 * actors through the actor-to-group table and from identification media through group lockings.
 * They are then either recalculated at once or stored in OutstandingGroupsWithStatusUpdate while
 * CollectGroupsForStatusUpdate is set, and UpdateOutstandingGroupStatusAsync drains that set
 * later. Status lookups read tracked entities before querying the database. Tenant filters are
 * built per Mandant, and the most recent one is kept in _mandantFilterCache behind a weak
 * reference to its Mandant.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class BerechtigungenManager : BaseDataManager<Berechtigung, BerechtigungDTO>, IBerechtigungenManager
    {
        #region Funktionen für die DTO Konvertierung

        /// <summary>
        /// Picks the copy by the runtime DTO type, but only when the entity has the matching type
        /// as well. A mismatched pair, such as a GruppenschliessungDTO with an Einzelschliessung
        /// entity, falls through to the base copy.
        /// </summary>
        protected override void CopyFromDTO(BerechtigungDTO source, Berechtigung destination)
        {
            switch (source)
            {
                case AktorZuBerechtigungsgruppenbausteinDTO aktorZuBerechtigungsgruppenbausteinDTO when destination is AktorZuBerechtigungsgruppenbaustein z:
                    z.CopyFromDTO(aktorZuBerechtigungsgruppenbausteinDTO);
                    break;
                case AktorZuBerechtigungsgruppeDTO aktorZuBerechtigungsgruppeDTO when destination is AktorZuBerechtigungsgruppe z:
                    z.CopyFromDTO(aktorZuBerechtigungsgruppeDTO);
                    break;
                case BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO berechtigungsgruppenbausteinZuBerechtigungsgruppeDTO when destination is BerechtigungsgruppenbausteinZuBerechtigungsgruppe z:
                    z.CopyFromDTO(berechtigungsgruppenbausteinZuBerechtigungsgruppeDTO);
                    break;
                case GruppenschliessungDTO gruppenschliessungDTO when destination is Gruppenschliessung z:
                    z.CopyFromDTO(gruppenschliessungDTO);
                    break;
                case EinzelschliessungDTO einzelschliessungDTO when destination is Einzelschliessung z:
                    z.CopyFromDTO(einzelschliessungDTO);
                    break;
                default:
                    base.CopyFromDTO(source, destination);
                    break;
            }
        }

        #endregion

        #region Spezifische Funktionen für Berechtigungen
        /// <summary>
        /// Builds the set of groups whose status must be recalculated. It starts from a copy, so
        /// the caller's gruppenIds set is never modified.
        /// </summary>
        private async Task<HashSet<long>> GetRelevanteGruppenIdsAsync(HashSet<long> gruppenIds, HashSet<long> aktorIds, HashSet<long> identmediumIds)
        {
            var relevanteGruppenIds = new HashSet<long>(gruppenIds);

            // An empty actor set skips the database round trip entirely.
            if (aktorIds.Count > 0)
            {

                // Groups that are already known are excluded in the query, so only new group IDs
                // come back. For example, gruppenIds {5} with an actor in groups 5 and 7 adds only
                // 7.
                var zugehörigeGruppenIds = await AktorZuBerechtigungsgruppeDbSet
                .Where(gruppeZuAktor => !relevanteGruppenIds.Contains(gruppeZuAktor.BerechtigungsgruppeId) && aktorIds.Contains(gruppeZuAktor.AktorId))
                .Select(gruppeZuAktor => gruppeZuAktor.BerechtigungsgruppeId)
                .Distinct()
                .ToListAsync();

                relevanteGruppenIds.UnionWith(zugehörigeGruppenIds);
            }

            // Runs after the actor step, so groups found through actors are excluded here as well.
            if (identmediumIds.Count > 0)
            {
                // Identification media are matched against SchliessmediumId of group lockings, not
                // against actor assignments.
                var zugehörigeGruppenIds = await GruppenschliessungDbSet
                .Where(gruppeZuIdentmedium => !relevanteGruppenIds.Contains(gruppeZuIdentmedium.BerechtigungsgruppeId) && identmediumIds.Contains(gruppeZuIdentmedium.SchliessmediumId))
                .Select(gruppeZuIdentmedium => gruppeZuIdentmedium.BerechtigungsgruppeId)
                .Distinct()
                .ToListAsync();

                relevanteGruppenIds.UnionWith(zugehörigeGruppenIds);
            }

            return relevanteGruppenIds;
        }

        /// <summary>
        /// Aktualisiert die Gruppen-Berechtigungen basierend auf den angegebenen Gruppen-, Aktor- und Identmedium-IDs.
        /// Ermittelt die zugehörigen Gruppen-Ids und aktualisiert deren Gruppenzuordnungen direkt
        /// oder merkt sie für eine spätere Aktualisierung vor.
        /// </summary>
        /// <param name="gruppenIds">Eine Menge von Identifikatoren für Gruppen.</param>
        /// <param name="aktorIds">Eine Menge von Identifikatoren für Aktoren.</param>
        /// <param name="identmediumIds">Eine Menge von Identifikatoren für Identifikationsmedien.</param>
        /// <param name="principal">Der aktuelle Benutzer-Principal.</param>
        /// <param name="withTransaction">Gib an, ob die Operation innerhalb einer Transaktion ausgeführt werden soll; standardmäßig wahr.</param>
        /// <returns>Ein Task, das die asynchrone Operation darstellt.</returns>
        public async Task UpdateStatusGruppenZuordnungAsync(HashSet<long> gruppenIds, HashSet<long> aktorIds, HashSet<long> identmediumIds, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            var relevanteGruppenIds = await GetRelevanteGruppenIdsAsync(gruppenIds, aktorIds, identmediumIds);

            // While collecting is switched on, nothing is recalculated now. The groups wait until
            // UpdateOutstandingGroupStatusAsync is called.
            if (CollectGroupsForStatusUpdate)
            {
                OutstandingGroupsWithStatusUpdate.UnionWith(relevanteGruppenIds);
            }
            else
            {
                await UpdateBerechtigungsstatusDerGruppeUndIdentmedienInGruppe(relevanteGruppenIds, principal, withTransaction);
            }
        }

        /// <summary>
        /// Loops until the outstanding set is empty, because recalculating one batch may queue
        /// further groups.
        /// </summary>
        public async Task UpdateOutstandingGroupStatusAsync(IBlueControlPrincipal principal, bool withTransaction = true)
        {
            while (OutstandingGroupsWithStatusUpdate.Count > 0)
            {
                // Takes a snapshot with the same comparer, so the shared set can grow during the
                // awaited update without disturbing the batch being processed.
                var outstandingGroups = new HashSet<long>(OutstandingGroupsWithStatusUpdate, OutstandingGroupsWithStatusUpdate.Comparer);

                await UpdateBerechtigungsstatusDerGruppeUndIdentmedienInGruppe(outstandingGroups, principal, withTransaction);

                // If the count is unchanged after the update, no IDs were added during it and the
                // whole set can be cleared. Otherwise only the processed snapshot is removed, and
                // the next pass handles the newly added groups.
                if (outstandingGroups.Count == OutstandingGroupsWithStatusUpdate.Count)
                {
                    OutstandingGroupsWithStatusUpdate.Clear();
                }
                else
                {
                    OutstandingGroupsWithStatusUpdate.ExceptWith(outstandingGroups);
                }
            }
        }

        /// <summary>
        /// Resolves status per ID, preferring entities already tracked by the context so that
        /// unsaved changes are reflected. IDs found neither locally nor in the database are simply
        /// absent from the result.
        /// </summary>
        public async Task<Dictionary<long, BerechtigungsStatus>> GetStatusByIdsAsync(HashSet<long> ids)
        {
            var berechtigungsStatus = new Dictionary<long, BerechtigungsStatus>(ids.Count);

            foreach (var entity in EntityDbSet.Local)
            {
                if (ids.Contains(entity.Id))
                {
                    berechtigungsStatus.Add(entity.Id, entity.Status);
                }
            }

            // Every ID was found locally, so no query is needed.
            if (berechtigungsStatus.Count == ids.Count)
            {
                return berechtigungsStatus;
            }

            HashSet<long> remainingIds;

            // Example: for ids {1,2,3} with 1 and 2 tracked, remainingIds becomes {3} and only
            // that ID is queried.
            if (berechtigungsStatus.Count > 0)
            {
                remainingIds = new HashSet<long>(ids, ids.Comparer);

                remainingIds.ExceptWith(berechtigungsStatus.Keys);
            }
            else
            {
                // Nothing was found locally, so the input set is used as is and no copy is made.
                remainingIds = ids;
            }

            var queryResult = await EntityDbSet.Where(b => remainingIds.Contains(b.Id))
                                              .ToDictionaryAsync(b => b.Id, b => b.Status);

            // With no local hits, the query dictionary is already the complete answer.
            if (berechtigungsStatus.Count == 0)
            {
                return queryResult;
            }
            else
            {
                // Merging cannot hit duplicate keys, because the queried IDs exclude those found
                // locally.
                foreach (var (id, status) in queryResult)
                {
                    berechtigungsStatus.Add(id, status);
                }

                return berechtigungsStatus;
            }
        }

        /// <summary>
        /// Returns null when the environment has no current Mandant. Otherwise it returns the
        /// cached or freshly built filter set for that Mandant.
        /// </summary>
        public (WeakReference<Mandant>, (Expression<Func<AktorZuBerechtigungsgruppenbaustein, bool>>, Lazy<Func<AktorZuBerechtigungsgruppenbaustein, bool>>)
            , (Expression<Func<AktorZuBerechtigungsgruppe, bool>>, Lazy<Func<AktorZuBerechtigungsgruppe, bool>>)
            , (Expression<Func<BerechtigungsgruppenbausteinZuBerechtigungsgruppe, bool>>, Lazy<Func<BerechtigungsgruppenbausteinZuBerechtigungsgruppe, bool>>)
            , (Expression<Func<Gruppenschliessung, bool>>, Lazy<Func<Gruppenschliessung, bool>>)
            , (Expression<Func<Einzelschliessung, bool>>, Lazy<Func<Einzelschliessung, bool>>))?
            GetMandantFilter()
        {
            var mandant = ApiEnvironment.GetMandant();

            if (mandant == null)
            {
                return null;
            }

            return BuildMandantFilterWithCache(mandant);
        }

        public (WeakReference<Mandant>, (Expression<Func<AktorZuBerechtigungsgruppenbaustein, bool>>, Lazy<Func<AktorZuBerechtigungsgruppenbaustein, bool>>)
            , (Expression<Func<AktorZuBerechtigungsgruppe, bool>>, Lazy<Func<AktorZuBerechtigungsgruppe, bool>>)
            , (Expression<Func<BerechtigungsgruppenbausteinZuBerechtigungsgruppe, bool>>, Lazy<Func<BerechtigungsgruppenbausteinZuBerechtigungsgruppe, bool>>)
            , (Expression<Func<Gruppenschliessung, bool>>, Lazy<Func<Gruppenschliessung, bool>>)
            , (Expression<Func<Einzelschliessung, bool>>, Lazy<Func<Einzelschliessung, bool>>))
            GetMandantFilter(Mandant mandant)
        {
            // The cache is used only when the given Mandant has the same Id as the environment's
            // Mandant. The environment's instance is passed on, so the cached entry keyed to it
            // can match.
            var cachedEnvMandant = ApiEnvironment.GetMandant();

            if (cachedEnvMandant is not null && cachedEnvMandant.Id == mandant.Id)
            {
                return BuildMandantFilterWithCache(cachedEnvMandant);
            }
            else
            {
                // A Mandant other than the current one gets a freshly built filter and leaves the
                // cache untouched.
                return BuildMandantFilter(mandant);
            }
        }

        private (WeakReference<Mandant> weakRef, (Expression<Func<AktorZuBerechtigungsgruppenbaustein, bool>> expression, Lazy<Func<AktorZuBerechtigungsgruppenbaustein, bool>> func)
            , (Expression<Func<AktorZuBerechtigungsgruppe, bool>> expression, Lazy<Func<AktorZuBerechtigungsgruppe, bool>> func)
            , (Expression<Func<BerechtigungsgruppenbausteinZuBerechtigungsgruppe, bool>> expression, Lazy<Func<BerechtigungsgruppenbausteinZuBerechtigungsgruppe, bool>> func)
            , (Expression<Func<Gruppenschliessung, bool>> expression, Lazy<Func<Gruppenschliessung, bool>> func)
            , (Expression<Func<Einzelschliessung, bool>> expression, Lazy<Func<Einzelschliessung, bool>> func))
            BuildMandantFilterWithCache(Mandant mandant)
        {
            // Reads the cache field once into a local for the checks below.
            if (_mandantFilterCache is var cacheValue && cacheValue is not null)
            {
                // The cache hits only while the referenced Mandant is still alive and equals the
                // given one under ==. A collected or different Mandant leads to a rebuild.
                if (cacheValue.Value.Item1.TryGetTarget(out var cacheMandant) && cacheMandant == mandant)
                {
                    return cacheValue.Value;
                }
            }

            var filter = BuildMandantFilter(mandant);

            // Replaces the single cache slot, so alternating between tenants rebuilds the filter
            // each time.
            _mandantFilterCache = filter;

            return filter;
        }

        /// <summary>
        /// Validates only Einzelschliessung entities; all other permission types pass unchecked.
        /// </summary>
        internal static void CheckVersionValidity(Berechtigung entity)
        {
            if (entity is Einzelschliessung einzelschliessung)
            {
                switch (einzelschliessung.Berechtigungsart)
                {
                    // The versioned offline type must carry a Version.
                    case BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert when einzelschliessung.Version is null:
                        throw new BerechtigungNotValid($"{nameof(einzelschliessung.Version)} cannot be null for type {einzelschliessung.Berechtigungsart}.");

                    // A versioned entry that has a Version is valid.
                    case BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert:
                        return;

                    // Every other type must leave Version null. For example, a non-versioned type
                    // with Version set throws.
                    case var _ when einzelschliessung.Version is not null:
                        throw new BerechtigungNotValid($"{nameof(einzelschliessung.Version)} is required for type {einzelschliessung.Berechtigungsart}.");
                }
            }
        }
        #endregion
    }
}
