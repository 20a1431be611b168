/*
 * Re-encrypts every entity column that uses an EncryptionConverter by rewriting all rows under a
 * temporary provider that reads old or new ciphertext and always writes with the new key.
 * RecryptDatabaseAsync can switch the recovery model to Simple, swaps the context's provider, and
 * runs the generic per-entity handler through reflection for each affected entity type.
 * HandleEntityAsync walks the rows in Id order in batches and saves each batch. Once all entities
 * are done, the context keeps only the new provider and the original recovery model is restored.
 */
using System.Data;
using System.Reflection;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.DbColumnEncryption.Converter;
using blueControlAPI.Helper.DbColumnEncryption.Providers;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Resources.Localization;
using blueControlAPI.SignalR.Progress;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.Localization;
using Microsoft.SqlServer.Management.Smo;

namespace blueControlAPI.Worker
{
    /// <summary>
    /// The worker class for recrypting the database.
    /// </summary>
    internal sealed class RecryptDatabaseWorker
    {
        /// <summary>
        /// The type argument is dropped by GetGenericMethodDefinition, so MakeGenericMethod can
        /// close this definition over any entity's ClrType at runtime.
        /// </summary>
        private static readonly MethodInfo HandleEntityAsyncMethodInfo = new Func<ApiDbContext, IEntityType, List<IProperty>, ProgressStep, Func<ProgressStep, Task>?, Task>(HandleEntityAsync<Person>)
                                                                            .Method.GetGenericMethodDefinition();

        private const int BatchSize = 1000;


        /// <summary>
        /// Recrypts the database.
        /// </summary>
        /// <param name="loc">The localizer.</param>
        /// <param name="apiDbContext">The database context.</param>
        /// <param name="newKey">The new key to use. If null or empty, the database will be recrypted with no key.</param>
        /// <param name="keepRecoveryModel">If true, the recovery model will be kept. If false, the recovery model will be set to simple for the time of the recrypt.</param>
        /// <param name="onProgress">The progress callback.</param>
        public async Task RecryptDatabaseAsync(IStringLocalizer<L10n> loc, ApiDbContext apiDbContext, byte[] newKey, bool keepRecoveryModel, Func<ProgressStep, Task>? onProgress = null)
        {
            // This default is only read when keepRecoveryModel is true, and in that case the
            // recovery model is never changed.
            var originalRecoveryModel = RecoveryModel.Full;
            if (!keepRecoveryModel)
            {
                // The returned model is kept so it can be restored once all entities are
                // rewritten.
                originalRecoveryModel = await BackupDatabaseWorker.SetRecoveryModelAsync(apiDbContext, RecoveryModel.Simple);
            }

            var oldEncryption    = apiDbContext.DbColumnEncryption;
            // A null or empty key fails the length pattern and selects the provider without
            // encryption, so a database can be decrypted completely.
            DbColumnEncryptionProvider newEncryption = newKey is { Length: > 0 } ? new Aesgcm128DbColumnEncryptionProvider(newKey) : new NoDbColumnEncryptionProvider();
            // While the run is in progress, reads fall back to the new provider if the old one
            // fails, so rows already rewritten with the new key can still be loaded.
            apiDbContext.DbColumnEncryption = new DbColumnChangeEncryptionProvider(oldEncryption, newEncryption);

            List<(IEntityType entityType, List<IProperty> zuVerschluesselndeProperties)> filteredEntities = apiDbContext.Model.GetEntityTypes()
                .Select(entityType => (entityType, zuVerschluesselndeProperties: entityType.GetProperties().Where(p => p.GetValueConverter() is EncryptionConverter).ToList()))
                .Where(t => t.zuVerschluesselndeProperties.Count > 0)
                .ToList();
            // There is one main step per entity type that has at least one encrypted property.
            var progressStep = new ProgressStep(filteredEntities.Count, 0, loc.ValueForKey(L10n.Recrypt));
            foreach ((IEntityType entityType, var zuVerschluesselndeProperties) in filteredEntities)
            {
                if (onProgress != null)
                {
                    progressStep.CurrentStep++;
                    await onProgress(progressStep);
                }

                // Invoke returns the Task from HandleEntityAsync, which is awaited so entity types
                // are processed one after another.
                await (Task) HandleEntityAsyncMethodInfo.MakeGenericMethod(entityType.ClrType).Invoke(null, [apiDbContext, entityType, zuVerschluesselndeProperties, progressStep, onProgress])!;
            }

            apiDbContext.DbColumnEncryption = newEncryption;
            if (!keepRecoveryModel)
            {
                await BackupDatabaseWorker.SetRecoveryModelAsync(apiDbContext, originalRecoveryModel);
            }

            if (onProgress != null)
            {
                progressStep.SetFinishedWithMessage("");
                await onProgress(progressStep);
            }
        }

        /// <summary>
        /// All rows of one entity are loaded, their encrypted properties are marked as changed, and
        /// they are saved. The converter then writes each value again with the new provider.
        /// </summary>
        private static async Task HandleEntityAsync<T>(ApiDbContext apiDbContext, IEntityType entityType, List<IProperty> zuVerschluesselndeProperties, ProgressStep progressStep, Func<ProgressStep, Task>? onProgress) where T : BaseDataFields
        {
            var queryable = apiDbContext.GetQueryable<T>(entityType);
            if (onProgress != null)
            {
                var anzahl = await queryable.CountAsync();
                // The with expression gives this method its own copy for sub-step counting, so the
                // caller's step keeps only its main-step state.
                progressStep = progressStep with {CurrentSubStep = 0, TotalSubSteps = anzahl};
            }

            // The cast to long? makes an empty table yield null here instead of throwing.
            long? firstId = await queryable.MinAsync(e => (long?) e.Id);
            if (firstId == null)
            {
                return;
            }

            long minId = firstId.Value;
            List<T> nextBatch;
            do
            {
                // Paging by Id uses keyset paging, which stays correct while rows are being
                // updated.
                nextBatch = await queryable.Where(e => e.Id >= minId)
                    .OrderBy(e => e.Id)
                    .Take(BatchSize)
                    .ToListAsync();
                if (nextBatch.Count < 1)
                {
                    break;
                }

                // For a batch with Ids 5 to 1004, the next query starts at 1005.
                minId = nextBatch.Last().Id + 1;


                foreach (T element in nextBatch)
                {
                    var entityEntry = apiDbContext.Entry(element);
                    foreach (var propertyEntry in zuVerschluesselndeProperties.Select(zuVerschluesselndeProperty => entityEntry.Property(zuVerschluesselndeProperty)))
                    {
                        // Setting the original value to null makes the loaded plaintext differ
                        // from the snapshot, so SaveChanges writes the property back through the
                        // converter.
                        propertyEntry.OriginalValue = null;
                    }
                }


                // Each batch is saved separately, so a failure keeps the batches already
                // committed.
                await apiDbContext.SaveChangesAsync();
                if (onProgress != null)
                {
                    progressStep.CurrentSubStep += nextBatch.Count;
                    await onProgress(progressStep.CopyWithSubProgressScaledIntoTotal());
                }
            } while (nextBatch.Count == BatchSize);
        }

        private sealed class DbColumnChangeEncryptionProvider : DbColumnEncryptionProvider
        {
            private readonly DbColumnEncryptionProvider oldEncryptionProvider;
            private readonly DbColumnEncryptionProvider newEncryptionProvider;

            public DbColumnChangeEncryptionProvider(DbColumnEncryptionProvider oldEncryptionProvider, DbColumnEncryptionProvider newEncryptionProvider)
            {
                this.oldEncryptionProvider = oldEncryptionProvider;
                this.newEncryptionProvider = newEncryptionProvider;
            }

            public override string Decrypt(string dataToDecrypt)
            {
                try
                {
                    return oldEncryptionProvider.Decrypt(dataToDecrypt);
                }
                catch (Exception oldProviderError)
                {
                    try
                    {
                        return newEncryptionProvider.Decrypt(dataToDecrypt);
                    }
                    catch (Exception newProviderError)
                    {
                        // Both exceptions are kept so the caller can see why each provider
                        // rejected the value.
                        throw new AggregateException(oldProviderError, newProviderError);
                    }
                }
            }

            public override string Encrypt(string dataToEncrypt)
            {
                // Writes always use the new provider, so every saved value ends up under the new
                // key.
                return newEncryptionProvider.Encrypt(dataToEncrypt);
            }
        }
    }
}
