/*
 * Records lock states on single-lock entries, and buffers permission-link results in memory so
 * they can be read back before they reach the database. UpdateSperrstatusAsync maps an external
 * medium id and a door component to the component's first actuator, then either updates or adds
 * the matching Einzelschliessung. AllOrNothingResultHandler keeps one pending list per link type.
 * Each GetExistingAsync looks in its list before the base lookup, each GetSubItemsAsync merges
 * database rows with pending ones, and each StoreAsync writes into the list.
 */
using AutoMapper;
using blueControlAPI.Helper;
using blueControlAPI.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker.Berechtigungen;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Worker.Berechtigungen;

public sealed partial class BerechtigungenZuordnenWorker : IBerechtigungenZuordnenWorker
{
    /// <summary>
    /// Does nothing when no medium has the given WHSchliessmediumId or when the component has no
    /// actuators. Changes are only tracked by the DbContext and nothing is saved here, so the
    /// caller has to save or commit for them to persist.
    /// </summary>
    internal static async Task UpdateSperrstatusAsync(IApiEnvironment apiEnvironment, Tuerkomponente tuerkomponente, uint accessMediumId, BerechtigungsSperrStatus sperrStatus)
    {
        Schliessmedium? zuSperrendesIdentmedium = await apiEnvironment.DbContext.Schliessmedien.FirstOrDefaultAsync(im => im.WHSchliessmediumId == accessMediumId);
        // IAktorenManager is called only when AktorenList is null, and its result is assigned back
        // to the component, so later calls for the same component reuse it. An empty list is
        // cached as well and makes the method return without changes.
        if (zuSperrendesIdentmedium != null && (tuerkomponente.AktorenList ?? (tuerkomponente.AktorenList = await apiEnvironment.ResolveService<IAktorenManager>().GetDtoByTuerkomponenteIdAsync(tuerkomponente.Id))) is { Count: >= 1 } aktoren)
        {
            // Only the first actuator gets the lock entry; any further actuators of the component
            // are left untouched.
            var firstAktor = aktoren[0];
            // The entry is matched by actuator and by the medium's internal Id, not by the
            // external accessMediumId.
            var einzelberechtigung = await apiEnvironment.DbContext.Einzelschliessungen.FirstOrDefaultAsync(e => e.AktorId == firstAktor.Id && e.SchliessmediumId == zuSperrendesIdentmedium.Id);
            if (einzelberechtigung != null)
            {
                // An existing entry keeps its Berechtigungsart; only lock state, status and change
                // time are overwritten, with the time taken from the injected TimeProvider in UTC.
                einzelberechtigung.Sperrstatus = sperrStatus;
                einzelberechtigung.Status = BerechtigungsStatus.Abgeschlossen;
                einzelberechtigung.BerechtigungChange = apiEnvironment.ResolveService<TimeProvider>().GetUtcNow().UtcDateTime;
                apiEnvironment.DbContext.Einzelschliessungen.Update(einzelberechtigung);
            }
            else
            {
                // A new entry gets KeineBerechtigung as its type, so it records the lock state
                // while its permission type stays at no permission.
                einzelberechtigung = new Einzelschliessung()
                {
                    AktorId = firstAktor.Id,
                    Schliessmedium = zuSperrendesIdentmedium,
                    SchliessmediumId = zuSperrendesIdentmedium.Id,
                    Berechtigungsart = BerechtigungsArtEinzelschliessung.KeineBerechtigung,
                    Sperrstatus = sperrStatus,
                    Status = BerechtigungsStatus.Abgeschlossen,
                    BerechtigungChange = apiEnvironment.ResolveService<TimeProvider>().GetUtcNow().UtcDateTime
                };
                await apiEnvironment.DbContext.Einzelschliessungen.AddAsync(einzelberechtigung);
            }
        }
    }

    #region Result Handlers

    private partial class AllOrNothingResultHandler : ResultHandler
    {
        /// <summary>
        /// The transaction is supplied at construction and kept protected so derived handlers can
        /// reach it.
        /// </summary>
        protected readonly IDbContextTransaction CurrentTransaction;

        /// <summary>
        /// These are pending results per link type, filled by the StoreAsync overloads and read by
        /// GetExistingAsync and GetSubItemsAsync alongside the database.
        /// </summary>
        private readonly List<AktorZuBerechtigungsgruppenbausteinDTO> _aktorZuBerechtigungsgruppenbausteinDtos;
        private readonly List<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO> _berechtigungsgruppenbausteinZuBerechtigungsgruppeDtos;
        private readonly List<AktorZuBerechtigungsgruppeDTO> _aktorZuBerechtigungsgruppeDtos;
        private readonly List<GruppenschliessungDTO> _gruppenschliessungDtos;
        private readonly List<EinzelschliessungDTO> _einzelschliessungDtos;

        private readonly List<BerechtigungDTO> _informationalResults;

        public AllOrNothingResultHandler(IMapper mapper, IBerechtigungenManager berechtigungenManager, IKomponentenCache komponentenCache, IDbContextTransaction currentTransaction, IBlueControlPrincipal principal) : base(mapper, berechtigungenManager, komponentenCache, principal)
        {
            CurrentTransaction = currentTransaction;

            _aktorZuBerechtigungsgruppenbausteinDtos = [];
            _berechtigungsgruppenbausteinZuBerechtigungsgruppeDtos = [];
            _aktorZuBerechtigungsgruppeDtos = [];
            _gruppenschliessungDtos = [];
            _einzelschliessungDtos = [];

            _informationalResults = [];
        }

        /// <summary>
        /// An actuator-to-Baustein link is identified by the pair AktorId and
        /// BerechtigungsgruppenbausteinId. StoreAsync and GetExistingAsync use the same predicate,
        /// so a stored item is matched by that pair.
        /// </summary>
        private static Predicate<AktorZuBerechtigungsgruppenbausteinDTO> GetExistingPredicate(AktorZuBerechtigungsgruppenbausteinDTO item)
        {
            return i => i.AktorId == item.AktorId && i.BerechtigungsgruppenbausteinId == item.BerechtigungsgruppenbausteinId;
        }

        /// <summary>
        /// A pending entry takes precedence over the base lookup, so a value stored earlier in the
        /// run is returned even while the database still holds an older one.
        /// </summary>
        public override async Task<AktorZuBerechtigungsgruppenbausteinDTO?> GetExistingAsync(AktorZuBerechtigungsgruppenbausteinDTO item)
        {
            return _aktorZuBerechtigungsgruppenbausteinDtos.Find(GetExistingPredicate(item)) ?? await base.GetExistingAsync(item);
        }

        /// <summary>
        /// Returns the group links of this Baustein, combining database rows with pending links for
        /// the same Baustein and dropping those of type KeineBerechtigung. MergeLists receives the
        /// identity predicate to pair pending items with database rows.
        /// </summary>
        public override async Task<IEnumerable<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO>> GetSubItemsAsync(AktorZuBerechtigungsgruppenbausteinDTO item)
        {
            IEnumerable<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO> fromDb = await base.GetSubItemsAsync(item);
            return MergeLists(fromDb, _berechtigungsgruppenbausteinZuBerechtigungsgruppeDtos, GetExistingPredicate, z => z.BerechtigungsgruppenbausteinId == item.BerechtigungsgruppenbausteinId && z.Berechtigungsart != BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe.KeineBerechtigung);
        }

        public override Task StoreAsync(AktorZuBerechtigungsgruppenbausteinDTO item, bool informationalOnly = false)
        {
            StoreResult(_aktorZuBerechtigungsgruppenbausteinDtos, item, GetExistingPredicate(item), informationalOnly);
            return Task.CompletedTask;
        }

        /// <summary>
        /// A Baustein-to-group link is identified by BerechtigungsgruppenbausteinId plus
        /// BerechtigungsgruppeId.
        /// </summary>
        private static Predicate<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO> GetExistingPredicate(BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO item)
        {
            return i => i.BerechtigungsgruppenbausteinId == item.BerechtigungsgruppenbausteinId && i.BerechtigungsgruppeId == item.BerechtigungsgruppeId;
        }

        public override async Task<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO?> GetExistingAsync(BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO item)
        {
            return _berechtigungsgruppenbausteinZuBerechtigungsgruppeDtos.Find(GetExistingPredicate(item)) ?? await base.GetExistingAsync(item);
        }

        /// <summary>
        /// This is the reverse direction: it returns the actuators attached to the link's Baustein,
        /// pending and stored, excluding KeineBerechtigung.
        /// </summary>
        public override async Task<IEnumerable<AktorZuBerechtigungsgruppenbausteinDTO>> GetSubItemsAsync(BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO item)
        {
            IEnumerable<AktorZuBerechtigungsgruppenbausteinDTO> fromDb = await base.GetSubItemsAsync(item);
            return MergeLists(fromDb, _aktorZuBerechtigungsgruppenbausteinDtos, GetExistingPredicate, z => z.BerechtigungsgruppenbausteinId == item.BerechtigungsgruppenbausteinId && z.Berechtigungsart != BerechtigungsArtAktorZuBerechtigungsgruppenbaustein.KeineBerechtigung);
        }

        public override Task StoreAsync(BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO item, bool informationalOnly = false)
        {
            StoreResult(_berechtigungsgruppenbausteinZuBerechtigungsgruppeDtos, item, GetExistingPredicate(item), informationalOnly);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The key includes the Baustein, so one actuator can be linked to the same group several
        /// times, once per Baustein. GetSubItemsAsync for GruppenschliessungDTO collapses these
        /// duplicates.
        /// </summary>
        private static Predicate<AktorZuBerechtigungsgruppeDTO> GetExistingPredicate(AktorZuBerechtigungsgruppeDTO item)
        {
            return i => i.AktorId == item.AktorId && i.BerechtigungsgruppeId == item.BerechtigungsgruppeId && i.BerechtigungsgruppenbausteinId == item.BerechtigungsgruppenbausteinId;
        }

        public override async Task<AktorZuBerechtigungsgruppeDTO?> GetExistingAsync(AktorZuBerechtigungsgruppeDTO item)
        {
            return _aktorZuBerechtigungsgruppeDtos.Find(GetExistingPredicate(item)) ?? await base.GetExistingAsync(item);
        }

        public override async Task<IEnumerable<GruppenschliessungDTO>> GetSubItemsAsync(AktorZuBerechtigungsgruppeDTO item)
        {
            IEnumerable<GruppenschliessungDTO> fromDb = await base.GetSubItemsAsync(item);
            return MergeLists(fromDb, _gruppenschliessungDtos, GetExistingPredicate, z => z.BerechtigungsgruppeId == item.BerechtigungsgruppeId && z.Berechtigungsart != BerechtigungsArtGruppenschliessung.KeineBerechtigung);
        }

        public override Task StoreAsync(AktorZuBerechtigungsgruppeDTO item, bool informationalOnly = false)
        {
            StoreResult(_aktorZuBerechtigungsgruppeDtos, item, GetExistingPredicate(item), informationalOnly);
            return Task.CompletedTask;
        }

        /// <summary>
        /// A group lock is identified by medium and group.
        /// </summary>
        private static Predicate<GruppenschliessungDTO> GetExistingPredicate(GruppenschliessungDTO item)
        {
            return i => i.SchliessmediumId == item.SchliessmediumId && i.BerechtigungsgruppeId == item.BerechtigungsgruppeId;
        }

        public override async Task<GruppenschliessungDTO?> GetExistingAsync(GruppenschliessungDTO item)
        {
            return _gruppenschliessungDtos.Find(GetExistingPredicate(item)) ?? await base.GetExistingAsync(item);
        }

        /// <summary>
        /// Unlike the other overloads, this one queries AktorZuBerechtigungsgruppeDtoQueryBase
        /// directly by group instead of calling base. It then merges pending links using the same
        /// group and type filter.
        /// </summary>
        public override async Task<IEnumerable<AktorZuBerechtigungsgruppeDTO>> GetSubItemsAsync(GruppenschliessungDTO item)
        {
            var fromDb = await BerechtigungenManager.AktorZuBerechtigungsgruppeDtoQueryBase.Where(z => z.BerechtigungsgruppeId == item.BerechtigungsgruppeId && z.Berechtigungsart != BerechtigungsArtAktorZuBerechtigungsgruppe.KeineBerechtigung).ToListAsync();
            var merged = MergeLists(fromDb, _aktorZuBerechtigungsgruppeDtos, GetExistingPredicate, z => z.BerechtigungsgruppeId == item.BerechtigungsgruppeId && z.Berechtigungsart != BerechtigungsArtAktorZuBerechtigungsgruppe.KeineBerechtigung);

            // remove duplicates
            var mergedDict = new Dictionary<(long BerechtigungsgruppeId, long AktorId), AktorZuBerechtigungsgruppeDTO>();
            foreach (var e in merged)
            {
                var key = (e.BerechtigungsgruppeId, e.AktorId);
                // Keeps one link per group and actuator, and the later BerechtigungChange wins. On
                // equal times, an entry with Id 0 replaces the current one, and among saved
                // entries the higher Id wins. For example, at equal times found Id 5 and e Id 0
                // gives e, found Id 5 and e Id 9 gives e, and found Id 0 and e Id 7 keeps found.
                // So on a tie an Id 0 entry is displaced only by a later Id 0 entry in merge
                // order.
                if (!mergedDict.TryGetValue(key, out var found) || (found.BerechtigungChange < e.BerechtigungChange || found.BerechtigungChange == e.BerechtigungChange && (e.Id == 0 || found.Id != 0 && found.Id < e.Id)))
                    mergedDict[key] = e;
            }

            return mergedDict.Values;
        }

        /// <summary>
        /// Group locks stored here are merged with database rows by GetSubItemsAsync for
        /// AktorZuBerechtigungsgruppeDTO and are found first by GetExistingAsync.
        /// </summary>
        public override Task StoreAsync(GruppenschliessungDTO item, bool informationalOnly = false)
        {
            StoreResult(_gruppenschliessungDtos, item, GetExistingPredicate(item), informationalOnly);
            return Task.CompletedTask;
        }
    }

    #endregion
}
