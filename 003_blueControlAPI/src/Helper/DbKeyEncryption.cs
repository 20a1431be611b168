/*
 * Checks at startup that the DbKey encryption type stored on the Anlagen agrees with the
 * configured type, and when they differ, re-encrypts each Anlage's DbKey with the configured type.
 * CheckEncryptionAsync drives the work: it reads the configured type, compares it with the stored
 * one, opens the TPM when TPM is configured or being left, and creates or looks up the persistent
 * TPM handle. ApplyChangesToAnlagen then writes the handle id to every Anlage and decrypts and
 * re-encrypts the keys through an AnlagenManager, leaving the save to its caller.
 * CreateNewPersistentHandle combines handle creation with that step and saves at once.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using blueControlAPI.Anlagenverwaltung.DataManager;
using AutoMapper;
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Anlagenverwaltung.Datamodell.DTO;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Tpm2Lib;
using static blueControlAPI.Anlagenverwaltung.Datamodell.DTO.AnlageDTO;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Helper;

internal static partial class DbKeyEncryption
{
    /// <summary>
    /// Reads the type from the options resolved through DI; the settings class's own default is
    /// Argon2AESGCM.
    /// </summary>
    public static DbKeyEncryptionType GetDbKeyEncryption(IApiEnvironment apiEnvironment)
    {
        IOptions<DbKeyEncryptionSettings> dbKeyEncryptionSettings = apiEnvironment.ResolveService<IOptions<DbKeyEncryptionSettings>>();

        return dbKeyEncryptionSettings.Value.EncryptionType;
    }

    /// <summary>
    /// Binds the "DbKeyEncryption" section straight from configuration without going through
    /// options; a missing section makes Get return null, which yields Argon2AESGCM.
    /// </summary>
    public static DbKeyEncryptionType GetDbKeyEncryption(IConfiguration configuration)
    {
        IConfigurationSection dbKeyEncryptionSection = configuration.GetSection("DbKeyEncryption");

        var dbKeyEncryptionSettings = dbKeyEncryptionSection.Get<DbKeyEncryptionSettings>();

        return dbKeyEncryptionSettings?.EncryptionType ?? DbKeyEncryptionType.Argon2AESGCM;
    }

    // We centralize here all checks concerning the DbKeyEncryption. Migrations we do very early in the program, before most of
    // the startup stuff, so we must do the checks at a later point.
    //
    //  1. We check if DbKeyEncryption in Database is the same for all Firmen, and is compatible to the configured DbKeyEncryption
    //  2. Check if TPM exists, if all Databases support the TPM, or if the is one DB not supporting it
    //  3. We use certificates with a private key stored in TPM. We encrypt the dbKeys
    public static async Task CheckEncryptionAsync(IServiceProvider serviceProvider, AvDbContext context, TimeProvider timeProvider)
    {
        var logger = serviceProvider.GetRequiredService<ILoggerFactory>().CreateLogger(typeof(DbKeyEncryption));

        // We need a separate logger for TPM because we need to use the ILoggerProvider to log since we don't have a WebHostBuilder
        // at this point yet
        var tpmLogger = serviceProvider.GetRequiredService<ILoggerFactory>().CreateLogger(typeof(TpmEncryption));
        // Stays 0 unless a TPM branch sets it; 0 later means there is no old handle to clear.
        long persistentHandle = 0;

        logger.LogInformation("Reading DbKey encryption type from configuration");

        IConfiguration configuration = serviceProvider.GetRequiredService<IConfiguration>();

        DbKeyEncryptionType configuredEncryption = GetDbKeyEncryption(configuration);

        // Runs only when at least one Anlage exists; with an empty table nothing is checked or
        // changed. Ordering by Id makes the lowest-Id Anlage the reference for all checks below.
        if (await context.Anlagen.OrderBy(a => a.Id).ToListAsync() is { Count: >= 1 } anlagenList)
        {
            Anlage? firstAnlage = anlagenList[0];

            // Mixed encryption types across Anlagen are rejected before anything is changed.
            if (!anlagenList.All(an => an.DbKeyEncryption == firstAnlage.DbKeyEncryption))
            {
                throw new DbKeyEncryptionTypeMismatch();
            }

            // True when the database is TPM-encrypted but configuration asks for another type, so
            // the keys must move away from TPM. In that case at least one Anlage must already have
            // an initialized key store, otherwise the start fails.
            bool tpmShouldBe = firstAnlage.DbKeyEncryption == DbKeyEncryptionType.TPM &&
                               configuredEncryption != DbKeyEncryptionType.TPM;

            if (tpmShouldBe)
            {
                LogDbKeyEncryptionTypeShouldChange(logger, DbKeyEncryptionType.TPM, configuredEncryption);

                if (!anlagenList.Any(anlage => anlage.DbKeyStoreInitialized))
                {
                    throw new TpmDbKeyEncryptionNeeded();
                }
            }

            // A single uninitialized Anlage numbered DEMO counts as a database not yet set up. For
            // it the TPM branch only creates a handle when the stored TpmHandleId is 0, and the
            // non-TPM branch leaves everything as is.
            bool needsInitialization = firstAnlage is
            {
                Anlagennummer: "DEMO",
                DbKeyStoreInitialized: false
            } && anlagenList.Count == 1;

            // The TPM is opened both for moving to or staying on TPM and for leaving it, since
            // leaving TPM requires the stored handle to still exist in the TPM.
            if (configuredEncryption == DbKeyEncryptionType.TPM || tpmShouldBe)
            {
                logger.LogInformation("Check if TPM is available");
                TpmEncryption.CheckTpmAvailable();

                logger.LogInformation("Init TPM");
                using (Tpm2Device tpmDevice = TpmEncryption.SelectTpmDevice())
                using (Tpm2 tpm = TpmEncryption.InitTpm(tpmDevice))
                {
                    if (needsInitialization)
                    {
                        if (firstAnlage.TpmHandleId == 0)
                        {
                            logger.LogInformation("First run of application. Handle does not exist in TPM. Creating new handle for TPM");

                            CreateNewPersistentHandle(logger,
                                                      context,
                                                      configuration,
                                                      tpm,
                                                      timeProvider,
                                                      tpmLogger);
                        }

                        // For the uninitialized DEMO database the method ends here whether or not
                        // a handle was created; no re-encryption happens.
                        return;
                    }

                    // Example: stored Argon2AESGCM with configured TPM takes the first case and
                    // falls through to re-encrypt every key with TPM; stored TPM with configured
                    // TPM or Argon2AESGCM takes the default case.
                    switch (firstAnlage.DbKeyEncryption)
                    {
                        // very first call, Database was not encrypted yet, so we create a persistentHandle
                        case not DbKeyEncryptionType.TPM when !tpmShouldBe:
                            LogDbKeyEncryptionTypeShouldChange(logger, firstAnlage.DbKeyEncryption, configuredEncryption);
                            logger.LogInformation("Creating new persistent handle in TPM");

                            persistentHandle = TpmEncryption.CreateCertsAndStoreHandle(tpm, tpmLogger);

                            logger.LogInformation("Handle with Id {persistentHandleId} was created in TPM", persistentHandle);

                            break;

                        // not very first call, Database was already encrypted so we check also for the previous persistentHandle
                        default:
                            logger.LogInformation("Get TPM handle Id from database");

                            persistentHandle = TpmEncryption.GetTpmHandleId(context);

                            logger.LogInformation("Handle with Id {persistentHandleId} was found in TPM", persistentHandle);
                            logger.LogInformation("Check if handle for Id exists in TPM");

                            // A stored handle missing from the TPM can't be used to leave TPM, so
                            // that case fails. When staying on TPM a new handle replaces it, and
                            // the Anlagen are marked for key store evaluation instead of being
                            // re-encrypted.
                            if (!TpmEncryption.DoesHandleExistInTpm((uint) persistentHandle, tpm))
                            {
                                if (tpmShouldBe)
                                {
                                    throw new TpmDbKeyEncryptionNeeded();
                                }

                                logger.LogInformation("Handle does not exist in TPM. Assuming that TPM or PC was changed. Creating new handle for new TPM");

                                CreateNewPersistentHandle(logger,
                                                          context,
                                                          configuration,
                                                          tpm,
                                                          timeProvider,
                                                          tpmLogger);

                                // CreateNewPersistentHandle has already saved, so the method ends
                                // here.
                                return;
                            }

                            // we don't want to return here, maybe the configuration was changed so the DbKey must be encrypted
                            // with the other encryption type
                            if (!tpmShouldBe)
                            {
                                logger.LogInformation("Handle was found in TPM and encryption type remains TPM");
                                return;
                            }

                            break;
                    }
                }
            }
            else if (configuredEncryption == firstAnlage.DbKeyEncryption || needsInitialization)
            {
                logger.LogInformation("Encryption type remains unchanged");
                return;
            }

            // Reached for a move to TPM with a new handle, for leaving TPM with a present handle,
            // and for a change between non-TPM types, where persistentHandle stays 0 and every
            // TpmHandleId is set to 0.
            ApplyChangesToAnlagen(logger,
                                  configuration,
                                  context,
                                  configuredEncryption,
                                  persistentHandle,
                                  timeProvider);

            await context.SaveChangesAsync();

            // delete old persistentHandle if configured encryption is different from TPM
            // this is important for developing, if ones DB was already encrypted with TPM and the ConfigFile was changed to Argon2AESGCM.
            // Because we check if handle exists in TPM, and if not we create a new one. This creates stale handles in TPM
            if (tpmShouldBe && persistentHandle > 0)
            {
                // The TPM session from the first block was disposed at its end, so a new one is
                // opened. Clearing only after the save keeps the old handle available until the
                // keys encrypted with the new type are stored.
                using (Tpm2Device tpmDevice = TpmEncryption.SelectTpmDevice())
                using (Tpm2 tpm = TpmEncryption.InitTpm(tpmDevice))
                {
                    if (TpmEncryption.DoesHandleExistInTpm((uint) persistentHandle, tpm))
                    {
                        logger.LogInformation("Encryption type for DbKey was changed from {currentEncryptionType} to {configuredEncryptionType}. Trying to clear old handle from TPM",
                                              DbKeyEncryptionType.TPM,
                                              configuredEncryption);
                        TpmEncryption.ClearPersistent(tpm, (uint) persistentHandle);

                        logger.LogInformation("Setting handle id in database to 0");
                        // Zeroes the handle id on every Anlage now that the handle is gone from
                        // the TPM, then saves again.
                        anlagenList.ForEach(anlage => anlage.TpmHandleId = 0);
                        await context.SaveChangesAsync();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes handleId to every Anlage in the context and, unless tpmHandleNotFound, re-encrypts
    /// its DbKey with dbKeyEncryptionType. It uses an AnlagenManager built by hand from the
    /// "AppSettings" section and a local Anlage-to-AnlageDTO mapping. Changes are only tracked, so
    /// the caller must save them.
    /// </summary>
    static void ApplyChangesToAnlagen(ILogger logger,
                                      IConfiguration configuration,
                                      AvDbContext context,
                                      DbKeyEncryptionType dbKeyEncryptionType,
                                      long handleId,
                                      TimeProvider timeProvider,
                                      bool tpmHandleNotFound = false)
    {
        IConfigurationSection appSettingsSection = configuration.GetSection("AppSettings");
        var appSettings = appSettingsSection.Get<AppSettings>();

        var config = new MapperConfiguration(cfg =>
                                             {
                                                 cfg.CreateMap<Anlage, AnlageDTO>();
                                             });

        IMapper mapper = config.CreateMapper();
        var anlagenManger = new AnlagenManager(context, mapper, new OptionsWrapper<AppSettings>(appSettings!), logger, timeProvider, null!);

        foreach (Anlage anlage in context.Anlagen.ToList())
        {
            logger.LogInformation("Setting TpmHandleid for anlage with Id {anlagenId} to {persistentHandleId}", anlage.Id, handleId);
            anlage.TpmHandleId = handleId;

            // With tpmHandleNotFound the existing key isn't touched; DbKeyStoreInitialized is
            // cleared so the key store is evaluated at user login.
            if (tpmHandleNotFound)
            {
                logger.LogInformation("DbKey was encrypted with TPM, but handle does not exist in TPM. Setting DbKeyStoreInitialized to false for anlage with Id {anlagenId} to evaluate it at user login", anlage.Id);
                anlage.DbKeyStoreInitialized = false;
                anlage.TpmHandleId = handleId;

                logger.LogInformation("TpmHandleId for anlage with Id {anlagenId} set to {persistentHandleId}", anlage.Id, anlage.TpmHandleId);
                continue;
            }

            logger.LogInformation("DbKey encryption type was {previousEncryptionType}. Trying to encrypt DbKey with {currentEncryptionType} for anlage with Id {anlagenId}",
                                  anlage.DbKeyEncryption,
                                  dbKeyEncryptionType,
                                  anlage.Id);

            // A stored type other than the three listed leaves the key untouched; IDE0010, the
            // missing-case warning, is disabled around this switch.
            switch (anlage.DbKeyEncryption)
            {
                # pragma warning disable IDE0010
                //here the database was freshly encrypted, so we just use the DbKey via Convert.FromBase64String(anlage.DbKey), we don't decrypt it
                case DbKeyEncryptionType.Keine:
                    anlagenManger.AddAnlageDbKey(Convert.FromBase64String(anlage.DbKey),
                                                 dbKeyEncryptionType,
                                                 anlage.Id);
                    break;

                //here we decrypt first with the old type, and write it with the new type
                case DbKeyEncryptionType.TPM:
                case DbKeyEncryptionType.Argon2AESGCM:
                    {
                        byte[] dbKeyDecrypted = anlagenManger.GetAnlageDbKey(anlage);

                        anlagenManger.AddAnlageDbKey(dbKeyDecrypted,
                                                     dbKeyEncryptionType,
                                                     anlage.Id);
                        break;
                    }

                    #pragma warning restore IDE0010
            }
        }
    }
    
    /// <summary>
    /// Creates certificates and a persistent TPM handle, points every Anlage at it without
    /// re-encrypting any key, marks their key stores as uninitialized, then saves synchronously.
    /// </summary>
    static void CreateNewPersistentHandle(ILogger logger,
                                          AvDbContext context,
                                          IConfiguration configuration,
                                          Tpm2 tpm,
                                          TimeProvider timeProvider,
                                          ILogger tpmLogger)
    {
        uint persistentHandle = TpmEncryption.CreateCertsAndStoreHandle(tpm, tpmLogger);

        logger.LogInformation("Handle with Id {persistentHandle} was created in TPM", persistentHandle);

        ApplyChangesToAnlagen(logger,
                              configuration,
                              context,
                              DbKeyEncryptionType.TPM,
                              persistentHandle,
                              timeProvider,
                              true);

        // Saves the changes tracked by ApplyChangesToAnlagen. Callers of this method do not save
        // them again.
        context.SaveChanges();
    }

    /// <summary>
    /// The body of this partial method is generated from the attribute and logs at Information
    /// level with the template; it is why the class is declared partial.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Information, Message = "Encryption type for DbKey should change from {currentEncryptionType} to {configuredEncryptionType}")]
    static partial void LogDbKeyEncryptionTypeShouldChange(ILogger logger, DbKeyEncryptionType currentEncryptionType, DbKeyEncryptionType configuredEncryptionType);
}
