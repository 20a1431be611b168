/*
 * Holds the base data manager overrides for door components: lookups by id, DTO hydration and the
 * hooks that run when a component is added. Entity lookups pass the result of GetMandantFilter
 * along with the id. DTO lookups either start from EntityDtoQueryBase or project the raw entity
 * set, and hand any DTO found to hydration. Hydration attaches the actuators ordered by number and
 * the latest battery state. After a single add, the hook creates the actuators, queues
 * type-specific transactions and writes the change, battery and closing histories; the range add
 * hook does nothing.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.AktorDTO;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Worker;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class TuerkomponentenManager :
        BaseDataManager<Tuerkomponente, TuerkomponenteDTO>,
        ITuerkomponentenManager,
        ISupportsFilterText<TuerkomponentenManager, Tuerkomponente, TuerkomponenteDTO.FeldId>
    {
        #region Basisklasse überschreiben
        /// <summary>
        /// Passes the filter from GetMandantFilter together with the id to the lookup on the entity
        /// set.
        /// </summary>
        public override Tuerkomponente GetByIdExternal(long id) => EntityDbSet.GetByIdWithFilter(id, GetMandantFilter());

        public override async Task<Tuerkomponente> GetByIdExternalAsync(long id) => await EntityDbSet.GetByIdWithFilterAsync(id, GetMandantFilter());

        /// <summary>
        /// The bulk variant takes a collection of ids and returns the found entities in a
        /// SortedList keyed by id.
        /// </summary>
        public override async Task<SortedList<long, Tuerkomponente>> GetByIdsExternalAsync(IReadOnlyCollection<long> ids) => await EntityDbSet.GetByIdsWithFilterAsync(ids, GetMandantFilter());

        public override TuerkomponenteDTO? GetByIdDto(long id)
        {
            // Starts from EntityDtoQueryBase, whereas the Internal variants below project straight
            // from EntityDbSet with AutoMapper.
            var itemDto = EntityDtoQueryBase
                .FirstOrDefault(tk => tk.Id == id);
            // Only a found DTO is hydrated; an unknown id returns null without the actuator and
            // battery queries.
            if (itemDto != null)
            {
                return HydrateDto(itemDto);
            }
            return null;
        }

        public override async Task<TuerkomponenteDTO?> GetByIdDtoAsync(long id)
        {
            var itemDto = await EntityDtoQueryBase
                .FirstOrDefaultAsync(tk => tk.Id == id);
            if (itemDto != null)
            {
                return await HydrateDtoAsync(itemDto);
            }
            return null;
        }

        public override TuerkomponenteDTO? GetByIdDtoInternal(long id)
        {
            // ProjectTo turns the AutoMapper mapping into the select of the database query, so no
            // entity is loaded; EntityDtoQueryBase is not used here.
            var itemDto = EntityDbSet
                .ProjectTo<TuerkomponenteDTO>(Mapper.ConfigurationProvider)
                .FirstOrDefault(tk => tk.Id == id);
            if (itemDto != null)
            {
                return HydrateDto(itemDto);
            }
            return null;
        }

        public override async Task<TuerkomponenteDTO?> GetByIdDtoInternalAsync(long id)
        {
            var itemDto = await EntityDbSet
                .ProjectTo<TuerkomponenteDTO>(Mapper.ConfigurationProvider)
                .FirstOrDefaultAsync(tk => tk.Id == id);
            if (itemDto != null)
            {
                return await HydrateDtoAsync(itemDto);
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Runs the synchronous hydration: replaces AktorenList with the stored actuators of this
        /// component sorted by Aktornummer, then sets the five battery fields.
        /// </summary>
        protected override TuerkomponenteDTO HydrateDto(TuerkomponenteDTO itemDto)
        {
            itemDto.AktorenList = DbContext.Aktoren
                .Where(e => e.TuerkomponenteId == itemDto.Id)
                .ProjectTo<AktorDTO>(Mapper.ConfigurationProvider)
                .OrderBy(e => e.Aktornummer)
                .ToList();
            // Battery history is read only for non-passive cylinders with MitBatteriemanagement
            // true. Otherwise the fallback tuple keeps the DTO's own remaining capacity, clears
            // the event time and sets all three warning flags to false. For example, a passive
            // cylinder with capacity 80 ends with Restkapazitaet 80 and no warnings.
            var batteryInfo = (itemDto is not null && !itemDto.PassivZylinder && itemDto.MitBatteriemanagement == true)
                ? GetLatestBatteryData(itemDto.Id)
                : (null, itemDto.BatterieRestkapazitaet, false, false, false);
            // The fallback tuple is positional, so its five values land in these fields in the
            // order of the battery lookup's result: time, capacity, internal resistance, lifetime,
            // capacity used.
            itemDto.BatterieLetztesEreignis            = batteryInfo.Zeitpunkt;
            itemDto.BatterieRestkapazitaet             = batteryInfo.Restkapazitaet;
            itemDto.BatterieInnenwiderstandKritisch    = batteryInfo.InnenwiderstandKritisch;
            itemDto.BatterieLebensdauerUeberschritten  = batteryInfo.LebensdauerUeberschritten;
            itemDto.BatterieKapazitaetVerbraucht       = batteryInfo.KapazitaetVerbraucht;
            // A passive cylinder has no battery type, so BatterietypId is cleared on the returned
            // DTO.
            if (itemDto.PassivZylinder)
                itemDto.BatterietypId = null;
            return itemDto;
        }

        /// <summary>
        /// Wertet das TuerkomponentenBatterieHistorie aus, um die Information zum Ereignis des Schliesszylinders
        /// </summary>
        /// <param name="itemDto"></param>

        protected override async Task<TuerkomponenteDTO?> HydrateDtoAsync(TuerkomponenteDTO itemDto)
        {
            // Delegates to the private overload with actuator loading switched on, then returns
            // the same instance it received.
            await HydrateDtoAsync(itemDto, withActorList: true);
            return itemDto;
        }

        /// <summary>
        /// Takes the IHydrateableTuerkomponenteDTO interface so HydrateDtosAsync can reuse it for
        /// other DTO types. With withActorList false, the actuator query is skipped and AktorenList
        /// stays as it was.
        /// </summary>
        private async Task HydrateDtoAsync(IHydrateableTuerkomponenteDTO itemDto, bool withActorList)
        {
            if (withActorList)
            {
                itemDto.AktorenList = await DbContext.Aktoren
                    .Where(e => e.TuerkomponenteId == itemDto.Id)
                    .ProjectTo<AktorDTO>(Mapper.ConfigurationProvider)
                    .OrderBy(e => e.Aktornummer)
                    .ToListAsync();
            }

            // Follows the same rule as the synchronous path, but also passes the stored remaining
            // capacity to GetLatestBatteryDataAsync.
            var batteryInfo = (itemDto is not null && !itemDto.PassivZylinder && itemDto.MitBatteriemanagement == true)
                ? await GetLatestBatteryDataAsync(itemDto.Id, itemDto.BatterieRestkapazitaet)
                : (null, itemDto.BatterieRestkapazitaet, false, false, false);
            itemDto.BatterieLetztesEreignis            = batteryInfo.Zeitpunkt;
            itemDto.BatterieRestkapazitaet             = batteryInfo.Restkapazitaet;
            itemDto.BatterieInnenwiderstandKritisch    = batteryInfo.InnenwiderstandKritisch;
            itemDto.BatterieLebensdauerUeberschritten  = batteryInfo.LebensdauerUeberschritten;
            itemDto.BatterieKapazitaetVerbraucht       = batteryInfo.KapazitaetVerbraucht;
            if (itemDto.PassivZylinder)
                itemDto.BatterietypId = null;
        }

        /// <summary>
        /// Hydriert eine liste von DTOs asynchron und vermeidet Deadlocks beim Zugriff auf <see cref="GetLatestBatteryDataAsync"/> innerhalb einer Liste von DTOs.
        /// </summary>
        /// <typeparam name="TTuerkomponenteDTO"></typeparam>
        /// <param name="itemDtos"></param>
        /// <param name="withActorList"></param>
        /// <returns></returns>
        private async Task HydrateDtosAsync<TTuerkomponenteDTO>(List<TTuerkomponenteDTO> itemDtos, bool withActorList = true)
            where TTuerkomponenteDTO : class, IHydrateableTuerkomponenteDTO
        {
            // Each DTO is awaited before the next starts, so the hydration queries run one after
            // another on the shared DbContext; an empty list does nothing.
            foreach (var dto in itemDtos)
            {
                await HydrateDtoAsync(dto, withActorList: withActorList);
            }
        }

        protected override string SetProtokollIndexBezeichnung(Tuerkomponente entity, AktionsTyp aktionsTyp)
        {
            // Builds the protocol label from LanbeNex plus KomponentenId when it is positive,
            // otherwise plus the database id. For example, KomponentenId 0 and Id 42 give
            // "<LanbeNex>, DB-ID:42".
            return entity.KomponentenId > 0 ? $"{entity.LanbeNex}, {entity.KomponentenId}" : $"{entity.LanbeNex}, DB-ID:{entity.Id}";
        }

        protected override async Task CheckEntityBeforeAddingAsync(Tuerkomponente entity)
        {
        }

        /// <summary>
        /// Runs before the insert; if no user can be resolved for the principal, UserNotExist is
        /// thrown before any default values are set.
        /// </summary>
        protected override async Task ChangeEntityBeforeAddingAsync(Tuerkomponente entity, IBlueControlPrincipal principal)
        {
            var currentUser = await GetBenutzerAsync(principal);
            if (currentUser is null)
                throw new UserNotExist();
            await SetDefaultValuesForAddingAsync(entity);

            var nummer = entity.Zusatzkennung;
            // A Zusatzkennung shorter than seven characters is left-padded with zeros, so "123"
            // becomes "0000123". Null values and values of seven or more characters stay
            // unchanged.
            if(nummer != null && nummer.Length < 7 )
            {
                entity.Zusatzkennung = nummer.PadLeftIfNotNullOrEmpty(7, '0');
            }
        }

        /// <summary>
        /// Runs after the component has been added and uses entity.Id as the foreign key for the
        /// actuators and history entries created here.
        /// </summary>
        protected override async Task AfterAddingAsync(Tuerkomponente entity, IBlueControlPrincipal principal)
        {
            var aktorenManager = new AktorenManager(ApiEnvironment);

            // Creates AnzahlAktoren actuators. Values from AktorenList are taken only when its
            // length equals AnzahlAktoren; otherwise every actuator gets an empty name, number 0
            // and NormallyOpen.
            for (var i = 0; i < entity.AnzahlAktoren; i++)
            {
                var aktorBezeichnung = "";
                var aktorNummer = 0L;
                var aktorKonfiguration = AktorKonfiguration.NormallyOpen;
                if (entity.AktorenList is not null && entity.AnzahlAktoren == entity.AktorenList.Count)
                {
                    aktorBezeichnung = entity.AktorenList[i].Bezeichnung ?? "";
                    aktorNummer = entity.AktorenList[i].Aktornummer;
                    if (entity.AktorenList[i].KonfigurationCbNr.HasValue)
                    {
                        var konfig = entity.AktorenList[i].KonfigurationCbNr!.Value;
                        // A configuration value outside the defined enum members falls back to
                        // NormallyOpen.
                        if (Enum.IsDefined(konfig) == true)
                            aktorKonfiguration = konfig;
                    }
                }
                var aktor = new Aktor()
                {
                    TuerkomponenteId = entity.Id,
                    Aktornummer = aktorNummer,
                    Bezeichnung = aktorBezeichnung,
                    KonfigurationCbNr = aktorKonfiguration
                };

                // Number 0 means none was given, so the current maximum plus one is used; a
                // maximum of 17 gives 18.
                if (aktorNummer == 0)
                    aktor.Aktornummer = (await aktorenManager.GetCurrentMaxAktorNummerAsync()) + 1;

                await aktorenManager.AddAsync(aktor, principal, false);

                // Aktor ergänzt etwas zur Historie in einer Tabelle hinzu, die wir harzen, weshalb wir die tatsächlichen Datenbankwerte lesen müssen
                if (entity.AktorenList is not null && entity.AnzahlAktoren == entity.AktorenList.Count)
                {
                    // Replaces the list entry with the actuator mapped after AddAsync, so the
                    // caller's list reflects what was stored.
                    entity.AktorenList[i] = Mapper.Map<AktorDTO>(aktor);
                }
            }

            // For a booking reader, existing booking authorizations are extended with the new
            // location and a read-component-info transaction is created. An active reader with a
            // communication device also triggers
            // RefreshComTaskConnectionsAfterChangesArePersisted.
            if (entity.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser)
            {
                var authManager = ApiEnvironment.ResolveService<IAufbuchberechtigungenManager>();
                await authManager.PopulateExistingBookupAuthorizationsWithNewBookupLocations([entity.Id]);
                var worker = new TransaktionenWorker(ApiEnvironment);
                await worker.ErzeugeReadComponentInfoTransaktionAsync([entity.Id]);

                if (IsAktiverAufbuchleserMitKommunikationsgeraet(entity))
                {
                    RefreshComTaskConnectionsAfterChangesArePersisted();
                }
            }
            else if (entity?.Bauform == TuerkomponenteDTO.Bauformen.Onlineleser && entity.ZkzId is not null && entity.ZkzModulAdresse is not null)
            {
                var worker = new TransaktionenWorker(ApiEnvironment);
                var zkzManager = ApiEnvironment.ResolveService<IZkzManager>();
                var zkz = await zkzManager.GetByIdAsync((long)entity.ZkzId);

                if (zkz is not null)
                {
                    var transactions = new List<Transaktion>();
                    // When the Zkz is on the system, the ensure-component transactions come first
                    // in the list, ahead of the parameter read; AddIfNotNull drops a null
                    // parameter transaction.
                    if (zkz.IstAufAnlage)
                    {
                        transactions.AddRange(await worker.BuildZkzEnsureComponentIsOnSystemTransaktionAsync([zkz.Id]));
                    }
                    transactions.AddIfNotNull(await worker.BuildReadZkzTuerkomponentenParameterTransactionAsync(zkz.Id, entity));

                    var transaktionsmanager = ApiEnvironment.ResolveService<ITransaktionenManager>();
                    // The transactions are released before they are stored.
                    TransaktionenWorker.TransaktionFreigeben(transactions);
                    await transaktionsmanager.AddRangeAsync(transactions, principal);
                }
            }

            var tuerkomponentenwechselHistorieManager = ApiEnvironment.ResolveService<ITuerkomponentenwechselHistorieManager>();

            // Records the new component's door and depot as an entry in the change history.
            tuerkomponentenwechselHistorieManager.AddTuerkomponenteWechsel(
                                                                            tuerkomponenteId: entity.Id,
                                                                            tuerId: entity.TuerId,
                                                                            depot: entity.Depot,
                                                                            principal: principal
                                                                            );

            // Einige operationen auf der Entitit nutze die eigene Uhrzeit der Komponente
            var utcEventTime = entity?.Erstellt ?? _timeProvider.GetUtcNow().UtcDateTime;

            // Writes the initial battery history entry only for non-passive cylinders with
            // MitBatteriemanagement true. It uses the creation time, or the current UTC time when
            // none is set, a remaining capacity of 100 when none was given, and no warning flags.
            if (entity?.PassivZylinder == false && entity?.MitBatteriemanagement == true)
            {
                var tuerkomponentenBatterieHistorieManager = ApiEnvironment.ResolveService<ITuerkomponentenBatterieHistorieManager>();

                await tuerkomponentenBatterieHistorieManager.AddAsync(new()
                {
                    TuerkomponenteId = entity.Id,
                    EventErzeugt = utcEventTime,
                    Restkapazitaet = entity.BatterieRestkapazitaet ?? 100,
                    InnenwiderstandKritisch = false,
                    LebensdauerUeberschritten = false,
                    KapazitaetVerbraucht = false,
                    BatterietypId = entity.BatterietypId,
                }, principal, true);
            }

            // Logs the add in the closing history with the same event time as the battery entry.
            await AddSchliessungenHistorieAsync(TuerkomponentenSchliessungenHistorieDTO.EventTypen.AddTuerkomponente,
                entity, utcEventTime, principal);

            // Locker name transactions are generated only when free locker choice is on, the
            // component has a door, and a mode is set that is not Disabled.
            if (entity?.MitFreierSchrankwahl == true && entity?.TuerId != null && entity?.FreieSchrankwahlModeCbNr is not (null or TuerkomponenteDTO.FreieSchrankwahlModes.Disabled))
            {
                await new TransaktionenWorker(ApiEnvironment).ErzeugeDownTapLockerNamesTransactionsAsync();
            }
        }

        /// <summary>
        /// Intentionally empty: the range add's hook creates no follow-up transactions; the AddRangeAsync override
        /// (TuerkomponentenManager.AddRange.cs) creates the actuators, change history and transactions after the base add.
        /// </summary>
        protected override async Task AfterAddingRangeAsync(IReadOnlyList<Tuerkomponente> entityList, IBlueControlPrincipal principal)
        {
            // Hintergrund: Akute Probleme mit parallelen Zugriffen zu den Transaktionen (TransaktionenWorker) verhindern bis Race-Conditions zwischen der Server-Session und der WH-Session gelöst wurden.
        }
    }
}
