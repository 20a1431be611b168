/*
 * Reads Kryptokey rows from the database context, either as a sorted, optionally filtered list or
 * as a single entry for one key and version. A KeyNo value is first turned into its string form
 * with GetOriginalName, because the KeyId column is compared against that string and not against
 * the KeyNo itself.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Resources.Localization;
using blueControlAPI.WhComm.KeyStorage;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager;

public class KryptokeysManager :
    BaseDataManager<Kryptokey, KryptokeyDTO>, IKryptokeysManager
{
    public KryptokeysManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
    }

    public async Task<List<Kryptokey>> GetKeysAsync(KeyNo? keyId = null, int? version = null)
    {
        // Each filter is added only when its argument has a value, so calling with both null
        // returns every key. Sorting by KeyId and then Version gives a fixed order, for example
        // key A version 1, A 2, then B 1.
        return await DbContext.Kryptokeys
            // Ggf Parameter in Abfrage einbinden
            .IfHasValueThenWhere(keyId, e => { var originalName = e.GetOriginalName(); return e => e.KeyId == originalName; })
            .IfHasValueThenWhere(version, version => e => e.Version == version)
            .OrderBy(e => e.KeyId)
            // Letzte Sortierung (für Erhalt der Seiten bei erneutem Laden)
            .ThenBy(e => e.Version)
            .ToListAsync();
    }

    public async Task<Kryptokey?> GetKeyAsync(KeyNo keyId, int version)
    {
        // The name is computed before the query so the database comparison uses a plain string
        // value.
        var keyIdString = keyId.GetOriginalName();
        // Returns null when no row matches both the key and the version.
        var key = await EntityQueryBase.FirstOrDefaultAsync(e => e.KeyId == keyIdString && e.Version == version);
        return key;
    }
}
