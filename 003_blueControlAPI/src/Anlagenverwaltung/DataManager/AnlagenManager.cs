/*
 * Manages the Anlage records in AvDbContext and opens an ApiDbContext on each Anlage's own
 * database. Reads pass through Hydrate, so a null number or one containing "DefAnNr" appears as
 * "@@AutoDetermined". GetConnectionString builds a connection string from the configured base
 * string by replacing its catalog. BuildApiDbContext pairs that string with the key from
 * GetAnlageDbKey, which unwraps the stored key via Argon2 or the TPM and caches it in a static
 * dictionary keyed by Anlagennummer. AddAsync enforces the licence limit, picks the next database
 * name and migrates the new database. Until AddAnlageDbKey has stored a key, GetAnlageDbKey yields
 * an empty key.
 */
using System.Buffers;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using AutoMapper;
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Anlagenverwaltung.Datamodell.DTO;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.DbColumnEncryption.Providers;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.Templates;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Tpm2Lib;

namespace blueControlAPI.Anlagenverwaltung.DataManager;

public sealed class AnlagenManager : IAnlagenManager
{
    private AvDbContext _avDbContext;
    private IMapper _mapper;
    private ILogger _logger;
    private TimeProvider _timeProvider;
    private IServiceProvider _serviceProvider;
    /// <summary>
    /// Used by AddAsync to find where the trailing run of digits in a database name begins.
    /// </summary>
    private static readonly SearchValues<char> Digits = SearchValues.Create("0123456789".AsSpan());
    /// <summary>
    /// Static, so it lives for the whole process and is shared by every instance; entries are
    /// removed only by AddAnlageDbKey with replaceIfExists set.
    /// </summary>
    private static readonly ConcurrentDictionary<string, byte[]> AnlagenDbKeys = new ConcurrentDictionary<string, byte[]>();
    private readonly AppSettings _appSettings;

    /// <summary>
    /// Takes a non-generic ILogger; the constructor marked for the DI container casts its typed
    /// logger and forwards here. serviceProvider may be null, which BuildApiDbContext and
    /// UpdateAsync allow for.
    /// </summary>
    public AnlagenManager(AvDbContext avDbContext, IMapper mapper, IOptions<AppSettings> appSettingsOptions, ILogger logger, TimeProvider timeProvider, IServiceProvider serviceProvider)
    {
        _avDbContext = avDbContext;
        _mapper = mapper;
        _logger = logger;
        _timeProvider = timeProvider;
        _serviceProvider = serviceProvider;
        _appSettings = appSettingsOptions.Value;
    }

    /// <summary>
    /// This constructor is used in the DI container.
    /// </summary>
    [ActivatorUtilitiesConstructor]
    public AnlagenManager(AvDbContext avDbContext, IMapper mapper, IOptions<AppSettings> appSettingsOptions, ILogger<AnlagenManager> logger, TimeProvider timeProvider, IServiceProvider serviceProvider)
        : this(avDbContext, mapper, appSettingsOptions, (ILogger)logger, timeProvider, serviceProvider)
    {
    }

    /// <returns>The base connection string if no anlage exists with the provided Id</returns>
    public string GetConnectionString(long datenbankId)
    {
        // A missing configured connection string becomes an empty base.
        string baseConnectionString = _appSettings.ConnectionString ?? "";
        Anlage anlage = GetById(datenbankId);
        if (anlage == null)
        {
            return baseConnectionString;
        }
        SqlConnectionStringBuilder sqlConnectionStringBuilder =
            new SqlConnectionStringBuilder(baseConnectionString);
        // Read before the catalog is overwritten on the next line, since it must look at the base
        // catalog, not the Anlage's.
        bool toggleTestDb = sqlConnectionStringBuilder.InitialCatalog.Contains("TestDB", StringComparison.OrdinalIgnoreCase);
        // Example: base catalog "blueControl_TestDB" with Datenbankname "blueControl2" ends as
        // "blueControl2_TestDB".
        sqlConnectionStringBuilder.InitialCatalog = anlage.Datenbankname;
        if (toggleTestDb)
        {
            var defaultPw = KeyRing.GetKey(KeyRing.Key.DefaultSqlSaPassword);
            var secretPw = KeyRing.GetKey(KeyRing.Key.SecretSqlSaPassword);
            // The secret password replaces the configured one only when the configured one equals
            // the default; any other password is kept.
            if (string.Equals(sqlConnectionStringBuilder.Password, defaultPw, StringComparison.Ordinal))
            {
                sqlConnectionStringBuilder.Password = secretPw;
            }
            // Skips the suffix when the Anlage's own database name already contains "TestDB", so
            // it is never doubled.
            if (!sqlConnectionStringBuilder.InitialCatalog.Contains("TestDB", StringComparison.OrdinalIgnoreCase))
            {
                sqlConnectionStringBuilder.InitialCatalog += "_TestDB";
            }
        }
        return sqlConnectionStringBuilder.ToString();
    }

    public ApiDbContext BuildApiDbContext(Anlage anlage)
    {
        string connectionString = GetConnectionString(anlage.Id);
        return BuildApiDbContext(anlage, connectionString);
    }

    public ApiDbContext BuildApiDbContext(Anlage anlage, string connectionString)
    {
        // Starts empty so that a failed decryption still yields a context, one that cannot decrypt
        // data.
        byte[] dbKey = Array.Empty<byte>();
        try
        {
            dbKey = GetAnlageDbKey(anlage);
        }
        catch (Exception ex)
        {
            _logger.LogCritical(ex, "Failed to decrypt DB-Key. ApiDbContext was initialized without DB-Key and can't decrypt data!");
        }
        // Options come from the container when one is present; otherwise null is passed.
        return ApiDbContext.CreateInstance(_serviceProvider?.GetService<DbContextOptions<ApiDbContext>>(), connectionString, dbKey, _timeProvider);
    }

    public Anlage GetById(long id)
    {
        // Hydrate changes the tracked entity itself, not a copy.
        Anlage anlage = _avDbContext.Anlagen.Find(id);
        if (anlage == null)
        {
            return null;
        }
        return Hydrate(anlage);
    }

    public async Task<Anlage> GetByIdAsync(long id)
    {
        Anlage anlage = await _avDbContext.Anlagen.FindAsync(id);
        if (anlage != null)
        {
            return Hydrate(anlage);
        }
        return null;
    }

    public async Task<AnlageDTO> GetByIdDtoAsync(long id)
    {
        Anlage anlage = await _avDbContext.Anlagen.FindAsync(id);
        if (anlage != null)
        {
            anlage = Hydrate(anlage);
        }
        // A missing Anlage reaches the mapper as null.
        return _mapper.Map<AnlageDTO>(anlage);
    }

    public List<Anlage> GetList()
    {
        // AsEnumerable loads every row first, because Hydrate is a C# method and cannot run inside
        // the database query.
        List<Anlage> list = _avDbContext.Anlagen.AsEnumerable()
            .Select(Hydrate)
            .ToList();
        return list;
    }

    public async Task<List<Anlage>> GetListAsync()
    {
        List<Anlage> list = await _avDbContext.Anlagen.AsAsyncEnumerable()
            .Select(Hydrate)
            .ToListAsync();
        return list;
    }

    public bool ContainsDemoAnlage()
    {
        return _avDbContext.Anlagen.Any((Anlage a) => a.Anlagennummer == "DEMO");
    }

    public async Task<List<long>> GetIdsAsync()
    {
        return await _avDbContext.Anlagen.Select((Anlage a) => a.Id).ToListAsync();
    }

    public byte[] GetAnlageDbKey(Anlage anlage)
    {
        // An Anlage with no stored key yields an empty key without consulting the cache.
        if (string.IsNullOrEmpty(anlage.DbKey))
        {
            return Array.Empty<byte>();
        }
        // A cache hit skips the Argon2 or TPM work entirely.
        if (AnlagenDbKeys.TryGetValue(anlage.Anlagennummer, out var key))
        {
            return key;
        }
        string keyBase64;
        switch (anlage.DbKeyEncryption)
        {
            case AnlageDTO.DbKeyEncryptionType.Argon2AESGCM:
                {
                    // The Anlagennummer bytes and the stored random DbKeySalt are the same inputs
                    // AddAnlageDbKey used to encrypt, so both must be unchanged for decryption to
                    // work.
                    byte[] salt = Encoding.UTF8.GetBytes(anlage.Anlagennummer);
                    Argon2KeyDerivationAnlagenEncryptionProvider argonProvider = new Argon2KeyDerivationAnlagenEncryptionProvider(salt, anlage.DbKeySalt);
                    keyBase64 = argonProvider.Decrypt(anlage.DbKey);
                    break;
                }
            case AnlageDTO.DbKeyEncryptionType.TPM:
                // Can return an empty string when the TPM key store is not initialised; this is
                // handled below.
                keyBase64 = GetAnlageDbKeyForTpmEncryption(anlage);
                break;
            default:
                _logger.LogInformation("Unknown db-key-encryption \"{dbKeyEncryption}\" for anlage {anlagennummer}", anlage.DbKeyEncryption, anlage.Anlagennummer);
                return Array.Empty<byte>();
        }
        // Empty results are not cached, so a later call tries again.
        if (string.IsNullOrEmpty(keyBase64))
        {
            _logger.LogInformation("There is no db encryption key for anlage {anlagennummer}", anlage.Anlagennummer);
            return Array.Empty<byte>();
        }
        // Convert.FromBase64String throws on malformed text; BuildApiDbContext catches such
        // failures and continues with an empty key.
        key = Convert.FromBase64String(keyBase64);
        // TryAdd keeps whichever value was stored first if two calls race for the same Anlage.
        AnlagenDbKeys.TryAdd(anlage.Anlagennummer, key);
        return key;
    }

    public async Task<PagedResult<AnlageDTO>> GetItemsAsync(int page, int pageSize, string sortBy, SortType sort, string filter)
    {
        IQueryable<Anlage> queryable = _avDbContext.Anlagen;
        if (!string.IsNullOrEmpty(filter))
        {
            // The filter matches on Anlagennummer only.
            queryable = queryable.ContainsByField((Anlage e) => e.Anlagennummer, filter);
        }
        PagedResult<AnlageDTO> pagedResult = await PagedResult<AnlageDTO>.GetPagedResultAsync(_mapper, queryable, page, pageSize, sortBy, sort);
        // Hydration runs on the DTOs after paging, because the paging helper returns mapped
        // objects rather than entities.
        foreach (AnlageDTO t in pagedResult.Data)
        {
            HydrateDto(t);
        }
        return pagedResult;
    }

    public async Task AddAsync(AnlageDTO entity, IBlueControlPrincipal principal)
    {
        // A null entity is ignored silently.
        if (entity == null)
        {
            return;
        }
        try
        {
            AvLizenzenManager avLizManager = new AvLizenzenManager(_avDbContext, _mapper);
            AvLizenzDTO licence = await avLizManager.GetLizenzByModulnummerAsync(LizenzDTO.Modulnummern.Anlagenverwaltung);
            // A missing licence, or one without a key, aborts before anything is written.
            if (licence?.Lizenzkey == null)
            {
                throw new LicenceCommonError();
            }
            string[] licenceKeyData = LicenceHelper.SplitModulKey(licence.Lizenzkey);
            int maxNumberOfAnlagen = LicenceHelper.GetModulwert(licenceKeyData);

            int actualNumberOfAnlagen = await _avDbContext.Anlagen.CountAsync();
            // Example: a licence value of 5 with 5 existing Anlagen gives 6 > 5, so the add is
            // refused.
            if (actualNumberOfAnlagen + 1 > maxNumberOfAnlagen)
            {
                throw new LicenceMaxNumberOfAnlagenReached();
            }

            // The Anlage with the highest Id supplies the database name that the new name is
            // derived from.
            Anlage anlageWithHighestId = await _avDbContext.Anlagen.OrderByDescending((Anlage a) => a.Id).FirstOrDefaultAsync();
            uint newAnlageCounter = 1u;
            string initialCatalog = GetInitialCatalog();
            string datenbankName;
            if (anlageWithHighestId == null || string.IsNullOrWhiteSpace(anlageWithHighestId.Datenbankname))
            {
                // For the first Anlage, the configured catalog is used, or "blueControl1" if none
                // is configured; the counter stays 1.
                datenbankName = initialCatalog ?? "blueControl1";
            }
            else
            {
                ReadOnlySpan<char> span = anlageWithHighestId.Datenbankname.AsSpan().Trim();
                // LastIndexOfAnyExcept returns -1 when every character is a digit, so the +1 gives
                // index 0. For "blueControl12" it finds 'l' at 10, giving 11, so the slice is
                // "12".
                int lastNonNumericIndex = span.LastIndexOfAnyExcept(Digits) + 1;
                if (uint.TryParse(span.Slice(lastNonNumericIndex), out var result))
                {
                    // Continuing the example, 12 becomes 13 and the name becomes "blueControl13";
                    // an all-digit name "42" becomes "43".
                    newAnlageCounter = result + 1;
                    datenbankName = $"{span.Slice(0, lastNonNumericIndex)}{newAnlageCounter}";
                }
                else
                {
                    // A name with no trailing digits, such as "Main", becomes "Main1", and the
                    // counter stays 1.
                    datenbankName = $"{span}1";
                }
            }
            // Without a supplied number, the new Anlage gets "DefAnNr" followed by the counter,
            // for example "DefAnNr13".
            Anlage newAnlage = new Anlage
            {
                Anlagennummer = (string.IsNullOrEmpty(entity.Anlagennummer) ? $"{"DefAnNr"}{newAnlageCounter}" : entity.Anlagennummer),
                Datenbankname = datenbankName,
                Beschreibung = entity.Beschreibung
            };
            _avDbContext.Anlagen.Add(newAnlage);
            await _avDbContext.SaveChangesAsync(principal);
            // The database generates the Id during SaveChangesAsync; it is copied back to the
            // caller's DTO.
            entity.Id = newAnlage.Id;
            // The caller's DTO reports a default number the same way Hydrate does.
            if (entity.Anlagennummer == null || entity.Anlagennummer.StartsWith("DefAnNr"))
            {
                entity.Anlagennummer = "@@AutoDetermined";
            }
            // Non-relational providers have no migrations, so the method ends once the record is
            // saved.
            if (!_avDbContext.Database.IsRelational())
            {
                return;
            }
            // The context points at the new Anlage's database; migrating it creates or updates
            // that database's schema.
            ApiDbContext dbContextNew = BuildApiDbContext(newAnlage);
            try
            {
                await dbContextNew.Database.MigrateAsync();
            }
            finally
            {
                if (dbContextNew != null)
                {
                    await dbContextNew.DisposeAsync();
                }
            }
        }
        catch (Exception ex)
        {
            // Every failure is passed to the shared handler and then rethrown to the caller.
            ExceptionHandler.HandleException(ex);
            throw;
        }
    }

    public bool AddAnlageDbKey(byte[] dbKey, AnlageDTO.DbKeyEncryptionType encryptionType, long anlageId, bool replaceIfExists = false)
    {
        // An empty key is rejected with false before the Anlage is even looked up.
        if (dbKey == null || dbKey.Length == 0)
        {
            return false;
        }
        Anlage anlage = GetById(anlageId);
        if (anlage == null)
        {
            throw new CommonError("Anlage not found");
        }
        if (!replaceIfExists)
        {
            // An existing key of the same type blocks the call, and a TPM key only blocks it once
            // its store is initialised. Passing the identical key returns true; a different key
            // throws. A differing type falls through and is overwritten.
            if (anlage.DbKeyEncryption == encryptionType && !string.IsNullOrEmpty(anlage.DbKey) && (anlage == null || anlage.DbKeyEncryption != AnlageDTO.DbKeyEncryptionType.TPM || anlage.DbKeyStoreInitialized))
            {
                byte[] currentKey = GetAnlageDbKey(anlage);
                if (dbKey.SequenceEqual(currentKey))
                {
                    return true;
                }
                _logger.LogError("Anlage {anlagennummer} contains already a database encryptionkey", anlage.Anlagennummer);
                throw new CommonError("Anlage contains already a database encryptionkey");
            }
        }
        else
        {
            // Dropping the cached key makes the next GetAnlageDbKey derive it again from the new
            // stored value.
            AnlagenDbKeys.TryRemove(anlage.Anlagennummer, out var _);
        }
        anlage.DbKeyEncryption = encryptionType;
        // A fresh 16-byte salt is drawn on every call, so storing the same key twice gives
        // different ciphertext.
        anlage.DbKeySalt = RandomNumberGenerator.GetBytes(16);
        string keyBase64 = Convert.ToBase64String(dbKey);
        _logger.LogInformation("DbEncryption key added to Anlage {anlagennummer} with method {encryptionMethod}", anlage.Anlagennummer, encryptionType);
        switch (encryptionType)
        {
            // The key is stored as plain Base64, and DbKeyStoreInitialized is left as it was.
            case AnlageDTO.DbKeyEncryptionType.Keine:
                anlage.DbKey = keyBase64;
                break;
            case AnlageDTO.DbKeyEncryptionType.Argon2AESGCM:
                {
                    byte[] salt = Encoding.UTF8.GetBytes(anlage.Anlagennummer);
                    Argon2KeyDerivationAnlagenEncryptionProvider argonProvider = new Argon2KeyDerivationAnlagenEncryptionProvider(salt, anlage.DbKeySalt);
                    anlage.DbKey = argonProvider.Encrypt(keyBase64);
                    anlage.DbKeyStoreInitialized = true;
                    break;
                }
            case AnlageDTO.DbKeyEncryptionType.TPM:
                {
                    using Tpm2Device tpmDevice = TpmEncryption.SelectTpmDevice();
                    using Tpm2 tpm = TpmEncryption.InitTpm(tpmDevice);
                    // The provider is given the AvDbContext as well as the TPM session.
                    TpmDbAnlagenEncryptionProvider tpmProvider = new TpmDbAnlagenEncryptionProvider(_avDbContext, tpm, _logger);
                    anlage.DbKey = tpmProvider.Encrypt(keyBase64);
                    anlage.DbKeyStoreInitialized = true;
                    break;
                }
            default:
                throw new ArgumentOutOfRangeException("encryptionType", encryptionType, Enum.GetValues<AnlageDTO.DbKeyEncryptionType>().ToStringWithSeparator(", ", "Encryption-Type should be one of: ", null));
        }
        // Saves synchronously, whatever the encryption type.
        _avDbContext.SaveChanges();
        return true;
    }

    public async Task UpdateAsync(long id, AnlageDTO entity, IBlueControlPrincipal principal)
    {
        bool anlagennummerChanged;
        try
        {
            Anlage anlage = await GetByIdAsync(id);
            if (anlage == null)
            {
                throw new ObjectNotFound();
            }
            // Ordinal comparison, taken before the number is overwritten.
            anlagennummerChanged = !string.Equals(anlage.Anlagennummer, entity.Anlagennummer);
            anlage.Anlagennummer = entity.Anlagennummer;
            anlage.Beschreibung = entity.Beschreibung;
            _avDbContext.Anlagen.Update(anlage);
            await _avDbContext.SaveChangesAsync(principal);
        }
        catch (Exception ex)
        {
            ExceptionHandler.HandleException(ex);
            throw;
        }
        // Template files are copied only for a real number that changed; DEMO and the placeholder
        // forms are skipped. This runs after the save, so a failure here leaves the update already
        // stored.
        if (anlagennummerChanged && _serviceProvider != null && entity.Anlagennummer != null && !string.Equals(entity.Anlagennummer, "DEMO") && !string.Equals(entity.Anlagennummer, "@@AutoDetermined") && !entity.Anlagennummer.StartsWith("DefAnNr"))
        {
            try
            {
                ITemplateEngine templateEngine = _serviceProvider.GetRequiredService<ITemplateEngine>();
                await templateEngine.CopyFilesToCommonApplicationDataIfNeededAsync(entity.Anlagennummer);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                throw;
            }
        }
    }

    public void Delete(long id)
    {
        try
        {
            Anlage anlage = GetById(id);
            if (anlage == null)
            {
                throw new ObjectNotFound();
            }
            // The Anlage with Id 1 can never be deleted.
            if (anlage.Id == 1)
            {
                throw new DeleteNotAllowed();
            }
            _avDbContext.Anlagen.Remove(anlage);
            _avDbContext.SaveChanges();
        }
        catch (Exception ex)
        {
            ExceptionHandler.HandleException(ex);
            throw;
        }
    }

    private Anlage Hydrate(Anlage anlage)
    {
        // Uses Contains rather than StartsWith, so "DefAnNr" anywhere in the number triggers the
        // placeholder.
        if (anlage.Anlagennummer == null || anlage.Anlagennummer.Contains("DefAnNr"))
        {
            anlage.Anlagennummer = "@@AutoDetermined";
        }
        return anlage;
    }

    /// <summary>
    /// Applies the same rule as Hydrate, for DTOs that were mapped before hydration.
    /// </summary>
    private AnlageDTO HydrateDto(AnlageDTO anlage)
    {
        if (anlage.Anlagennummer == null || anlage.Anlagennummer.Contains("DefAnNr"))
        {
            anlage.Anlagennummer = "@@AutoDetermined";
        }
        return anlage;
    }

    /// <summary>
    /// Opens and disposes a TPM device and session on every call. An empty result tells
    /// GetAnlageDbKey that there is no key.
    /// </summary>
    private string GetAnlageDbKeyForTpmEncryption(Anlage anlage)
    {
        using Tpm2Device tpmDevice = TpmEncryption.SelectTpmDevice();
        using Tpm2 tpm = TpmEncryption.InitTpm(tpmDevice);
        TpmDbAnlagenEncryptionProvider tpmProvider = new TpmDbAnlagenEncryptionProvider(_avDbContext, tpm, _logger);
        string keyBase64 = string.Empty;
        // A TPM-encrypted key whose store is not yet initialised returns empty without touching
        // the TPM.
        if (anlage != null && anlage.DbKeyEncryption == AnlageDTO.DbKeyEncryptionType.TPM && !anlage.DbKeyStoreInitialized)
        {
            return keyBase64;
        }
        _logger.LogError("DbKey for anlage with Id {anlagenId} was encrypted with TPM, but key could not be decrypted with current TPM handle", anlage.Id);
        try
        {
            keyBase64 = tpmProvider.Decrypt(anlage.DbKey);
        }
        catch (TpmException ex)
        {
            // When the TPM exception carries this raw code, every Anlage's TpmHandleId is reset to
            // 0 on the tracked entities, which are not saved here, and a dedicated exception is
            // thrown.
            if (ex.Message.Contains("RawCode=0x8E,142"))
            {
                _logger.LogError("Handle can't be accessed in TPM. Reboot application so that a new handle can be created");
                foreach (Anlage item in _avDbContext.Anlagen.ToList())
                {
                    item.TpmHandleId = 0L;
                }
                throw new TpmHandleAccessFailed();
            }
            // For this raw code, the Anlage is marked uninitialised and saved; an empty key is
            // returned so the key store can be evaluated again at login.
            if (ex.Message.Contains("RawCode=0x84,132"))
            {
                _logger.LogInformation("Setting DbKeyStoreInitialized to false for anlage with Id {anlagenId} to evaluate it at user login", anlage.Id);
                anlage.DbKeyStoreInitialized = false;
                _avDbContext.SaveChanges();
            }
            else
            {
                // Any other TPM error propagates to the caller.
                throw;
            }
        }
        return keyBase64;
    }

    private string GetInitialCatalog()
    {
        // A null or whitespace catalog becomes null, so AddAsync falls back to "blueControl1".
        string initialCatalog = (_appSettings.ConnectionString != null) ? new SqlConnectionStringBuilder(_appSettings.ConnectionString).InitialCatalog : null;
        return string.IsNullOrWhiteSpace(initialCatalog) ? null : initialCatalog;
    }
}
