/*
 * Manages licence records. It reads them from the main database, decrypts each key with the stored
 * system number, validates and stores new basic and module keys, and tracks the software
 * maintenance agreement and the last licensed version. The system number is loaded into
 * _systemnummerDb when the manager is built and is used for decryption, encryption and ID checks.
 * AddAsync may stage a different number in _newSystemnummer; the AfterUpdateAsync override then
 * writes it to the system data, re-signs and re-encrypts every module key with it, and swaps it
 * into the cache. Licences of the Anlagenverwaltung module are handled by a separate
 * AvLizenzenManager over AvDbContext, and GetItems merges them into the main list before sorting
 * and paging.
 */
#nullable enable annotations
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using blueControlAPI.Anlagenverwaltung.DataManager;
using blueControlAPI.Anlagenverwaltung.Datamodell.DTO;
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.DependencyInjection;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using static blueControlAPI.Helper.KeyRing;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Math = System.Math;

namespace blueControlAPI.Datamodell.DataManager
{
    /// <summary>
    /// Builds on BaseDataManager for the Lizenz entity and LizenzDTO. The overrides at the end hook
    /// into that base class's change-log labelling, DTO hydration, post-update and pre-delete
    /// steps.
    /// </summary>
    public class LizenzenManager : BaseDataManager<Lizenz, LizenzDTO>, ILizenzenManager
    {
        private readonly ISystemdatenManager _systemdatenManager;
        private readonly ISystemeinstellungenManager _systemeinstellungenManager;
        /// <summary>
        /// Holds the system number that the stored keys are encrypted and signed with. Every
        /// decrypt uses it, so it must match the database. AddAsync refreshes it, and
        /// AfterUpdateAsync replaces it after migrating the keys.
        /// </summary>
        private string _systemnummerDb;
        /// <summary>
        /// Non-null only between a basic-key AddAsync that accepted a different six-character
        /// system number and the AfterUpdateAsync call that applies it. While it is set, the final
        /// encryption in AddAsync uses this number instead of the cached one.
        /// </summary>
        private string? _newSystemnummer;

        public override bool WriteAenderungsprotokoll => true;

        #region constructor and destructor
        public LizenzenManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
        {
            _systemdatenManager = apiEnvironment.ResolveService<ISystemdatenManager>();
            _systemeinstellungenManager = apiEnvironment.ResolveService<ISystemeinstellungenManager>();
            // The number is read once here, so later reads through GetLizenzByModulnummer or
            // HydrateDto do not reload system data.
            _systemnummerDb = GetSystemnummer();
        }

        #endregion

        #region getter &setter

        /// <summary>
        /// Unlike the cached field, this reads the system data on every call and returns an empty
        /// string when no system number is stored.
        /// </summary>
        public string GetSystemnummer()
        {

            return _systemdatenManager.GetSystemdaten().Systemnummer ?? "";
        }

        /// <summary>
        /// Returns the decrypted licence of one module, or null when no row exists or its key is
        /// null or empty. Anlagenverwaltung is looked up in AvDbContext through AvLizenzenManager
        /// and returned as that manager maps it, with no decryption step in this method.
        /// </summary>
        public LizenzDTO? GetLizenzByModulnummer(LizenzDTO.Modulnummern modulnummer)
        {
            if (modulnummer == LizenzDTO.Modulnummern.Anlagenverwaltung)
            {
                // this is for the gui in anlegen mode. In anlegenmode the systemdaten is saved but AvDb is still empty

                var avLocalLicenzenManager = new AvLizenzenManager(AvDbContext, Mapper);

                var resultAv = avLocalLicenzenManager.GetLizenzByModulnummer(modulnummer);
                return Mapper.Map<LizenzDTO?>(resultAv);
            }

            // FirstOrDefault is used, so if several rows share a module number, whichever the
            // database returns first is taken.
            var result = DbContext.Lizenzen.FirstOrDefault(e => e.Modulnummer == modulnummer);
            if (result?.Lizenzkey is null or { Length: 0 } )
                return null;

            var lizenzdto = Mapper.Map<LizenzDTO>(result);
            // Decryption uses the cached _systemnummerDb rather than a fresh read, so it depends
            // on the cache matching the number the key was encrypted with.
            LicenceHelper.DecryptLicenceAndAddModulwert(lizenzdto, _systemnummerDb);
            return lizenzdto;
        }

        /// <summary>
        /// Asynchronous counterpart of GetLizenzByModulnummer with the same Anlagenverwaltung
        /// branch and the same null results for a missing row or empty key.
        /// </summary>
        public async Task<LizenzDTO?> GetLizenzByModulnummerAsync(LizenzDTO.Modulnummern modulnummer)
        {
            if (modulnummer == LizenzDTO.Modulnummern.Anlagenverwaltung)
            {
                // this is for the gui in anlegen mode. In anlegenmode the systemdaten is saved but AvDb is still empty

                var avLocalLicenzenManager = new AvLizenzenManager(AvDbContext, Mapper);

                var resultAv = await avLocalLicenzenManager.GetLizenzByModulnummerAsync(modulnummer);
                return Mapper.Map<LizenzDTO?>(resultAv);
            }

            var result = await DbContext.Lizenzen.FirstOrDefaultAsync(e => e.Modulnummer == modulnummer);
            if (result?.Lizenzkey is null or { Length: 0 })
                return null;

            var lizenzdto = Mapper.Map<LizenzDTO?>(result);
            LicenceHelper.DecryptLicenceAndAddModulwert(lizenzdto, _systemnummerDb);
            return lizenzdto;
        }

        /// <summary>
        /// Returns Unknown when no basic row exists. When a key is present but cannot be split as a
        /// basic key, it throws LicenceBasislizenzNotFound instead. SingleOrDefault makes a second
        /// basic row an exception. The row is read once for the check and again, decrypted, through
        /// GetLizenzByModulnummer.
        /// </summary>
        public LizenzDTO.Basislizenzen GetBasislizenz()
        {
            var result = DbContext.Lizenzen.SingleOrDefault(e => e.Modulnummer == LizenzDTO.Modulnummern.Basislizenz);

            // A null key does not match the nested Length pattern, so it falls through.
            // GetLizenzByModulnummer then returns null for it, and TrySplitBasicKey receives null.
            if (result is null or { Lizenzkey.Length: 0 })
                return LizenzDTO.Basislizenzen.Unknown;

            var basisLicence = GetLizenzByModulnummer(LizenzDTO.Modulnummern.Basislizenz);
            var basisLicenceKeyPart = LicenceHelper.TrySplitBasicKey(basisLicence?.Lizenzkey);
            if (basisLicenceKeyPart == null)
                throw new LicenceBasislizenzNotFound();

            return LicenceHelper.GetBasislizenz(basisLicenceKeyPart);
        }

        /// <summary>
        /// Asynchronous counterpart of GetBasislizenz; AddAsync uses it to read the level saved
        /// before a new basic key is written.
        /// </summary>
        public async Task<LizenzDTO.Basislizenzen> GetBasislizenzAsync()
        {
            var result = await DbContext.Lizenzen.SingleOrDefaultAsync(e => e.Modulnummer == LizenzDTO.Modulnummern.Basislizenz);

            if (result is null or { Lizenzkey.Length: 0 })
                return LizenzDTO.Basislizenzen.Unknown;

            var basisLicenceEntry = await GetLizenzByModulnummerAsync(LizenzDTO.Modulnummern.Basislizenz);
            var basisLicenceKeyPart = LicenceHelper.TrySplitBasicKey(basisLicenceEntry?.Lizenzkey);
            if (basisLicenceKeyPart == null)
                throw new LicenceBasislizenzNotFound();

            return LicenceHelper.GetBasislizenz(basisLicenceKeyPart);
        }

        /// <summary>
        /// Throws ObjectIsNull when no basic row exists; GetSmaSignUpDetailsAsync treats that as
        /// "no basic licence". A null key is decrypted as an empty string, using a freshly read
        /// system number instead of the cache.
        /// </summary>
        public async Task<string?> GetBasicKeyAsync()
        {
            var result = await DbContext.Lizenzen.SingleOrDefaultAsync(e => e.Modulnummer == LizenzDTO.Modulnummern.Basislizenz);
            if (result is null)
                throw new ObjectIsNull();

            return LicenceHelper.DecryptLicence(result.Lizenzkey ?? "", GetSystemnummer());
        }

        /// <param name="systemnummer">Ready to use Systemnummer instance to avoid multiple loads</param>
        public string[] GetBasicLicenceValues(string systemnummer)
        {
            // Reads the basic licence by primary key 1, which matches AddAsync giving every basic
            // key Id 1. This path does not look at the module number.
            var basicLicence = DbContext.Lizenzen.Find(1L);
            if (basicLicence?.Lizenzkey is null or { Length: 0 })
                throw new ObjectIsNull();

            var decrypted = LicenceHelper.DecryptLicence(basicLicence.Lizenzkey, systemnummer);
            var licenceSplit = LicenceHelper.SplitBasicKey(decrypted);

            // Decryption alone is not trusted here: the ID part must also match the given system
            // number, otherwise LicenceWrongId is thrown before any values are returned.
            if (!LicenceHelper.CheckLicenceId(licenceSplit, systemnummer))
                throw new LicenceWrongId();

            return licenceSplit;
        }

        /// <summary>
        /// Hides the base GetItems. Main-database rows are filtered and projected in the query,
        /// then decrypted in memory. Anlagenverwaltung rows are appended, and only then are the
        /// combined rows sorted and paged, so page sizes and totals cover both sources.
        /// </summary>
        public new PagedResult<LizenzDTO> GetItems(LizenzDTO.ListQueryParameters queryParameters)
        {
            var objects = DbContext.Lizenzen
                .IfNotEmptyThenWhere(queryParameters.Modulnummern, (modulnummern) => (p) => modulnummern.Contains(p.Modulnummer))
                .SafeProjectTo<Lizenz, LizenzDTO>(Mapper)
                .ToList();

            #region Lizenzschlüssel entschlüsseln

            foreach (var licenceDto in objects)
                LicenceHelper.DecryptLicenceAndAddModulwert(licenceDto, _systemnummerDb);

            #endregion

            #region Lokale Lizenz des Programmes suchen und hinzufügen

            var avLokaleLizenz = ApiEnvironment.ResolveService<IAvLizenzenManager>();

            // The AV manager is called with page and size 0 and the same module filter and sort.
            // Every entry of its Data is appended unchanged after mapping.
            var avResult = avLokaleLizenz.GetItems(0, 0, queryParameters.Modulnummern, queryParameters.SortBy, queryParameters.Sort);
            foreach (var avItem in avResult.Data)
            {
                objects.Add(Mapper.Map<LizenzDTO>(avItem));
            }
            #endregion

            // Sorting uses the translated module name from ApiEnvironment.Loc, so the order can
            // differ between UI languages even for the same data.
            var sortedItems = objects
                    .SortItemsByLocalizedProperty(
                item => LizenzDTO.ModulnummernUebersetzen(item.Modulnummer, ApiEnvironment.Loc),
                queryParameters,
                nameof(LizenzDTO.Modulnummer));

            // Paging runs on the in-memory sorted list, after decryption and the merge.
            var dtos = PagedResult.GetPagedResult(sortedItems, queryParameters.Page, queryParameters.PageSize, queryParameters.SortBy, queryParameters.Sort);

            return dtos;
        }

        #endregion

        #region Add/Update/Delete


        /// <summary>
        /// Detects whether the key is a basic or module key and validates it. Basic keys are always
        /// written as an update of row 1. A module key is inserted when its module has no row yet,
        /// and otherwise updates that row. The result is re-read from the database, except for new
        /// module keys and Anlagenverwaltung keys, which are returned straight from the add.
        /// </summary>
        public async Task<LizenzDTO> AddAsync(LizenzDTO entity, IBlueControlPrincipal principal,
            bool withTransaction = true)
        {
            if (entity.Lizenzkey is null)
                throw new ObjectIsNull();

            // The plant ID is taken from the principal before any database access, so later reads
            // and writes run against that plant.
            ApiEnvironment.SetAnlagenId(principal.AnlageId);

            var systemdatenDto = await _systemdatenManager.GetSystemdatenAsync();
            // Refreshes the cache so the checks and encryption below use the current stored
            // number, not the one loaded in the constructor.
            _systemnummerDb = systemdatenDto.Systemnummer ?? "";

            // The first callback handles a basic key and yields (true, parts), the second handles
            // a module key and yields (false, parts). The third throws LicenceWrongStructure when
            // the key fits neither layout.
            var (basicKey, licenceSplit) = LicenceHelper.TrySplitBasicOrModulKey(entity.Lizenzkey,
                a => (true, a),
                a => (false, a),
                () => throw new LicenceWrongStructure());

            LizenzDTO licenzDto = new LizenzDTO();

            if (basicKey) // basic key
            {
                var newSystemnummer = entity.Systemnummer;
                // Only a six-character number that differs from the stored one, compared
                // ordinally, starts a system number change. Null, any other length, or the same
                // number falls to the else branch, which checks against the stored number.
                if (newSystemnummer is { Length: 6 } && !string.Equals(_systemnummerDb, newSystemnummer, StringComparison.Ordinal))
                {
                    var setTup = await _systemeinstellungenManager.GetSystemeinstellungenAsync();
                    // Once SetupStatus is above 100, the system number is fixed and a key for
                    // another number is rejected.
                    if ((int)setTup.SetupStatus > 100)
                        throw new LicenceDifferentSystemnumber();

                    if (!LicenceHelper.CheckLicenceId(licenceSplit, newSystemnummer))
                        throw new LicenceWrongId();

                    // Only staged here. The number reaches the system data in AfterUpdateAsync,
                    // after the update at the end of this method succeeds.
                    _newSystemnummer = newSystemnummer;
                }
                else
                {
                    if (!LicenceHelper.CheckLicenceId(licenceSplit, _systemnummerDb))
                        throw new LicenceWrongId();
                }

                // Rejects a key whose level part does not map to a defined Basislizenzen member.
                if (!LicenceHelper.GetBasislizenz(licenceSplit).IsDefined())
                    throw new LicenceBasislizenzNotFound();

                // Every basic key targets Id 1, so a new basic key always replaces the existing
                // row through UpdateAsync instead of adding a second one.
                licenzDto.Id = 1;
                licenzDto.Modulnummer = LizenzDTO.Modulnummern.Basislizenz;

                // Read before anything is written, so the comparison sees the previously stored
                // level; Unknown means no basic key was stored yet.
                var savedBasislizenz = await GetBasislizenzAsync();

                if (savedBasislizenz != LizenzDTO.Basislizenzen.Unknown)
                {
                    // Levels compare by their enum values, so member order decides what counts as
                    // a downgrade: a new level with a lower value than the saved one throws.
                    var newBasislizenz = LicenceHelper.GetBasislizenz(licenceSplit);

                    // its not allowed to downgrade the licence
                    if (newBasislizenz < savedBasislizenz)
                        throw new LicenceDowngradeNotpossible();
                }
                else
                {
                    // The first basic key marks the installation: the current UTC time is passed
                    // to TrySetInstallationTimeAsync with the principal.
                    var timeProvider = ApiEnvironment.ResolveService<TimeProvider>();
                    await _systemdatenManager.TrySetInstallationTimeAsync(timeProvider.GetUtcNow().UtcDateTime, principal, false);
                }
            }
            else // modul key
            {
                var modulnummer = LicenceHelper.GetModulnummer(licenceSplit);

                #region Avc specific licence part, this part is avc specific

                // Anlagenverwaltung keys go to AvLizenzenManager and the separate AV database and
                // return at once. They skip the ID, sequence and value checks and the encryption
                // below.
                if (LizenzDTO.Modulnummern.Anlagenverwaltung == modulnummer)
                {
                    var localManager = new AvLizenzenManager(AvDbContext, Mapper);
                    var local = localManager.Add(Mapper.Map<AvLizenzDTO>(entity), principal);
                    return Mapper.Map<LizenzDTO>(local);
                }

                #endregion

                if (!LicenceHelper.CheckLicenceId(licenceSplit, _systemnummerDb))
                    throw new LicenceWrongId();

                // The Id is projected to long? so a missing row gives null rather than 0.
                // SingleOrDefaultAsync throws if the module already has two rows.
                var licenceIdInDb = await DbContext.Lizenzen
                    .Where(e => e.Modulnummer == modulnummer)
                    .Select(e => (long?)e.Id)
                    .SingleOrDefaultAsync();

                // Needs a stored basic licence at Id 1 whose ID matches the system number. Without
                // one, this throws ObjectIsNull or LicenceWrongId, so module keys cannot be stored
                // before a basic key.
                var basicKeyValues = GetBasicLicenceValues(_systemnummerDb);

                // The return value is not inspected, so a mismatch between module and basic key
                // can only stop the add by an exception from the helper.
                LicenceHelper.CheckModulConsecutiveNumber(basicKeyValues, licenceSplit);

                // An undefined module number is only rejected here, after it has already been
                // compared with Anlagenverwaltung above.
                if (!LicenceHelper.GetModulnummer(licenceSplit).IsDefined())
                    throw new LicenceWrongModulnummer();

                if (!LicenceHelper.CheckModulwert(modulnummer, LicenceHelper.GetModulwert(licenceSplit)))
                    throw new LicenceWrongModulwert();

                // The module number taken from the key overrides whatever the caller sent in the
                // DTO.
                entity.Modulnummer = modulnummer;

                // Neue Lizenz
                if (licenceIdInDb is null)
                {
                    // A new module row is encrypted with the stored system number; a staged
                    // _newSystemnummer is never set on this branch.
                    entity.Lizenzkey = LicenceHelper.EncryptLicence(entity.Lizenzkey, _systemnummerDb);

                    var dbLicenceEntry = Mapper.Map<Lizenz>(entity);
                    // The caller's transaction flag is passed through, and the returned DTO is
                    // mapped from the saved entity, so it carries the encrypted key.
                    await base.AddAsync(dbLicenceEntry, principal, withTransaction);

                    return Mapper.Map<LizenzDTO>(dbLicenceEntry);
                }

                // Update bestehende Lizenz
                licenzDto = Mapper.Map<LizenzDTO>(entity);
                // Updates reuse the existing row's Id, so re-adding a module key replaces its
                // stored key instead of duplicating the module.
                licenzDto.Id = licenceIdInDb.Value;
            }
            // Reached for every basic key and for module updates. When a new system number is
            // staged, the basic key is encrypted with that number, the one its ID was checked
            // against.
            licenzDto.Lizenzkey = _newSystemnummer != null
                ? LicenceHelper.EncryptLicence(entity.Lizenzkey, _newSystemnummer)
                : LicenceHelper.EncryptLicence(entity.Lizenzkey, _systemnummerDb);

            // AfterUpdateAsync, overridden below, is where a staged system number is applied to
            // the system data and to the module keys.
            await base.UpdateAsync(licenzDto.Id, licenzDto, false, principal, withTransaction);

            // Re-read by Id so the caller gets the stored row rather than the input DTO.
            return await GetByIdDtoInternalAsync(licenzDto.Id);
        }

        /// <summary>
        /// Runs all adds in one transaction; each AddAsync gets withTransaction false. On any
        /// exception, everything is rolled back, passed to ExceptionHandler and rethrown. Keys are
        /// processed in list order, and each module key is checked against whatever basic licence
        /// GetBasicLicenceValues finds at its turn.
        /// </summary>
        public async Task AddRangeAsync(List<LizenzDTO> entityList)
        {
            await using var transaction = await DbContext.Database.BeginTransactionAsync();
            try
            {
                foreach (var entity in entityList)
                    await AddAsync(entity, ApiEnvironment.GetUserPrincipal(), false);

                await transaction.CommitAsync();
            }
            catch (Exception ex)
            {
                await transaction.RollbackAsync();
                ExceptionHandler.HandleException(ex);
                throw;
            }
        }

        #endregion

        #region isBaiscKey

        public bool IsBasicKey(string licenceKey)
        {
            return LicenceHelper.IsBasicKey(licenceKey);
        }

        /// <summary>
        /// True for any level other than Unknown and Basic. It can throw like GetBasislizenz when a
        /// stored basic key cannot be split.
        /// </summary>
        public bool IsAtLeastAdvancedLicense()
        {
            var licence = GetBasislizenz();
            return licence != LizenzDTO.Basislizenzen.Unknown && licence != LizenzDTO.Basislizenzen.Basic;
        }

        /// <summary>
        /// Checks a raw, unsplit key string; a key that is not a basic key and a basic key with a
        /// wrong ID both surface as LicenceWrongId.
        /// </summary>
        public void CheckBasisKey(string lizenzkey, string systemnummer)
        {
            if (!IsBasicKey(lizenzkey))
                throw new LicenceWrongId();

            if (!LicenceHelper.CheckLicenceId(lizenzkey, systemnummer))
                throw new LicenceWrongId();
        }

        /// <summary>
        /// Validates a module key against the stored basic key without saving anything.
        /// GetBasicKeyAsync throws ObjectIsNull when no basic row exists, and an empty decrypted
        /// key gives LicenceBasislizenzNotFound.
        /// </summary>
        public async Task CheckModulKeyAsync([NotNull] string modulKey)
        {
            var modulLicenceSplit = LicenceHelper.SplitModulKey(modulKey);

            var basicKey = await GetBasicKeyAsync();
            if (string.IsNullOrEmpty(basicKey))
                throw new LicenceBasislizenzNotFound();

            var basiLicenceSplit = LicenceHelper.SplitBasicKey(basicKey);
            LicenceHelper.CheckModulConsecutiveNumber(basiLicenceSplit, modulLicenceSplit);

            // The ID is checked against a freshly read system number, not the cached one.
            if (!LicenceHelper.CheckLicenceId(modulLicenceSplit, GetSystemnummer()))
                throw new LicenceWrongId();
        }
        #endregion

        /// <summary>
        /// With a stored maintenance licence, its module value is parsed as month and two-digit
        /// year ("MMyy"). The result is the last day of that month at TimeOnly.MaxValue in UTC; for
        /// month 02, GetDaysInMonth yields 28 or 29 depending on the year. Without one, the free
        /// year after installation is returned with gratisjahr true, or (false, null) when no
        /// installation time can be found.
        /// </summary>
        public async Task<(bool gratisjahr, DateTime? validUntil)> GetSmaValidUntilAsync()
        {
            var smaLic = await GetLizenzByModulnummerAsync(LizenzDTO.Modulnummern.SoftwareMaintenanceAgreement);
            if (smaLic?.Lizenzkey is { Length: > 0 } smaKey)
            {
                var licenceSplit = LicenceHelper.SplitModulKey(smaKey);
                var validUntil = LicenceHelper.GetModulwertString(licenceSplit);
                var (year, month, _) = DateOnly.ParseExact(validUntil, "MMyy", CultureInfo.InvariantCulture);
                return (false,
                    new DateOnly(year, month, CultureInfo.InvariantCulture.Calendar.GetDaysInMonth(year, month))
                        .ToDateTime(TimeOnly.MaxValue, DateTimeKind.Utc));
            }

            if (await TryGetOrSetInstallationTimeAsync() is { } installationTime)
                return (true, GetFreeUpdatePeriodFromInstallationDate(installationTime));

            return (false, null);
        }

        /// <summary>
        /// The DateTime is converted to DateTimeOffset for the comparison. A null date makes the
        /// lifted comparison false, so no maintenance licence and no installation time means no
        /// entitlement.
        /// </summary>
        public async Task<bool> IsEntitledToMajorMinorUpdatesAsync()
        {
            var smaValidUntil = (await GetSmaValidUntilAsync()).validUntil;
            var now = ApiEnvironment.ResolveService<TimeProvider>().GetUtcNow();
            return smaValidUntil > now;
        }

        /// <summary>
        /// Prefers the stored installation time. Otherwise it uses the earliest change-log entry
        /// created after ApiConst.DbSeedDateTime, treats it as UTC, and stores it through the
        /// system user. It returns null when no such entry exists.
        /// </summary>
        public async Task<DateTime?> TryGetOrSetInstallationTimeAsync()
        {
            SystemdatenDTO systemdatenDto = await _systemdatenManager.GetSystemdatenAsync();
            if (SystemdatenManager.TryGetInstallationTime(systemdatenDto, out var installationTime))
                return installationTime;

            //  imported Systems can have Installtion time set to empty even if the system is installed before
            var oldestSaveDate = (await DbContext.SatzAenderungsprotokolle
                .Where(sap => sap.Erstellt > ApiConst.DbSeedDateTime)
                .MinAsync(sap => sap.Erstellt));

            if (oldestSaveDate is { } oldestSaveDateValue)
            {
                // The value returned is what TrySetInstallationTimeAsync reports, not necessarily
                // the oldest entry date itself.
                return await _systemdatenManager.TrySetInstallationTimeAsync(oldestSaveDateValue.AssumeUtcKind(),
                    ApiEnvironment.GetSystemUserPrincipal(),
                    true);
            }

            return null;
        }

        /// <summary>
        /// Collects the data for the maintenance-contract sign-up link: installation time,
        /// maintenance status, plant number, default company, system settings and basic licence
        /// level. These go into a URI built with Key.SmaPrefillToken.
        /// </summary>
        public async Task<SmaSignUpDTO> GetSmaSignUpDetailsAsync()
        {
            DateTime? installationTime = await TryGetOrSetInstallationTimeAsync();
            var smaValidUntil = await GetSmaValidUntilAsync();

            var anlage = ApiEnvironment.GetAnlage();

            var defaultFirma = await ApiEnvironment.ResolveService<IFirmenManager>().GetDefaultFirmaAsync();
            var systemeinstellungen = await _systemeinstellungenManager.GetSystemeinstellungenAsync();

            // Loads the Land reference so that Iso2 is available for the country parameter below.
            await DbContext.EnsureReferenceLoadedAsync(systemeinstellungen, s => s.Land!);

            LizenzDTO.Basislizenzen? basicLicence;
            // Only ObjectIsNull, meaning no basic row, is caught and turned into a null level; any
            // other failure while reading the basic key propagates.
            try
            {
                var basicKey = await GetBasicKeyAsync();
                var licenceSplit = LicenceHelper.SplitBasicKey(basicKey);
                basicLicence = LicenceHelper.GetBasislizenz(licenceSplit);
            }
            catch (ObjectIsNull)
            {
                basicLicence = null;
            }

            // The first list carries system number, upper-cased licence level, display version and
            // the warranty end as ddMMyyyy (installation plus one year). The second list carries
            // contact data. For the e-mail it uses the company e-mail, else MailUsername when it
            // already contains '@', else MailUsername joined to MailHost with '@', else null.
            string? url = StringHelper.BuildAuthenticatedUri(
                "https://www.vendor.example/maintenance-contract",
                [
                    new KeyValuePair<string, string?>("systemNumber", anlage.Anlagennummer),
                    new KeyValuePair<string, string?>("softwareVersion", basicLicence?.ToString().ToUpperInvariant()),
                    new KeyValuePair<string, string?>("softwareVersionNumber", SoftwareVersions.DisplayVersion.ToString()),
                    new KeyValuePair<string, string?>("warrantyEndDate", installationTime is not null ? GetFreeUpdatePeriodFromInstallationDate(installationTime.Value).ToString("ddMMyyyy", CultureInfo.InvariantCulture) : null)
                ],
                [
                    new KeyValuePair<string, string?>("contractEmail", !string.IsNullOrWhiteSpace(defaultFirma?.Email) ? defaultFirma.Email :
                                                    !string.IsNullOrWhiteSpace(systemeinstellungen.MailUsername) ? systemeinstellungen.MailUsername.Contains('@') ? systemeinstellungen.MailUsername :
                                                        systemeinstellungen.MailUsername + "@" + systemeinstellungen.MailHost : null),

                    new KeyValuePair<string, string?>("company", defaultFirma?.Bezeichnung),
                    new KeyValuePair<string, string?>("street", defaultFirma?.Strasse),
                    new KeyValuePair<string, string?>("postalCode", defaultFirma?.Plz),
                    new KeyValuePair<string, string?>("city", defaultFirma?.Ort),
                    new KeyValuePair<string, string?>("country", systemeinstellungen.Land?.Iso2),
                ],
                Key.SmaPrefillToken,
                null);

            return new SmaSignUpDTO
            {
                SmaValidUntil = smaValidUntil.validUntil,
                IsGratisjahr = smaValidUntil.gratisjahr,
                Url = url,
            };
        }

        /// <summary>
        /// Compares the running version with the last licensed version stored in the first
        /// Systemdaten row; FirstAsync throws if there is none. A major or minor upgrade without an
        /// active maintenance licence returns UnlicensedUpdate and changes nothing. Any other
        /// upgrade, including a patch without a licence, is stored and logged as LicensedUpdate.
        /// </summary>
        public async Task<ILizenzenManager.UpdateCheckResult> HandlePotentialUpdateAsync(Semver.SemVersion currentVersion)
        {
            var timeProvider = ApiEnvironment.ResolveService<TimeProvider>();
            var preSmaValidUntil = (await GetSmaValidUntilAsync()).validUntil;
            var activeMaintenanceLicense = preSmaValidUntil > timeProvider.GetUtcNow();
            if(!activeMaintenanceLicense)
                Logger.LogWarning("Software Maintenance Agreement expired on {SmaValidUntil}.", preSmaValidUntil);

            var systemDaten = await DbContext.Systemdaten.FirstAsync();
            // The stored version is the first argument and the running version the second; an
            // empty stored value counts as a major or minor upgrade.
            var comparisonResult = CompareVersionStrings(systemDaten.LastLicensedVersionProtected, currentVersion.ToString());
            if (comparisonResult == VersionComparisonResult.MajorOrMinorUpgrade && !activeMaintenanceLicense)
            {
                Logger.LogError("Current version '{version}' is significantly higher than last licensed version '{LastLicensedVersion}' and no active SMA license is present.", currentVersion, systemDaten.LastLicensedVersionProtected);
                return ILizenzenManager.UpdateCheckResult.UnlicensedUpdate;
            }

            if (comparisonResult is VersionComparisonResult.MajorOrMinorUpgrade or VersionComparisonResult.PatchUgprade)
            {
                Logger.LogWarning("Update to version '{version}' was licensed.", currentVersion);
                // The new version is saved before the log entries are written, so a failure while
                // logging still leaves the version recorded.
                await UpdateToCurrentVersionAsync(currentVersion, systemDaten);
                await WriteVersionIntoProtokollAsync(currentVersion);
                return ILizenzenManager.UpdateCheckResult.LicensedUpdate;
            }

            // Covers both no change and downgrade; the stored version is left as is, so a rollback
            // never lowers it.
            Logger.LogDebug("Current version {CurrentVersion} is equal or lower than last licensed version {LastLicensedVersion}. Leaving as is.", currentVersion, systemDaten.LastLicensedVersionProtected);
            return ILizenzenManager.UpdateCheckResult.NoUpdateOrRollback;
        }

        /// <summary>
        /// Returns "Major.Minor" of the stored version, or an empty string when it is missing or
        /// does not parse.
        /// </summary>
        public async Task<string> GetLastLicensedVersionMajorMinorAsync()
        {
            var systemDaten = await DbContext.Systemdaten.FirstAsync();
            if (Semver.SemVersion.TryParse(systemDaten.LastLicensedVersionProtected, Semver.SemVersionStyles.Any, out var lastLicensedVersion))
            {
                return $"{lastLicensedVersion.Major}.{lastLicensedVersion.Minor}";
            }
            return string.Empty;
        }


        public enum VersionComparisonResult
        {
            Downgrade = -1,
            NoRelevantChange = 0,
            PatchUgprade = 1,
            MajorOrMinorUpgrade = 2,
        }

        /// <summary>
        /// Compares the previous version x with the new version y. Examples: 2.3.1 to 2.4.0 is
        /// MajorOrMinorUpgrade, 2.3.1 to 2.3.5 is PatchUgprade, equal precedence is
        /// NoRelevantChange, and 2.3.1 to 2.3.0 is Downgrade. Parse throws on text that is not a
        /// version. Precedence ignores build metadata, and a prerelease such as 2.4.0-beta still
        /// counts as a major or minor upgrade over 2.3.1.
        /// </summary>
        public static VersionComparisonResult CompareVersionStrings(string? x, string? y)
        {
            if (string.IsNullOrEmpty(x))
                return string.IsNullOrEmpty(y) ? VersionComparisonResult.NoRelevantChange : VersionComparisonResult.MajorOrMinorUpgrade;

            var lastVersion = Semver.SemVersion.Parse(x, Semver.SemVersionStyles.Any);
            var newVersion = Semver.SemVersion.Parse(y, Semver.SemVersionStyles.Any);

            return newVersion.ComparePrecedenceTo(lastVersion) switch
            {
                > 0 => AsMajorMinor(newVersion).CompareTo(AsMajorMinor(lastVersion)) > 0
                    ? VersionComparisonResult.MajorOrMinorUpgrade
                    : VersionComparisonResult.PatchUgprade,
                0 => VersionComparisonResult.NoRelevantChange,
                _ => VersionComparisonResult.Downgrade,
            };
        }

        /// <summary>
        /// Drops patch, prerelease and metadata so that only major and minor decide between the two
        /// upgrade kinds.
        /// </summary>
        private static Version AsMajorMinor(Semver.SemVersion version)
        {
            ArgumentNullException.ThrowIfNull(version);
            return new Version((int)version.Major, (int)version.Minor);
        }

        /// <summary>
        /// The free update period is one calendar year; AddYears turns a 29 February start into 28
        /// February.
        /// </summary>
        private static DateTime GetFreeUpdatePeriodFromInstallationDate(DateTime installationTime)
        {
            return installationTime.AddYears(1);
        }

        /// <summary>
        /// Changes the tracked Systemdaten entity passed in and saves it with the current user, so
        /// it must come from this DbContext.
        /// </summary>
        private async Task UpdateToCurrentVersionAsync(Semver.SemVersion currentVersion, Systemdaten systemDaten)
        {
            Logger.LogInformation("Updating last licensed version to current version {CurrentVersion}.", currentVersion);

            systemDaten.LastLicensedVersionProtected = currentVersion.ToString();
            await DbContext.SaveChangesAsync(ApiEnvironment.GetUser());
        }

        /// <summary>
        /// Writes a SystemUpdateCompleted system-log event as the system user, then a history entry
        /// UpdateComplete with the version text under the current user.
        /// </summary>
        private async Task WriteVersionIntoProtokollAsync(Semver.SemVersion currentVersion)
        {
            SystemprotokollWriter localSystemprotokollWriter = new SystemprotokollWriter(ApiEnvironment);
            await localSystemprotokollWriter.WriteProtokollAsync(GlobalEnums.SystemEreignisGruppe.System,
                GlobalEnums.SystemEreignis.SystemUpdateCompleted, currentVersion.ToString(),
                ApiEnvironment.GetSystemUserPrincipal()!);


            SysteminfoHistorieManager systeminfoHistorieManager = new SysteminfoHistorieManager(ApiEnvironment);
            await systeminfoHistorieManager.AddAsync(new SysteminfoHistorieDTO
            {
                Kennung = SysteminfoHistorieDTO.Kennungen.UpdateComplete,
                Kurzbeschreibung = $"{currentVersion}"
            }, principal: ApiEnvironment.GetUserPrincipal());
        }

        #region overrides

        /// <summary>
        /// The change-log label is "@@" plus the module's translation key when one exists,
        /// otherwise the enum member name, or "" when the value has no name.
        /// </summary>
        protected override string? SetProtokollIndexBezeichnung(Lizenz entity,
            GlobalEnums.AktionsTyp aktionsTyp)
        {
            var nummerLoc = LizenzDTO.GetModulnummernUebersetzungKey(entity.Modulnummer);
            return string.IsNullOrWhiteSpace(nummerLoc) ? Enum.GetName(entity.Modulnummer) ?? "" : "@@" + nummerLoc;

        }

        /// <summary>
        /// DTOs read through the base class are decrypted with the cached system number before
        /// being returned.
        /// </summary>
        protected override LizenzDTO HydrateDto(LizenzDTO lizenzDto)
        {
            LicenceHelper.DecryptLicenceAndAddModulwert(lizenzDto, _systemnummerDb);
            return lizenzDto;
        }

        /// <summary>
        /// Does nothing unless AddAsync staged a new system number. It saves the number into the
        /// system data, then rebuilds every module key: decrypt with the old number, check its ID,
        /// replace the ID part with one computed for the new number, and encrypt with the new
        /// number.
        /// </summary>
        protected override async Task AfterUpdateAsync(Lizenz entityToDb, Lizenz oldEntityDb,
            IBlueControlPrincipal principal)
        {
            if (_newSystemnummer is null)
                return;

            var systemdatenDto = await _systemdatenManager.GetSystemdatenAsync();
            systemdatenDto.Systemnummer = _newSystemnummer;

            await _systemdatenManager.UpdateAsync(systemdatenDto.Id, systemdatenDto, false, principal, false);

            // The basic licence is excluded because AddAsync has already encrypted it with the new
            // number.
            var licences = DbContext.Lizenzen.Where(e => e.Modulnummer != LizenzDTO.Modulnummern.Basislizenz).ToList();
            var newLicences = new List<Lizenz>();
            foreach (var licence in licences)
            {
                var decrypted = LicenceHelper.DecryptLicence(licence.Lizenzkey ?? "", _systemnummerDb);
                var licenceSplit = LicenceHelper.SplitModulKey(decrypted);
                // If any module key does not belong to the old number, the migration throws here,
                // before any module row has been updated.
                if (!LicenceHelper.CheckLicenceId(licenceSplit, _systemnummerDb))
                    throw new LicenceWrongId();

                // Keeps the first three parts and appends a fresh ID: parts A, B, C and the old ID
                // become "A-B-C-" plus CreateLicenceId("A-B-C", new number).
                var keyString = $"{licenceSplit[0]}-{licenceSplit[1]}-{licenceSplit[2]}";
                keyString += "-" + LicenceHelper.CreateLicenceId(keyString, _newSystemnummer);

                licence.Lizenzkey = LicenceHelper.EncryptLicence(keyString, _newSystemnummer);

                newLicences.Add(licence);
            }
            // The cache is swapped and the staged number cleared before the updates below, so any
            // AfterUpdateAsync call they cause returns at once instead of migrating again.
            _systemnummerDb = _newSystemnummer;
            _newSystemnummer = null;

            foreach (var licence in newLicences)
                await UpdateAsync(licence.Id, licence, false, principal, false);
        }

        /// <summary>
        /// Licences with module number Null (no known module) cannot be deleted.
        /// </summary>
        protected override Task<bool> CheckEntityBeforeDeleteAsync(Lizenz entity, IBlueControlPrincipal principal)
        {
            // A licence whose module number is Null throws LicenceDeleteNotAllowed; for all
            // others, false is returned to the base delete logic.
            if (entity.Modulnummer == LizenzDTO.Modulnummern.Null)
                throw new LicenceDeleteNotAllowed();

            return Task.FromResult(false);
        }

        #endregion
    }
}
