/*
 * Manages a TPM key that is kept at a persistent handle. It checks that a device can be reached,
 * creates an RSA storage key and a child key for signing and decrypting, and stores the child at
 * the first free persistent handle. It also reads the stored handle id from the Anlagen table and
 * can evict that handle again. The order matters: SelectTpmDevice, then InitTpm, then the key and
 * handle operations on the resulting Tpm2. The child key's auth value comes from KeyRing, so
 * ClearPersistent has to use the same key to remove it.
 */
using System;
using System.Linq;
using Microsoft.Extensions.Logging;
using Tpm2Lib;
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;

namespace blueControlAPI.Helper
{
    public static class TpmEncryption
    {
        public static void CheckTpmAvailable()
        {
            try
            {
                // Connecting and then disposing right away is the whole check: it passes when
                // Connect does not throw.
                using (var tpmDevice = SelectTpmDevice())
                {
                    using (InitTpm(tpmDevice))
                    {
                    }
                }
            }
            catch (Exception e)
            {
                // A missing TPM is recognized only by this text in the message. Any other
                // exception is rethrown with its original stack.
                if (e.Message.Contains("TbsTpmNotFound"))
                {
                    throw new TpmNotFound();
                }
                throw;
            }
        }
        public static bool DoesHandleExistInTpm(uint handleId, Tpm2 tpm)
        {
            try
            {
                var persHandle = new TpmHandle(handleId);
                byte[] _;
                // ReadPublic throws when nothing is loaded at the handle, so any exception, of
                // whatever cause, counts as "handle not in use".
                tpm.ReadPublic(persHandle, out _, out _);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public static uint CreateCertsAndStoreHandle(Tpm2 tpm, ILogger logger)
        {
            // Create primary RSA storage key
            var primHandle = CreateRsaPrimaryKey(tpm, logger);

            // Create key used for signing and decryption
            var rightKey = CreateSigningDecryptionKey(tpm, primHandle, logger);

            // Get next available persistent handle
            var persistentHandle = NextPersistentHandle(tpm, logger);

            // Store the created key with the given persistent handle in TPM
            tpm._ExpectResponses(TpmRc.Success, TpmRc.NvSpace, TpmRc.NvDefined).EvictControl(
                new TpmHandle((uint)TpmRh.Owner),
                rightKey,
                persistentHandle);
            // _ExpectResponses stops NvSpace and NvDefined from throwing, so success has to be
            // read here, before FlushContext replaces the last-command status.
            var evictSucceeded = tpm._LastCommandSucceeded();
            // Only the transient copy of the child key is freed. The persisted copy stays at
            // persistentHandle.
            tpm.FlushContext(rightKey);

            // This checks the result of the evict, taken before the flush.
            if (evictSucceeded && tpm._LastCommandSucceeded())
            {
                logger.LogInformation("Success storing persistent handle in TPM: {PersistentHandleHandle}",
                    persistentHandle.handle);
            }
            else
            {
                throw new TpmHandleStoreError($"{persistentHandle.handle}");
            }

            return persistentHandle.handle;
        }

        public static uint GetTpmHandleId(AvDbContext avDbContext)
        {
            // All Anlagen rows are loaded into memory, and the first one with a positive
            // TpmHandleId wins.
            var handle = avDbContext.Anlagen.ToList().FirstOrDefault(a => a.TpmHandleId > 0)?.TpmHandleId;
            // When no row matches, handle is null, the null comparison is false, and the method
            // throws.
            if (handle > 0)
            {
                return (uint)handle;
            }

            throw new TpmHandleIdNotExists();
        }

        public static Tpm2Device SelectTpmDevice()
        {
            if (OperatingSystem.IsWindows())
            {
                return new TbsDevice();
            }

            return new LinuxTpmDevice();
        }

        public static Tpm2 InitTpm(Tpm2Device tpmDevice)
        {
            tpmDevice.Connect();

            return new Tpm2(tpmDevice);
        }

        public static void ClearPersistent(Tpm2 tpm, uint handleId)
        {
            // handleId is unsigned, so this only skips 0.
            if (handleId <= 0)
            {
                return;
            }

            var persHandle = new TpmHandle(handleId) { Auth = KeyRing.GetKeyBytes(KeyRing.Key.TpmAuthPassword) };
            // EvictControl on a handle that is already persistent, with that handle as both
            // arguments, removes it from TPM storage.
            tpm.EvictControl(new TpmHandle((uint)TpmRh.Owner), persHandle, persHandle);
        }

        private static TpmHandle CreateRsaPrimaryKey(Tpm2 tpm, ILogger logger)
        {
            logger.LogInformation("Creating primary RSA storage key");

            var storageKeyAuth = new SensitiveCreate(Globs.GetRandomBytes(32), null);

            var pubStorageKey = new TpmPublic(
                TpmAlgId.Sha256,
                ObjectAttr.Restricted | ObjectAttr.Decrypt | ObjectAttr.FixedParent | ObjectAttr.FixedTPM |
                ObjectAttr.UserWithAuth | ObjectAttr.SensitiveDataOrigin,
                null,
                new RsaParms(new SymDefObject(TpmAlgId.Aes, 128, TpmAlgId.Cfb), new NullAsymScheme(), 2048, 0),
                new Tpm2bPublicKeyRsa());

            var primKeyRandom = Globs.GetRandomBytes(32);

            // Selecting PCRs 0, 1 and 2 only affects the creation data, which is discarded below.
            // It does not bind the key to PCR values.
            var pcrs = new PcrSelection(TpmAlgId.Sha256, new uint[] { 0, 1, 2 }, 0);

            TpmHandle primHandle =
                tpm.CreatePrimary(new TpmHandle((uint)TpmRh.Owner),
                    storageKeyAuth,
                    pubStorageKey,
                    primKeyRandom,
                    new[] { pcrs },
                    out _,
                    out _,
                    out _,
                    out _);

            logger.LogInformation("Primary RSA storage key created");
            return primHandle;
        }

        private static TpmHandle CreateSigningDecryptionKey(Tpm2 tpm, TpmHandle primHandle, ILogger logger)
        {
            logger.LogInformation("Creating signing and decryption key");

            var userCertAuth = KeyRing.GetKeyBytes(KeyRing.Key.TpmAuthPassword);

            var pubCert = new TpmPublic(
                TpmAlgId.Sha256,
                ObjectAttr.Sign | ObjectAttr.Decrypt | ObjectAttr.FixedParent | ObjectAttr.FixedTPM |
                ObjectAttr.UserWithAuth | ObjectAttr.SensitiveDataOrigin,
                null,
                new RsaParms(
                    new SymDefObject(),
                    new NullAsymScheme(),
                    2048,
                    0),
                new Tpm2bPublicKeyRsa());

            var sensCert = new SensitiveCreate(userCertAuth, null);

            var pcrs = new PcrSelection(TpmAlgId.Sha256, new uint[] { 0, 1, 2 }, 0);

            TpmPrivate privCert = tpm.Create(
                primHandle,
                sensCert,
                pubCert,
                null,
                new[] { pcrs },
                out TpmPublic outPublic,
                out _,
                out _,
                out _);

            // Load returns a transient handle, which the caller makes persistent and then flushes.
            TpmHandle handle = tpm.Load(primHandle, privCert, outPublic);

            logger.LogInformation("Signing and decryption key created");
            return handle;
        }

        private static TpmHandle NextPersistentHandle(Tpm2 tpm, ILogger logger)
        {
            logger.LogInformation("Getting the next available persistent handle");

            // The search starts at the first persistent handle (0x81000000)
            var firstHandle = 2164260864u;
            var persistentHandle = GeneratePersistentHandle(ref firstHandle, Tpm2Lib.TpmHc.HswPersistentDynamic, tpm, logger);
            logger.LogInformation("Available handle found");
            return persistentHandle;
        }

        private static TpmHandle GeneratePersistentHandle(ref uint nextHandle, TpmHc last, Tpm2 tpm, ILogger logger)
        {
            // Probes handles one at a time until a free one is found or the limit is reached. For
            // example, if the first two handles are taken, the third is returned.
            while (nextHandle != (uint)last && DoesHandleExistInTpm(nextHandle, tpm))
            {
                nextHandle++;
            }

            // Reaching the limit means every handle below it is taken.
            if (nextHandle == (uint)last)
            {
                throw new TpmNoAvailableHandleExists();
            }

            // The post-increment only changes the local ref variable. The handle returned is the
            // free one that was found.
            return new TpmHandle(nextHandle++);
        }
    }
}
