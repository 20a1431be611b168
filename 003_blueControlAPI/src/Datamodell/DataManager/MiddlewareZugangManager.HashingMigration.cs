using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.Extensions;
using System.Runtime.CompilerServices;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Helper.Passwort;
using Microsoft.AspNetCore.Identity;

namespace blueControlAPI.Datamodell.DataManager;

public partial class MiddlewareZugangManager
{
    /// <summary>
    /// Stored values longer than this are treated as legacy encrypted tokens, shorter or equal ones
    /// as hashes.
    /// </summary>
    internal static readonly int TokenHashLength = Hash.GetPasswordHasherV3HashLength();

    /// <summary>
    /// Validates a token against a middleware account and performs optional re-hash migration.
    ///
    /// Handles three token states:
    /// 1. Legacy encrypted tokens (longer than the hash length) - decrypt and rehash
    /// 2. Hashed tokens (up to the hash length) - verify directly
    /// 3. Invalid/undecryptable tokens - fail gracefully
    ///
    /// Migrates legacy hashes to latest PasswordHasher format on successful verification.
    /// </summary>
    /// <param name="dbContext">Database context for persistence of token migrations.</param>
    /// <param name="passwordHasher">Password hasher used for token verification and rehashing.</param>
    /// <param name="middlewareZugang">Account containing the stored token hash.</param>
    /// <param name="token">Plain text token to validate against the stored hash.</param>
    /// <returns>True on successful verification with support for rehashing to latest format.</returns>
    public static async Task<bool> ValidateTokenAsync(
        ApiDbContext dbContext,
        IPasswordHasher<MiddlewareZugang> passwordHasher,
        MiddlewareZugang middlewareZugang,
        string token)
    {
        var needsMigration = false;

        // Legacy tokens (historical format) were longer - decrypt and re-hash before verification
        if (!string.IsNullOrEmpty(middlewareZugang.Token) &&
            middlewareZugang.Token.Length > TokenHashLength)
        {
            needsMigration = true;
            try
            {
                // Rehashing the decrypted value before verification lets legacy tokens pass
                // through the same verify path as hashed ones.
                var decryptedToken = dbContext.DbColumnEncryption.Decrypt(middlewareZugang.Token);
                middlewareZugang.Token = passwordHasher.HashPassword(middlewareZugang, decryptedToken);
            }
            catch
            {
                // Fallback for undecryptable legacy tokens - will fail verification below
                middlewareZugang.Token = "InvalidToken";
            }
        }

        // Verify against hashed token
        var result = passwordHasher.VerifyHashedPassword(middlewareZugang, middlewareZugang.Token, token);

        // If successful but legacy format, re-hash to current standard
        if (result == PasswordVerificationResult.SuccessRehashNeeded)
        {
            needsMigration = true;
            // Rehashed with the presented token, which verification has just matched.
            middlewareZugang.Token = passwordHasher.HashPassword(middlewareZugang, token);
        }

        // Persist token format changes once the token has been verified
        if (needsMigration && result is PasswordVerificationResult.Success or PasswordVerificationResult.SuccessRehashNeeded)
        {
            dbContext.MiddlewareZugaenge.Update(middlewareZugang);
            // The change is saved under the user with id 1, because this static path has no caller
            // principal.
            await dbContext.SaveChangesAsync(await dbContext.Benutzer.FindAsync(1L));
        }

        return result is PasswordVerificationResult.Success or PasswordVerificationResult.SuccessRehashNeeded;
    }

    /// <summary>
    /// Batch migration for older MiddlewareZugaenge whose tokens are still stored DB column encrypted.
    /// Migrates encrypted tokens to hash format in batches.
    /// </summary>
    public async Task MigrateEncryptedTokensAsync()
    {
        var dbColumnEncryption = DbContext.DbColumnEncryption;
        // Without a key store there is nothing to decrypt, so legacy tokens stay untouched until
        // validation.
        if (dbColumnEncryption == null || !ApiEnvironment.GetAnlage().DbKeyStoreInitialized)
            // If no encryption provider is configured, there are no encrypted tokens to migrate
            return;

        // Query for legacy tokens directly (only query tokens that need migration)
        var batchQuery = EntityDbSet
            .Where(mz => !string.IsNullOrEmpty(mz.Token) && mz.Token.Length > TokenHashLength)
            .Take(1000);

        // Process all legacy tokens found
        while (true)
        {
            // Snapshot current batch
            var batch = await batchQuery.SafeToListAsync();
            
            // Null or empty batch indicates no more legacy tokens found
            if (batch == null || batch.Count == 0)
                break;
 
            // Migrate batch: decrypt, then hash to new format
            foreach (var mz in batch)
            {
                try
                {
                    var decryptedToken = dbColumnEncryption.Decrypt(mz.Token);
                    mz.Token = _passwordHasher.HashPassword(mz, decryptedToken);
                }
                catch
                {
                    // Fallback for undecryptable legacy tokens - will fail later verification
                    mz.Token = "InvalidToken";
                }
            }
            
            // Persist batch changes
            EntityDbSet.UpdateRange(batch);
            await DbContext.SaveChangesAsync(ApiEnvironment.GetUser());

            // Continue loop to check if query still has legacy tokens
            // (will be empty if all were in this batch)
        }
    }
}
