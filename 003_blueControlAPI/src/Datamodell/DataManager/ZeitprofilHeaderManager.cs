/*
 * Stores, lists and changes time profile headers together with their day lists, and keeps
 * door-component transactions and the pre-cache counter in step with those changes. Each write
 * method opens one database transaction and calls the base class and the day-list manager with
 * withTransaction false (or false as the last argument), so the header, its day lists, generated
 * transactions and counter increment commit or roll back together. The override hooks check
 * licences, assign profile numbers and block forbidden changes. Two instance flags are raised only
 * around DeleteBatchAsync and UpdateBezeichnungAsync and relax the hooks' rules for profile number
 * 1 and Global profiles.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Worker;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager
{
    /// <summary>
    /// Data manager for ZeitprofilHeader entities that plugs profile-specific rules into the
    /// BaseDataManager hooks overridden further down.
    /// </summary>
    public class ZeitprofilHeaderManager : BaseDataManager<ZeitprofilHeader, ZeitprofilHeaderDTO>, IZeitprofilHeaderManager
    {
        /// <summary>
        /// Resolved once in the constructor and used for the Basislizenz checks on Spezifisch
        /// profiles when adding and updating.
        /// </summary>
        private readonly ILizenzenManager _lizenzenManager;
        /// <summary>
        /// True only while DeleteBatchAsync runs, and reset in its finally block. While it is set,
        /// CheckEntityBeforeDeleteAsync skips its ban on deleting profile number 1 and Global
        /// profiles.
        /// </summary>
        private bool _inDeleteBatch = false;
        /// <summary>
        /// Raised only by UpdateBezeichnungAsync when the header has profile number 1, and reset in
        /// its finally block. CheckEntityBeforeUpdateAsync lets profile 1 through only while this
        /// is true.
        /// </summary>
        private bool _updateAroundTheClockZeitprofilAllowed = false;
        public ZeitprofilHeaderManager(IApiEnvironment apiEnvironment)
            : base(apiEnvironment)
        {
            _lizenzenManager = ApiEnvironment.ResolveService<ILizenzenManager>();
        }



        /// <summary>
        /// Field that GetItems passes to ContainsByField when a filter text is given, so text
        /// search matches on Bezeichnung.
        /// </summary>
        public override Expression<Func<ZeitprofilHeader, string>> SearchFieldTyp
        {
            get 
            {
                return e => e.Bezeichnung;
            }
        }


        /// <summary>
        /// Returns true for every header, so changes to headers are logged.
        /// SetProtokollIndexBezeichnung below supplies the label for a log entry.
        /// </summary>
        public override bool WriteAenderungsprotokoll
        {
            get
            {
                return true;
            }
        }


        /// <summary>
        /// Returns true. The add, update and delete methods here also increment the Zeitprofil
        /// pre-cache counter themselves before committing.
        /// </summary>
        public override bool UsePreCacheCounter
        {
            get 
            {
                return true;
            }
        }


        /// <summary>
        /// Builds the log label from the name plus the profile number once a number is set, for
        /// example "Nacht, 70". While the number is 0 or below it falls back to the database id,
        /// for example "Nacht, DB-ID:12".
        /// </summary>
        protected override string SetProtokollIndexBezeichnung(ZeitprofilHeader entity, AktionsTyp aktionsTyp)
        {
            if (entity.Zeitprofilnummer > 0)
            {
                return entity.Bezeichnung + ", " + entity.Zeitprofilnummer.ToString();
            }
            else
            {
                return entity.Bezeichnung + ", DB-ID:" + entity.Id.ToString();
            }
        }



        /// <summary>
        /// Builds one query in this order: text filter, then type filter, then sorting, then paging
        /// and mapping to DTOs.
        /// </summary>
        public PagedResult<ZeitprofilHeaderDTO> GetItems(ZeitprofilHeaderDTO.ListQueryParameters queryParameters)
        {
            var query = DbContext.ZeitprofilHeader.AsQueryable();
            if (!string.IsNullOrEmpty(queryParameters.FilterText))
            {
                query = query.ContainsByField(SearchFieldTyp, queryParameters.FilterText);
            }

            // An empty type list means no type filter is applied, so headers of every type are
            // returned.
            if (queryParameters.Zeitprofiltypen.Count > 0)
            {
                if (queryParameters.Zeitprofiltypen.Contains(ZeitprofilHeaderDTO.Zeitprofiltypen.Unbestimmt))
                {
                    // When Unbestimmt is requested, headers with no type are kept as well. The ??
                    // Global only gives Contains a non-null value and is never reached for a null
                    // type. For example, [Unbestimmt, Spezifisch] returns untyped and Spezifisch
                    // headers.
                    query = query.Where(p => p.Zeitprofiltyp == null || queryParameters.Zeitprofiltypen.Contains(p.Zeitprofiltyp ?? ZeitprofilHeaderDTO.Zeitprofiltypen.Global));
                }
                else
                {
                    // Without Unbestimmt in the list, headers with a null type are excluded
                    // outright.
                    query = query.Where(p => p.Zeitprofiltyp != null && queryParameters.Zeitprofiltypen.Contains(p.Zeitprofiltyp ?? ZeitprofilHeaderDTO.Zeitprofiltypen.Global));
                }
            }

            // Each sort helper is given the column name it stands for together with
            // queryParameters. A null type sorts as the enum's default value. Name and description
            // are compared with every "@@" removed, and null texts are treated as empty.
            query = query
                .SortItemsByLocalizedEnum(item => item.Zeitprofiltyp ?? default(ZeitprofilHeaderDTO.Zeitprofiltypen), zeitprofiltyp => ZeitprofilHeaderDTO.ZeitprofiltypenUebersetzen(zeitprofiltyp, ApiEnvironment.Loc), queryParameters, "Zeitprofiltyp")
                .SortItemsByLocalizedProperty(item =>  item.Bezeichnung?.Replace("@@", "") ?? "", ApiEnvironment.Loc, queryParameters, "Bezeichnung")
                .SortItemsByLocalizedProperty(item =>  item.Beschreibung?.Replace("@@", "") ?? "", ApiEnvironment.Loc, queryParameters, "Beschreibung");  
            return PagedResult<ZeitprofilHeaderDTO>.GetPagedResult(Mapper, query, queryParameters);
        }


        /// <summary>
        /// Looks up the first header DTO with the given profile number and fills its day lists
        /// through HydrateDto. Returns null when no header has that number.
        /// </summary>
        public ZeitprofilHeaderDTO? GetByZeitprofilNrDto(int zeitprofilNr)
        {
            ZeitprofilHeaderDTO? result = EntityDtoQueryBase.FirstOrDefault(e => e.Zeitprofilnummer == zeitprofilNr);
            if (result != null)
            {
                return HydrateDto(result);
            }
            return null;
        }


        /// <summary>
        /// es werden alle Zeitprofile mit den geforderten Zeitprofiltypen ermittelt inkl. der höchsten Zeitprofilnummer nach den gefordeten Zeitprofiltypen
        /// </summary>
        /// <param name="zeitprofiltypen">Anzuführende Zeitprofiltypen</param>
        /// <param name="maxZeitprofilNummer">Die höchste Zeitprofilnummer nach den gefordeten Zeitprofiltypen</param>
        /// <returns>Liste der gefundenen Zeitprofile</returns>
        public List<ZeitprofilHeaderDTO> GetZeitprofile(List<ZeitprofilHeaderDTO.Zeitprofiltypen> zeitprofiltypen, out int maxZeitprofilNummer)
        {
            // Only typed headers whose type is in the list are returned, sorted ascending by
            // number so that the last element holds the highest number.
            List<ZeitprofilHeaderDTO> result = DbContext.ZeitprofilHeader.Where(e => e.Zeitprofiltyp != null && zeitprofiltypen.Contains(e.Zeitprofiltyp ?? ZeitprofilHeaderDTO.Zeitprofiltypen.Global))
                .OrderBy(e => e.Zeitprofilnummer)
                .ProjectTo<ZeitprofilHeaderDTO>(Mapper.ConfigurationProvider)
                .ToList();
            // For numbers 1, 2 and 5 the out value is 5. For an empty result it is 0.
            maxZeitprofilNummer = result.Count > 0 ? result[result.Count - 1]!.Zeitprofilnummer : 0;

            IZeitprofilTageslistenManager zeitprofilTageslistenManager = ApiEnvironment.ResolveService<IZeitprofilTageslistenManager>();
            foreach (var zeitprofilHeader in result)
            {
                // Day lists are loaded with one call per header after the projection, because
                // ProjectTo does not fill ZPTageslisten here.
                zeitprofilHeader.ZPTageslisten = zeitprofilTageslistenManager.GetByZpHeaderId(zeitprofilHeader.Id);
            }

            return result;
        }


        /// <summary>
        /// Creates the header first so that its database id and assigned number exist. The id then
        /// serves as the foreign key for each day list, and both values are written back into the
        /// caller's DTO.
        /// </summary>
        public async Task AddAsync(ZeitprofilHeaderDTO entityDto, IBlueControlPrincipal principal)
        {
            using var transaction = await DbContext.Database.BeginTransactionAsync();
            try
            {
                var entity = Mapper.Map<ZeitprofilHeader>(entityDto);
                // The profile number is assigned while adding (see ChangeEntityBeforeAddingAsync),
                // which is why it is copied back on the next lines.
                await AddAsync(entity, principal, false);
                entityDto.Id = entity.Id;
                entityDto.Zeitprofilnummer = entity.Zeitprofilnummer;

                if (entityDto.ZPTageslisten != null)
                {
                    IZeitprofilTageslistenManager zeitprofilTageslistenManager = ApiEnvironment.ResolveService<IZeitprofilTageslistenManager>();

                    // Each new day list gets the new header id. Its own id is written back into
                    // the DTO so the caller sees the stored values.
                    foreach (var itemDto in entityDto.ZPTageslisten)
                    {
                        var item = Mapper.Map<ZeitprofilTagesliste>(itemDto);
                        item.ZeitprofilHeaderId = entity.Id;
                        await zeitprofilTageslistenManager.AddAsync(item, principal, false);
                        itemDto.Id = item.Id;
                        itemDto.ZeitprofilHeaderId = item.ZeitprofilHeaderId;
                    }
                }

                // Only a new Global profile triggers transactions, and they target all door
                // components and all ZKZ ids. A new Spezifisch profile is assigned to nothing yet,
                // so it needs none.
                if(entityDto.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Global)
                {
                    TransaktionenWorker transaktionenWorker = new TransaktionenWorker(ApiEnvironment);
                    await transaktionenWorker.ErzeugeZeitprofileTransaktionenAsync(entity, IdFilter.All, IdFilter.All, false);
                }

                // The counter is incremented inside the transaction, so a later failure rolls the
                // increment back along with the rest.
                var preCacheCounterManager = ApiEnvironment.ResolveService<IPreCacheCounterManager>();
                preCacheCounterManager.InkrementPreCacheCounter(FeldsteuerungDTO.FeldsteuerungObjektId.Zeitprofil, principal);

                await transaction.CommitAsync();
            }
            catch (Exception ex)
            {
                // Rolls back first, then hands the exception to ExceptionHandler, then rethrows so
                // the caller still sees the failure.
                await transaction.RollbackAsync();
                ExceptionHandler.HandleException(ex);
                throw;
            }
        }


        /// <summary>
        /// Updates the header, then syncs the stored day lists with the DTO by TageslistenNummer:
        /// new numbers are added, changed ones are updated, and missing ones are deleted.
        /// Transactions are regenerated only if a day list actually changed.
        /// </summary>
        public async Task UpdateZpAsync(long id, ZeitprofilHeaderDTO entityDto, bool specialFlag, IBlueControlPrincipal principal)
        {
            using var transaction = await DbContext.Database.BeginTransactionAsync();
            try
            {
                //update den ZeitprofilHeader
                await UpdateAsync(id, entityDto, specialFlag, principal, false);

                IZeitprofilTageslistenManager zeitprofilTageslistenManager = ApiEnvironment.ResolveService<IZeitprofilTageslistenManager>();

                var aenderungZpTagesListen = false;

                // A null ZPTageslisten leaves the stored day lists untouched. An empty list
                // deletes all of them.
                if (entityDto.ZPTageslisten != null)
                {
                    List<ZeitprofilTageslisteDTO> tageslistenDbList = await zeitprofilTageslistenManager.GetByZpHeaderIdAsync(entityDto.Id);
                    foreach (var itemDto in entityDto.ZPTageslisten)
                    {
                        // Matched rows are removed from tageslistenDbList further down, so after
                        // the loop the list holds only the stored day lists the client no longer
                        // sent.
                        var itemDbDto = tageslistenDbList.Find(itemDb => itemDto.TageslistenNummer == itemDb.TageslistenNummer);
                        if (itemDbDto == null)
                        {
                            //die TagesListe sind noch nicht in der DB gespeichert 
                            var item = Mapper.Map<ZeitprofilTagesliste>(itemDto);
                            // A new day list is always bound to the header being updated, whatever
                            // header id the client sent.
                            item.ZeitprofilHeaderId = id;
                            // Loads the header entity and sets it as the navigation property of
                            // the new day list.
                            item.ZeitprofilHeader = await GetByIdAsync(id);
                            await zeitprofilTageslistenManager.AddAsync(item, principal, false);
                            aenderungZpTagesListen = true;
                        }
                        else
                        {
                            //die TagesListe sind schon in der DB gespeichert (sie werden geupdated)
                            itemDto.Id = itemDbDto.Id;
                            // The stored id is copied into the DTO before the comparison, so a
                            // missing or different client id does not count as a change. The
                            // update runs only when some property differs.
                            if (!CompareHelper.PropertiesAreEqual<ZeitprofilTageslisteDTO>(itemDbDto, itemDto))
                            {
                                await zeitprofilTageslistenManager.UpdateAsync(itemDto.Id, itemDto, specialFlag, principal, false);
                                aenderungZpTagesListen = true;
                            }
                            tageslistenDbList.Remove(itemDbDto);
                        }
                    }
                    //verbleibende ZPTageslisten-Dto's in DB müssen noch gelöscht werden
                    foreach (var itemDbDto in tageslistenDbList)
                    {
                        // Deleting needs the entity rather than the DTO, so it is reloaded. A day
                        // list that no longer exists is skipped.
                        ZeitprofilTagesliste? zpTagesliste = await zeitprofilTageslistenManager.GetByIdAsync(itemDbDto.Id);
                        if (zpTagesliste != null)
                        {
                            await zeitprofilTageslistenManager.DeleteAsync(zpTagesliste, principal, AktionsTyp.Geloescht, false);
                            aenderungZpTagesListen = true;
                        }
                    }
                }

                // Incremented on every update, whether or not day lists changed.
                var preCacheCounterManager = ApiEnvironment.ResolveService<IPreCacheCounterManager>();
                preCacheCounterManager.InkrementPreCacheCounter(FeldsteuerungDTO.FeldsteuerungObjektId.Zeitprofil, principal);


                //Transaktionen-Updaten (Sonderfall, wenn es bei einem Zeitprofil Änderungen bzgl. Tageslisten gab)
                if (aenderungZpTagesListen)
                {
                    var transaktionenWorker = new TransaktionenWorker(ApiEnvironment);

                    // For a Global profile, transactions are generated for all door components,
                    // using a header entity freshly mapped from the DTO.
                    if (entityDto.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Global)
                    {
                        //bei Global-Zps müssen alle TKn upgedatet werden
                        await transaktionenWorker.ErzeugeZeitprofileTransaktionenAsync(Mapper.Map<ZeitprofilHeader>(entityDto), IdFilter.All, IdFilter.All, false);

                    }
                    // For a Spezifisch profile, only the door components and ZKZ ids assigned to
                    // it get transactions. For example, tkIds [3] with empty zkzIds produces one
                    // filtered run, and two empty lists produce none.
                    if (entityDto.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Spezifisch)
                    {
                        //bei spezifischen-Zps sind es die explizit zugeordneten TKn
                        var tuerkomponentenZeitprofileManager = ApiEnvironment.ResolveService<ITuerkomponentenZeitprofileManager>();
                        var (tkIds, zkzIds) = await tuerkomponentenZeitprofileManager.GetTuerkomponentenAndZkzIdsByZeitprofilIdAsync(entityDto.Id);
                        if (tkIds.Count > 0 || zkzIds.Count > 0)
                        {
                            await transaktionenWorker.ErzeugeZeitprofileTransaktionenAsync(Mapper.Map<ZeitprofilHeader>(entityDto), IdFilter.FromList(tkIds), IdFilter.FromList(zkzIds), false);
                        }

                        // Door components that use this profile as their Dauerfreigabe profile get
                        // their own transaction run.
                        var dfgTkIds = await tuerkomponentenZeitprofileManager.GetTuerkomponentenIdsByDfgZeitprofilIdAsync(entityDto.Id);
                        if (dfgTkIds.Count > 0)
                        {
                            //der DFG-Zeitprofilupdate muss auch für die Turkomponenten gelten
                            await transaktionenWorker.ErzeugeDauerfreigabeZeitprofilTransaktionenAsync(dfgTkIds);
                        }

                        //es gibt zusätzlich die Indentmedien-Zeitprofilreferenzen. Die müssen auch geupdated werden
                        var vnIdentManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();
                        //es können alle mehrfach-Karten geladen werden. Hier wird der Where-Teil auf die Karten beschränkt, die einen Zeitprofilreferenz besitzen.
                        var queryIdentmedien = await vnIdentManager.GetVnIdentmedienWithZeitprofilReferenz(id).Where(it => !it.Depot).ToListAsync();
                        // Depot media were filtered out above. A medium gets one transaction for
                        // the first reference slot, checked from 1 to 3, that points at this
                        // profile. If slots 1 and 2 both point here, only slot 1 is sent.
                        foreach (var item in queryIdentmedien)
                        {
                            if (item.Zeitprofilreferenz1Id == entityDto.Id)
                            {
                                await transaktionenWorker.ErzeugeVnSchliessmedienTransaktionenAsync(item, [DownSchliessmediumTransaktionsArt.Zeitprofilreferenz1Id]);
                            }
                            else if (item.Zeitprofilreferenz2Id == entityDto.Id)
                            {
                                await transaktionenWorker.ErzeugeVnSchliessmedienTransaktionenAsync(item, [DownSchliessmediumTransaktionsArt.Zeitprofilreferenz2Id]);
                            }
                            else if (item.Zeitprofilreferenz3Id == entityDto.Id)
                            {
                                await transaktionenWorker.ErzeugeVnSchliessmedienTransaktionenAsync(item, [DownSchliessmediumTransaktionsArt.Zeitprofilreferenz3Id]);
                            }
                        }
                    }
                }

                await transaction.CommitAsync();
            }
            catch (Exception ex)
            {
                await transaction.RollbackAsync();
                ExceptionHandler.HandleException(ex);
                throw;
            }
        }


        /// <summary>
        /// Gathers all headers and their day lists before deleting anything. Deletes day lists
        /// before headers and, if requested, renumbers the remaining Global profiles without gaps,
        /// all in one transaction.
        /// </summary>
        public async Task DeleteBatchAsync(List<long> idList, bool rearrangeGlobalZeitprofilnummern)
        {
            using var transaction = await DbContext.Database.BeginTransactionAsync();
            try
            {
                // Set before any delete hook can run, so the batch may remove Global profiles. The
                // finally block clears it even on failure.
                _inDeleteBatch = true;

                IZeitprofilTageslistenManager zeitprofilTageslistenManager = ApiEnvironment.ResolveService<IZeitprofilTageslistenManager>();

                List<ZeitprofilHeader> zpHeaderList = [];
                List<ZeitprofilTagesliste> zpTageslistenList = [];
                foreach (var id in idList)
                {
                    // Ids that match no header are skipped silently.
                    var zpHeader = await GetByIdAsync(id);
                    if (zpHeader != null)
                    {
                        if (zpHeader.Zeitprofilnummer == 1)
                        {
                            // Profile number 1 aborts the whole batch. Nothing has been deleted at
                            // this point, and the catch rolls back and rethrows.
                            throw new DeleteZPNotAllowed();
                        }
                        List<ZeitprofilTageslisteDTO> zpTageslisten = await zeitprofilTageslistenManager.GetByZpHeaderIdAsync(zpHeader.Id);
                        foreach (var item in zpTageslisten)
                        {
                            // Reloaded as entities, because DeleteRangeAsync works on entities
                            // rather than DTOs.
                            var zpTagesliste = await zeitprofilTageslistenManager.GetByIdAsync(item.Id);
                            if (zpTagesliste != null)
                            {
                                zpTageslistenList.Add(zpTagesliste);
                            }
                        }
                        zpHeaderList.Add(zpHeader);
                    }
                }

                if (zpTageslistenList.Count > 0 || zpHeaderList.Count > 0)
                {
                    if (zpTageslistenList.Count > 0)
                    {
                        // Both range deletes use the principal from ApiEnvironment, because this
                        // method takes none as a parameter.
                        await zeitprofilTageslistenManager.DeleteRangeAsync(zpTageslistenList, ApiEnvironment.GetUserPrincipal());
                    }

                    if (zpHeaderList.Count > 0)
                    {
                        await DeleteRangeAsync(zpHeaderList, ApiEnvironment.GetUserPrincipal());
                    }
                }

                if (rearrangeGlobalZeitprofilnummern)
                {
                    //ggfs. müssen Lücken bei Zeitprofilnummern geschlossen werden
                    List<ZeitprofilHeader> zpHeaderListFromGlobals = [.. DbContext.ZeitprofilHeader.Where(it => it.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Global && it.Zeitprofilnummer > 1).OrderBy(it => it.Zeitprofilnummer)];
                    if (zpHeaderListFromGlobals.Count > 0)
                    {
                        var nextNumber = 2;
                        foreach (var item in zpHeaderListFromGlobals)
                        {
                            item.Zeitprofilnummer = nextNumber++;
                        }
                        // Saved directly through DbContext rather than through this manager's
                        // UpdateAsync, so ChangeEntityBeforeUpdateAsync, which rejects number
                        // changes, is not involved.
                        DbContext.UpdateRange(zpHeaderListFromGlobals);
                        await DbContext.SaveChangesAsync();
                    }
                }

                await transaction.CommitAsync();
            }
            catch (Exception ex)
            {
                await transaction.RollbackAsync();
                ExceptionHandler.HandleException(ex);
                throw;
            }
            finally
            {
                _inDeleteBatch = false;
            }
        }


        /// <summary>
        /// Changes only the name and description of one header. An unknown id returns without
        /// error, and a null or empty argument keeps the stored value.
        /// </summary>
        public async Task UpdateBezeichnungAsync(long dbId, string? neuBezeichnung, string? neuBeschreibung, IBlueControlPrincipal principal)
        {
            var headerForUpdate = await DbContext.ZeitprofilHeader.FirstOrDefaultAsync(e => e.Id == dbId);
            if (headerForUpdate == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(neuBeschreibung))
            {
                headerForUpdate.Beschreibung = neuBeschreibung;
            }
            if (!string.IsNullOrEmpty(neuBezeichnung))
            {
                headerForUpdate.Bezeichnung = neuBezeichnung;
            }
            // Only profile number 1 needs the flag to pass CheckEntityBeforeUpdateAsync. The
            // finally block resets it even if the update throws.
            if (headerForUpdate.Zeitprofilnummer == 1)
            {
                _updateAroundTheClockZeitprofilAllowed = true;
            }
            try
            {
                // Passes the tracked entity itself as the update data and lets the base class open
                // its own transaction.
                await UpdateAsync(headerForUpdate.Id, headerForUpdate, specialFlag: false, principal: principal, withTransaction:true);
            }
            finally
            {
                _updateAroundTheClockZeitprofilAllowed = false;
            }
        }


        /// <summary>
        /// Fills ZPTageslisten for one DTO. GetByZpNrDto uses this synchronous form, while the
        /// async form below serves async callers.
        /// </summary>
        protected override ZeitprofilHeaderDTO HydrateDto(ZeitprofilHeaderDTO item)
        {
            IZeitprofilTageslistenManager zpTagesListenManager = ApiEnvironment.ResolveService<IZeitprofilTageslistenManager>();
            item.ZPTageslisten = zpTagesListenManager.GetByZpHeaderId(item.Id);
            return item;
        }
        protected override async Task<ZeitprofilHeaderDTO> HydrateDtoAsync(ZeitprofilHeaderDTO item)
        {
            IZeitprofilTageslistenManager zpTagesListenManager = ApiEnvironment.ResolveService<IZeitprofilTageslistenManager>();
            item.ZPTageslisten = await zpTagesListenManager.GetByZpHeaderIdAsync(item.Id);
            return item;
        }

        /// <summary>
        /// Opens its own transaction and passes withTransaction false to the base delete, so day
        /// lists, transactions, the header and the counter are removed or kept together.
        /// </summary>
        public override async Task DeleteAsync(ZeitprofilHeader entity, IBlueControlPrincipal principal, AktionsTyp aktionstyp = AktionsTyp.Geloescht, bool withTransaction = true)
        {
            using var transaction = await DbContext.Database.BeginTransactionAsync();
            try
            {
                // The override below either throws or returns false, so in this class execution
                // continues past the check. That check may also clear reference slots on depot
                // media.
                bool withoutIPBus = await CheckEntityBeforeDeleteAsync(entity, principal);
                if (withoutIPBus)
                {
                    return;
                }
                IZeitprofilTageslistenManager zpTagesListenManager = ApiEnvironment.ResolveService<IZeitprofilTageslistenManager>();
                List<ZeitprofilTageslisteDTO> zpTageslisten = await zpTagesListenManager.GetByZpHeaderIdAsync(entity.Id);
                // Day lists are deleted one by one before the header itself.
                foreach (var item in zpTageslisten)
                {
                    var zpTagesliste = await zpTagesListenManager.GetByIdAsync(item.Id);
                    if (zpTagesliste != null)
                    {
                        //zeitprofilListe löschen
                        await zpTagesListenManager.DeleteAsync(zpTagesliste, principal, withTransaction: false);
                    }
                }

                // A Global profile reaches this point only while _inDeleteBatch is true, because
                // the check above throws for Global profiles otherwise. All door components are
                // then sent the change.
                if (entity.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Global)
                {
                    TransaktionenWorker transaktionenWorker = new TransaktionenWorker(ApiEnvironment);
                    await transaktionenWorker.ErzeugeZeitprofileTransaktionenAsync(entity, IdFilter.All, IdFilter.All, false);
                }
               
                // The base delete runs inside the transaction opened above.
                await base.DeleteAsync(entity, principal, aktionstyp, withTransaction: false);

                var preCacheCounterManager = ApiEnvironment.ResolveService<IPreCacheCounterManager>();
                preCacheCounterManager.InkrementPreCacheCounter(FeldsteuerungDTO.FeldsteuerungObjektId.Zeitprofil, principal);

                await transaction.CommitAsync();
            }
            catch (Exception ex)
            {
                await transaction.RollbackAsync();
                ExceptionHandler.HandleException(ex);
                throw;
            }
        }


        /// <summary>
        /// Runs before a new header is stored. It checks the licence for Spezifisch profiles, caps
        /// Global profiles at 64, assigns the lowest free profile number in the type's range, and
        /// defaults the favourite flag to false.
        /// </summary>
        protected override async Task ChangeEntityBeforeAddingAsync(ZeitprofilHeader entity, IBlueControlPrincipal principal)
        {
            // All headers are loaded once and used both for the Global count and for the search
            // for a free number.
            List<ZeitprofilHeader> zeitprofilHeaderList = await DbContext.ZeitprofilHeader.OrderBy(e => e.Zeitprofilnummer).ToListAsync();

            // Add betrifft Angelegte SpezZPs. Die Globals werden vom System angelegt (Datenbank-Versionsupdate)
            if(entity.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Spezifisch)
            {
                var basislizenz = await _lizenzenManager.GetBasislizenzAsync();
                // Relies on the enum order of Basislizenzen: Unknown, or anything ranked below
                // Advanced, is rejected.
                if (basislizenz is LizenzDTO.Basislizenzen.Unknown || basislizenz < LizenzDTO.Basislizenzen.Advanced)
                {
                    throw new LicenceAtLeastAdvancedBasislizenzRequired();
                }
            }

            if (entity.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Global)
            {
                // Counts headers typed Global regardless of their number, so the cap is on the
                // count of Global profiles.
                var zahlGlobals = zeitprofilHeaderList.Count(e => e.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Global);
                if (zahlGlobals >= 64)
                {
                    //es dürfen max. 64 Zeitprofile angelegt werden
                    throw new MaxNumberOfOfflineGlobalZpReached();
                }
            }

            int? nextNumber = null;
            // Global profiles use numbers 1 to 64. Every other type, including a null type, uses
            // 65 and above.
            var minZeitprofilnummer = entity.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Global ? 1 : 65;
            var maxZeitprofilnummer = entity.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Global ? 64 : int.MaxValue;
            var zeitprofilnummerns = zeitprofilHeaderList.Where(it => it.Zeitprofilnummer >= minZeitprofilnummer && it.Zeitprofilnummer <= maxZeitprofilnummer).Select(it => it.Zeitprofilnummer).ToHashSet();

            // Takes the first gap in the range. For example, Spezifisch numbers 65, 66 and 68 give
            // 67, and an empty Global range gives 1.
            for (int i = minZeitprofilnummer; i <= maxZeitprofilnummer; i++)
            {
                if (!zeitprofilnummerns.Contains(i))
                {
                    nextNumber = i;
                    break;
                }
            }
            // Null only when no free number was found in the range.
            if (nextNumber == null)
            {
                throw new MaxNumberOfZpReached();
            }

            entity.Zeitprofilnummer = nextNumber.Value;

            if (entity.Zeitprofilfavorit == null)
            {
                entity.Zeitprofilfavorit = false;
            }
        }


        /// <summary>
        /// Profile number 1 is locked unless UpdateBezeichnungAsync raised the flag. The licence
        /// check uses the type from the incoming DTO, not the stored one.
        /// </summary>
        protected override async Task CheckEntityBeforeUpdateAsync(ZeitprofilHeaderDTO entity, ZeitprofilHeader entityDb, bool specialFlag, IBlueControlPrincipal principal)
        {
            if (entityDb.Zeitprofilnummer == 1 && !_updateAroundTheClockZeitprofilAllowed)
            {
                throw new RecordLockedForUpdate();
            }

            // Update betrifft Globals und Spezifische
            if (entity.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Spezifisch)
            {
                var basislizenz = await _lizenzenManager.GetBasislizenzAsync();
                if (basislizenz is LizenzDTO.Basislizenzen.Unknown || basislizenz < LizenzDTO.Basislizenzen.Advanced)
                {
                    throw new LicenceAtLeastAdvancedBasislizenzRequired();
                }
            }
        }


        protected override async Task ChangeEntityBeforeUpdateAsync(ZeitprofilHeader entityToDb, ZeitprofilHeaderDTO newEntityData, ZeitprofilHeader oldEntityDb, bool specialFlag, IBlueControlPrincipal principal)
        {
            //überprüfen wegen der Zeitprofilnummer
            ZeitprofilHeader? curEntity = await DbContext.ZeitprofilHeader.FirstOrDefaultAsync(e => e.Id == entityToDb.Id);
            // Reloads the row by id and compares it with oldEntityDb. A differing profile number
            // or profile type throws.
            if (curEntity != null && curEntity.Zeitprofilnummer != oldEntityDb.Zeitprofilnummer)
            {
                throw new ChangeZpNumberNotAllowed();
            }
            if (curEntity != null && curEntity.Zeitprofiltyp != oldEntityDb.Zeitprofiltyp)
            {
                throw new ChangeZPTypNotAllowed();
            }
        }

        /// <summary>
        /// Outside a batch, profile 1 and Global profiles cannot be deleted. Any profile still
        /// assigned to a door component, used by a hotel area or referenced by a non-depot medium
        /// is rejected. Depot media that reference it have those reference slots cleared. Always
        /// returns false when it does not throw.
        /// </summary>
        protected override async Task<bool> CheckEntityBeforeDeleteAsync(ZeitprofilHeader entity, IBlueControlPrincipal principal)
        {
            if (!_inDeleteBatch)
            {
                if (entity.Zeitprofilnummer == 1 || entity.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Global) //"Rund um die Uhr" bzw. Global-ZP dürfen nicht gelöscht werden
                {
                    throw new DeleteZPNotAllowed();
                }
            }

            var zeitprofilId = entity.Id;


            //überprüfen wegen Tuerkomponenten
            var tuerkomponentenZeitprofileManager = ApiEnvironment.ResolveService<ITuerkomponentenZeitprofileManager>();
            // Any door-component assignment at all blocks the delete.
            var tuerkomponenten = await tuerkomponentenZeitprofileManager.GetTuerkomponentenIdsByZeitprofilId(zeitprofilId).ToListAsync();
            if (tuerkomponenten.Count > 0)
            {
                throw new DeleteZpNotAllowedTuerKompVorhanden();
            }



            //überprüfen wegen hotel bereiches
            bool hotelbereichForZpExists = await DbContext.HotelBereiche.AnyAsync(hb => hb.ZeitprofilId == entity.Id);
            if (hotelbereichForZpExists)
            {
                throw new DeleteZpNotAllowedUsedInHotelBereich();
            }


            //überprüfen wegen Schlisssemedien und Schließmedien-Edit-Vorlagen
            var vnIdentManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();
            var identmedien = await vnIdentManager.GetVnIdentmedienWithZeitprofilReferenz(zeitprofilId).ToListAsync();

            var withGepResetIdentmedienQuery = new List<Schliessmedium>();
            foreach (var item in identmedien)
            {
                if (!item.Depot)
                {
                    // The first non-depot medium throws before any reference slot is cleared, so
                    // no medium is changed when the delete is refused.
                    throw new DeleteSpecificZeitprofilNotAllowedReferencedByIdentmedium();
                }
                withGepResetIdentmedienQuery.Add(item);
            }

            //Referenzen müssen aufgelöst werden
            if (withGepResetIdentmedienQuery.Count > 0)
            {
                foreach (var item in withGepResetIdentmedienQuery)
                {
                    // All three slots are checked separately, so a medium that references this
                    // profile in several slots has each of them cleared.
                    if (item.Zeitprofilreferenz1Id == zeitprofilId)
                    {
                        item.Zeitprofilreferenz1Id = null;
                        item.Zeitprofilreferenz1 = null;
                    }
                    if (item.Zeitprofilreferenz2Id == zeitprofilId)
                    {
                        item.Zeitprofilreferenz2Id = null;
                        item.Zeitprofilreferenz2 = null;
                    }
                    if (item.Zeitprofilreferenz3Id == zeitprofilId)
                    {
                        item.Zeitprofilreferenz3Id = null;
                        item.Zeitprofilreferenz3 = null;
                    }
                }
                // Only marks the media as modified. They are written by a later SaveChanges in the
                // surrounding delete.
                DbContext.Schliessmedien.UpdateRange(withGepResetIdentmedienQuery);
            }
            return false;
        }


        /// <summary>
        /// Returns null when no header has this id.
        /// </summary>
        public override async Task<string?> GetBezeichnungForIdAsync(long id)
        {
            var zpObject = await GetByIdAsync(id);
            return zpObject?.Bezeichnung;
        }


        public override async Task<long?> GetOrAddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            // Looks up the first header whose Bezeichnung matches exactly and returns its id, or
            // null when there is none. Nothing is added here.
            return await EntityQueryBase.Where(e => e.Bezeichnung == bezeichnung).Select(e => (long?)e.Id).FirstOrDefaultAsync();
        }

    }
}
