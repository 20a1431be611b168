/*
 * Manages Berechtigungsgruppe records on top of BaseDataManager, keeping them to the Mandant held
 * by the API environment. GetMandantFilter builds a MandantId filter, cached per Mandant instance,
 * which EntityQueryBase and the external get-by-id methods apply, while the add and update hooks
 * stamp the current Mandant onto written groups and reject updates to another Mandant's group.
 * Loaded DTOs are hydrated with two extra queries over actor assignments: whether any exists, and
 * which mix of online and offline components they reference. Deleting a group queues its
 * building-block links and single lockings for removal with a permissions protocol entry, and
 * copying a group duplicates its building-block and actor rows under the new group's id.
 */
namespace blueControlAPI.Datamodell.DataManager
{
    using AutoMapper.QueryableExtensions;
    using blueControlAPI.Datamodell.DbModell;
    using blueControlAPI.Datamodell.DTO;
    using blueControlAPI.Helper;
    using blueControlAPI.Helper.Extensions;
    using blueControlAPI.Interface.DataManager;
    using blueControlAPI.Interface.General;
    using blueControlAPI.Interface.Helper.Authentication;
    using blueControlAPI.Interface.Helper.Berechtigungen;
    using Microsoft.EntityFrameworkCore;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    public class BerechtigungsgruppenManager : BaseDataManager<Berechtigungsgruppe, BerechtigungsgruppeDTO>, IBerechtigungsgruppenManager
    {
        /// <summary>
        /// Resolved once in the constructor; used only by PruefeAktorZuordnungErlaubt to find the
        /// door component behind an actor.
        /// </summary>
        private readonly ITuerkomponentenManager _tuerkomponentenManager;
        /// <summary>
        /// Writes the per-row permission protocol entries for child rows removed in
        /// CheckEntityBeforeDeleteAsync.
        /// </summary>
        private readonly IBerechtigungenProtokollWriter _berechtigungenProtokollWriter;
        public BerechtigungsgruppenManager(IApiEnvironment apiEnv) : base(apiEnv)
        {
            _tuerkomponentenManager = apiEnv.ResolveService<ITuerkomponentenManager>();
            _berechtigungenProtokollWriter = apiEnv.ResolveService<IBerechtigungenProtokollWriter>();
        }

        public override bool WriteAenderungsprotokoll => true;
        /// <summary>
        /// Free-text search in the base manager matches against the group name.
        /// </summary>
        public override Expression<Func<Berechtigungsgruppe, string>> SearchFieldTyp => e => e.Gruppenbezeichnung;

        /// <summary>
        /// Per group, the distinct OnlineKomponente values of its assigned actors are summed,
        /// online as 1 and offline as 2, so all-online gives 1, all-offline gives 2 and a mix gives
        /// 3, and that sum is cast to AssignedComponentTypes. A group without such rows has no row
        /// here at all; the fallback to None only covers a null sum.
        /// </summary>
        private IQueryable<AssignedComponentType> AssignedComponentTypeQuery =>
            DbContext.AktorZuBerechtigungsgruppen.Where(azbg => azbg.Berechtigungsart == BerechtigungsArtAktorZuBerechtigungsgruppe.ZuordnungAktorZuGruppenschliessung)
                                                 .GroupBy(azbg => azbg.BerechtigungsgruppeId, (berechtigungsgruppeId, aktoren) =>
                                                     new AssignedComponentType
                                                     {
                                                         Id = berechtigungsgruppeId,
                                                         AssignedComponentTypes = (AssignedComponentTypes?)aktoren.Select(a => a.Aktor.Tuerkomponente.OnlineKomponente)
                                                                                         .Distinct()
                                                                                         .Sum(onlineKomponente => onlineKomponente ? 1 : (int?)2)
                                                                                  ?? AssignedComponentTypes.None
                                                     });

        public override IQueryable<Berechtigungsgruppe> EntityQueryBase
        {
            get
            {
                /*
                 * Wichtig: Wird im EntityQueryBase verändert, muss das auch bei GetByIdExternal() verändert werden.
                 */
                if (GetMandantFilter() is (Expression<Func<Berechtigungsgruppe, bool>> mandantFilter, _))
                    return base.EntityQueryBase.Where(mandantFilter);

                return base.EntityQueryBase;
            }
        }

        /// <summary>
        /// Passes the same Mandant filter as EntityQueryBase, possibly null, so a lookup by id sees
        /// only the groups the query sees.
        /// </summary>
        public override Berechtigungsgruppe? GetByIdExternal(long id) => EntityDbSet.GetByIdWithFilter(id, GetMandantFilter());

        public override async Task<Berechtigungsgruppe?> GetByIdExternalAsync(long id) => await EntityDbSet.GetByIdWithFilterAsync(id, GetMandantFilter());

        public override async Task<SortedList<long, Berechtigungsgruppe>> GetByIdsExternalAsync(IReadOnlyCollection<long> ids) => await EntityDbSet.GetByIdsWithFilterAsync(ids, GetMandantFilter());

        /// <summary>
        /// The protocol label is the group name for every action type, which
        /// GetBezeichnungForIdAsync reuses.
        /// </summary>
        protected override string SetProtokollIndexBezeichnung(Berechtigungsgruppe entity, AktionsTyp aktionsTyp) => entity.Gruppenbezeichnung;

        public override async Task<string> GetBezeichnungForIdAsync(long id)
        {
            var entity = await GetByIdAsync(id);
            // A missing group yields a placeholder label instead of null, e.g. id 42 gives
            // "DB-ID:42".
            return entity == null ? $"DB-ID:{id}" : SetProtokollIndexBezeichnung(entity, AktionsTyp.None);
        }

        public override async Task<long?> GetOrAddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            // The lookup runs through EntityQueryBase, so only a group of the current Mandant with
            // exactly this name is found.
            long? id = await EntityQueryBase.Where(e => e.Gruppenbezeichnung == bezeichnung).Select(e => (long?)e.Id).FirstOrDefaultAsync();
            // Here id is never null, so the fallback to 0 is never taken.
            if (id != null) return id ?? 0;
            // A null or empty name creates nothing and yields null, but only after no existing
            // group matched it.
            if (string.IsNullOrEmpty(bezeichnung)) return null;
            var neueGruppe = new Berechtigungsgruppe() { Gruppenbezeichnung = bezeichnung };
            await AddAsync(neueGruppe, principal, withTransaction);
            // The new group's Id is read after AddAsync has run.
            return neueGruppe.Id;
        }

        /// <summary>
        /// Child rows are only queued for removal and audit here. They are saved together with the
        /// group's own delete, and only if the base check passes. AsNoTracking loads are passed to
        /// RemoveRange, which attaches them as deleted; the single lockings are loaded tracked with
        /// their actor, which the protocol's mapping reads.
        /// </summary>
        protected override async Task<bool> CheckEntityBeforeDeleteAsync(Berechtigungsgruppe entity, IBlueControlPrincipal principal)
        {
            var result = await base.CheckEntityBeforeDeleteAsync(entity, principal);
            // When the base check reports true, it is passed through before any child rows are
            // loaded, so nothing is queued or protocolled.
            if (result) return true;

            var berechtigungsgruppenbausteine = await DbContext.BerechtigungsgruppenbausteinZuBerechtigungsgruppen.AsNoTracking()
                             .Where(e => e.BerechtigungsgruppeId == entity.Id).ToListAsync();

            // Each removed building-block link gets its own permission protocol entry, because
            // these rows vanish with the group and would otherwise leave no trace in the log.
            await _berechtigungenProtokollWriter.WriteProtokollAsync(Mapper.Map<List<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO>>(berechtigungsgruppenbausteine), principal, AktionsTyp.Geloescht);
            DbContext.BerechtigungsgruppenbausteinZuBerechtigungsgruppen.RemoveRange(berechtigungsgruppenbausteine);


            // Lösche zugeordnete Schliessung (modern) >>
            {
                var einzelschliessungen = await DbContext.Einzelschliessungen.Include(e => e.Aktor)
                                   .Where(e => e.BerechtigungsgruppeId == entity.Id).ToListAsync();

                await _berechtigungenProtokollWriter.WriteProtokollAsync(Mapper.Map<List<EinzelschliessungDTO>>(einzelschliessungen), principal, AktionsTyp.Geloescht);
                DbContext.Einzelschliessungen.RemoveRange(einzelschliessungen);
            }
            // <<

            return false;
        }

        public override BerechtigungsgruppeDTO? GetByIdDto(long id)
        {
            // Only a group found by the DTO query is hydrated; a miss returns null without the two
            // assignment queries.
            var berechtigungsgruppeDto = EntityDtoQueryBase.FirstOrDefault(gb => gb.Id == id);
            if (berechtigungsgruppeDto == null) return berechtigungsgruppeDto;
            return HydrateDto(berechtigungsgruppeDto);
        }

        public override async Task<BerechtigungsgruppeDTO?> GetByIdDtoAsync(long id)
        {
            var berechtigungsgruppeDto = await EntityDtoQueryBase.FirstOrDefaultAsync(gb => gb.Id == id);
            if (berechtigungsgruppeDto == null) return berechtigungsgruppeDto;
            return await HydrateDtoAsync(berechtigungsgruppeDto);
        }

        public override BerechtigungsgruppeDTO? GetByIdDtoInternal(long id)
        {
            // Projects straight from EntityDbSet, so the Mandant filter of EntityQueryBase is not
            // applied to this internal lookup.
            var berechtigungsgruppeDto = EntityDbSet.ProjectTo<BerechtigungsgruppeDTO>(ApiEnvironment.Mapper.ConfigurationProvider).FirstOrDefault(gb => gb.Id == id);
            if (berechtigungsgruppeDto == null) return berechtigungsgruppeDto;
            return HydrateDto(berechtigungsgruppeDto);
        }

        public override async Task<BerechtigungsgruppeDTO?> GetByIdDtoInternalAsync(long id)
        {
            var berechtigungsgruppeDto = await EntityDbSet.ProjectTo<BerechtigungsgruppeDTO>(ApiEnvironment.Mapper.ConfigurationProvider).FirstOrDefaultAsync(gb => gb.Id == id);
            if (berechtigungsgruppeDto == null) return berechtigungsgruppeDto;
            return await HydrateDtoAsync(berechtigungsgruppeDto);
        }

        /// <summary>
        /// Adds two queries per DTO, an Any over actor assignments and the grouped component-type
        /// query, because the projection leaves both fields unset.
        /// </summary>
        protected override BerechtigungsgruppeDTO HydrateDto(BerechtigungsgruppeDTO gruppeDto)
        {
            gruppeDto.IsAssigned = PruefeZuordnung(gruppeDto.Id);
            gruppeDto.AssignedComponentTypes = GetAssignedComponentTypes(gruppeDto.Id);
            return gruppeDto;
        }

        protected override Task ChangeEntityBeforeAddingAsync(Berechtigungsgruppe entity, IBlueControlPrincipal principal)
        {
            // With no Mandant in the environment, the group keeps whatever MandantId it was given,
            // as in GruppeKopierenAsync.
            var mandant = ApiEnvironment.GetMandant();
            if (mandant != null)
            {
                entity.MandantId = mandant.Id;
                entity.Mandant = mandant;
            }

            return Task.CompletedTask;
        }

        protected override Task CheckEntityBeforeUpdateAsync(BerechtigungsgruppeDTO entity, Berechtigungsgruppe entityDb, bool specialFlag, IBlueControlPrincipal principal)
        {
            var mandant = ApiEnvironment.GetMandant();
            // A group of another Mandant is reported as not found rather than as forbidden.
            // Without an environment Mandant no check is made.
            if (mandant != null && entityDb.MandantId != mandant.Id)
                throw new ObjectIsNull();

            return Task.CompletedTask;
        }

        protected override Task CheckEntityBeforeUpdateAsync(Berechtigungsgruppe entity, Berechtigungsgruppe entityDb, bool specialFlag, IBlueControlPrincipal principal)
        {
            var mandant = ApiEnvironment.GetMandant();
            // Same rule as the DTO overload, for updates that pass an entity.
            if (mandant != null && entityDb.MandantId != mandant.Id)
                throw new ObjectIsNull();

            return Task.CompletedTask;
        }

        protected override Task ChangeEntityBeforeUpdateAsync(Berechtigungsgruppe entityToDB, BerechtigungsgruppeDTO newEntityData, Berechtigungsgruppe oldEntityDB, bool specialFlag, IBlueControlPrincipal principal)
        {
            // The current Mandant overrides any MandantId in the new data, so an update cannot
            // move a group to another Mandant.
            var mandant = ApiEnvironment.GetMandant();
            if (mandant != null)
            {
                entityToDB.MandantId = mandant.Id;
                entityToDB.Mandant = mandant;
            }

            return Task.CompletedTask;
        }

        protected override Task ChangeEntityBeforeUpdateAsync(Berechtigungsgruppe entityToDB, Berechtigungsgruppe newEntityData, Berechtigungsgruppe oldEntityDB, bool specialFlag, IBlueControlPrincipal principal)
        {
            var mandant = ApiEnvironment.GetMandant();
            if (mandant != null)
            {
                entityToDB.MandantId = mandant.Id;
                entityToDB.Mandant = mandant;
            }

            return Task.CompletedTask;
        }

        public async Task<List<Berechtigungsgruppe>> GetBerechtigungsgruppenFromBdeImportAsync(long bdeAuftragsnummer)
        {
            // Reads EntityDbSet directly, so groups of every Mandant with this BDE order number
            // are returned.
            return await EntityDbSet.Where(e => e.BdeAuftragsnummer == bdeAuftragsnummer).ToListAsync();
        }

        public async Task<PagedResult<BerechtigungsgruppeDTO>> GetItemsAsync(int page, int pageSize, List<string> gruppenbezeichnungen, List<long> mandanten, string sortBy = "", SortType sort = SortType.ASC)
        {
            // IfWhere builds each filter lazily and applies it only when its condition holds; the
            // Mandant list also drops groups with no MandantId and narrows within the
            // EntityQueryBase filter.
            var query = EntityQueryBase
                .IfWhere(gruppenbezeichnungen is { Count: > 0 }, () => e => gruppenbezeichnungen.Contains(e.Gruppenbezeichnung))
                .IfWhere(mandanten.Count > 0, () => item => item.MandantId != null && mandanten.Contains(item.MandantId!.Value));
            var slice = await PagedResult<BerechtigungsgruppeDTO>.SliceAsync(Mapper, query, page, pageSize, sortBy, sort);
            var result = PagedResult.FromSliceResult(slice, page, pageSize);
            // The projection leaves IsAssigned and AssignedComponentTypes unset, so each group of
            // the page is hydrated.
            foreach (var gruppe in result.Data)
                HydrateDto(gruppe);

            return result;
        }

        public async Task<Berechtigungsgruppe?> GruppeKopierenAsync(long dbId, string neueBezeichnung, IBlueControlPrincipal principal)
        {
            // GetByIdAsync decides which groups may serve as a source; a miss returns null and
            // creates nothing.
            var entity = await GetByIdAsync(dbId);
            if (entity == null)
                return null;

            var neueGruppe = new Berechtigungsgruppe()
            {
                Gruppenbezeichnung = neueBezeichnung,
                BdeAuftragsnummer = entity.BdeAuftragsnummer,
                MandantId = entity.MandantId
            };
            // The new group is added first because the copied rows below need its Id.
            await AddAsync(neueGruppe, principal);

            // Bausteine / Zutrittsberechtigungen kopieren: new rows for the new group, the source's
            // rows stay as they are.
            var bausteine = await DbContext.BerechtigungsgruppenbausteinZuBerechtigungsgruppen.AsNoTracking()
                .Where(e => e.BerechtigungsgruppeId == dbId)
                .Select(e => new BerechtigungsgruppenbausteinZuBerechtigungsgruppe
                {
                    BerechtigungsgruppeId = neueGruppe.Id,
                    BerechtigungsgruppenbausteinId = e.BerechtigungsgruppenbausteinId,
                    Berechtigungsart = e.Berechtigungsart,
                    Status = e.Status,
                    Sperrstatus = e.Sperrstatus
                }).ToListAsync();
            DbContext.BerechtigungsgruppenbausteinZuBerechtigungsgruppen.AddRange(bausteine);

            // Schliessungen kopieren
            var schliessungen = await DbContext.AktorZuBerechtigungsgruppen.AsNoTracking()
                .Where(e => e.BerechtigungsgruppeId == dbId)
                .Select(e => new AktorZuBerechtigungsgruppe
                {
                    BerechtigungsgruppeId = neueGruppe.Id,
                    BerechtigungsgruppenbausteinId = e.BerechtigungsgruppenbausteinId,
                    AktorId = e.AktorId,
                    Berechtigungsart = e.Berechtigungsart,
                    Status = e.Status,
                    Sperrstatus = e.Sperrstatus
                }).ToListAsync();
            DbContext.AktorZuBerechtigungsgruppen.AddRange(schliessungen);
            // One save writes both copied row sets, attributed to the principal's user.
            await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));

            return neueGruppe;
        }

        public bool PruefeAktorZuordnungErlaubt(AktorZuBerechtigungsgruppeDTO zuordnungAktor)
        {
            // An actor without a door component can never be assigned.
            var aktorKomponente = _tuerkomponentenManager.GetKomponenteByAktorId(zuordnungAktor.AktorId);
            if (aktorKomponente == null) return false;
            // Online components are always allowed. An offline component is allowed on a group
            // with no actor assignments yet, and on one whose assigned components are offline or
            // mixed, but refused when all of them are online (OnlineOnly).
            if (aktorKomponente.OnlineKomponente) return true;
            if (!PruefeZuordnung(zuordnungAktor.BerechtigungsgruppeId)) return true;
            return !PruefeNurOnlineZuordnungVorhanden(zuordnungAktor.BerechtigungsgruppeId);
        }

        /// <summary>
        /// Whether any actor is assigned to the group, counting the same assignments as
        /// AssignedComponentTypeQuery, but without its grouping.
        /// </summary>
        public bool PruefeZuordnung(long dbId) =>
            DbContext.AktorZuBerechtigungsgruppen.Any(azbg => azbg.BerechtigungsgruppeId == dbId
                && azbg.Berechtigungsart == BerechtigungsArtAktorZuBerechtigungsgruppe.ZuordnungAktorZuGruppenschliessung);

        /// <summary>
        /// Compares the grouped result with OnlineOnly, so a mixed or empty group returns false.
        /// </summary>
        public bool PruefeNurOnlineZuordnungVorhanden(long dbId) => GetAssignedComponentTypes(dbId) == AssignedComponentTypes.OnlineOnly;

        public AssignedComponentTypes GetAssignedComponentTypes(long dbId) =>
            AssignedComponentTypeQuery.FirstOrDefault(ac => ac.Id == dbId)?.AssignedComponentTypes ?? AssignedComponentTypes.None;

        /// <summary>
        /// Projection target for AssignedComponentTypeQuery; Id holds the group id.
        /// </summary>
        private class AssignedComponentType
        {
            public long Id { get; set; }
            public AssignedComponentTypes AssignedComponentTypes { get; set; }
        }

        /// <summary>
        /// Null means no Mandant is set in the environment, and callers then skip filtering.
        /// </summary>
        public (Expression<Func<Berechtigungsgruppe, bool>> filter, Lazy<Func<Berechtigungsgruppe, bool>> filterFunc)? GetMandantFilter()
        {
            var mandant = ApiEnvironment.GetMandant();
            if (mandant == null) return null;
            return BuildMandantFilterWithCache(mandant);
        }

        public (Expression<Func<Berechtigungsgruppe, bool>> filter, Lazy<Func<Berechtigungsgruppe, bool>> filterFunc) GetMandantFilter(Mandant mandant)
        {
            var envMandant = ApiEnvironment.GetMandant();
            // Only the environment's own Mandant, matched by Id, goes through the cache, using the
            // environment's instance; any other Mandant gets a fresh filter each call.
            if (envMandant != null && envMandant.Id == mandant.Id)
                return BuildMandantFilterWithCache(envMandant);
            return BuildMandantFilter(mandant);
        }

        private (Expression<Func<Berechtigungsgruppe, bool>>, Lazy<Func<Berechtigungsgruppe, bool>>) BuildMandantFilterWithCache(Mandant mandant)
        {
            // A hit needs the weakly held Mandant still alive and equal under == to the given one;
            // otherwise the single entry is rebuilt and replaced.
            if (_mandantFilterCache is var cached && cached != null && cached.Value.Mandant.TryGetTarget(out var target) && target == mandant)
                return cached.Value.Filter;
            var filter = BuildMandantFilter(mandant);
            _mandantFilterCache = (new WeakReference<Mandant>(mandant), filter);
            return filter;
        }

        private static (Expression<Func<Berechtigungsgruppe, bool>>, Lazy<Func<Berechtigungsgruppe, bool>>) BuildMandantFilter(Mandant mandant)
        {
            // The lambda captures the Mandant object, so mandant.Id is read whenever the filter is
            // evaluated or translated.
            Expression<Func<Berechtigungsgruppe, bool>> mandantFilter = bgb => bgb.MandantId == mandant.Id;
            // Lazy defers compiling the expression until a caller first needs an in-memory
            // delegate.
            return (mandantFilter, new Lazy<Func<Berechtigungsgruppe, bool>>(mandantFilter.Compile));
        }

        /// <summary>
        /// Holds one Mandant and its filter per manager instance; the weak reference keeps the
        /// cache from holding the Mandant alive.
        /// </summary>
        private (WeakReference<Mandant> Mandant, (Expression<Func<Berechtigungsgruppe, bool>>, Lazy<Func<Berechtigungsgruppe, bool>>) Filter)? _mandantFilterCache;
    }
}
