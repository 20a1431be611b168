/*
 * Manages the value list of door types on top of the shared value-set manager, with change logging
 * and the pre-cache counter switched on. Stored labels that begin with "@@" are localization keys,
 * which are resolved through the environment's localizer when they are read.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.Extensions.Localization;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Resources.Localization;

namespace blueControlAPI.Datamodell.DataManager;

public class TuerartenManager : BaseWertemengenManager<Tuerart, WertemengeDTO>, ITuerartenManager
{
    public TuerartenManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
    }

    public override bool WriteAenderungsprotokoll => true;

    public override bool UsePreCacheCounter => true;

    public override async Task<string?> GetBezeichnungForIdAsync(long id)
    {
        var bezeichnung = await base.GetBezeichnungForIdAsync(id);
        // A label such as "@@Drehtuer" has its two-character prefix cut off, and "Drehtuer" is
        // looked up as a property name. Labels without the prefix are returned unchanged.
        if (!string.IsNullOrEmpty(bezeichnung) && bezeichnung.StartsWith("@@", StringComparison.Ordinal))
        {
            return ApiEnvironment.Loc.ValueForPropertyName(bezeichnung[2..]);
        }
        return bezeichnung;
    }

    public override async Task<long?> GetOrAddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal? principal, bool withTransaction = true)
    {
        // The base helper does the lookup or insert. ValueForPropertyName is passed in as its
        // translation step.
        return await GetOrAddIdForOptionallyTranslatedBezeichnungAsync((loc, b) =>
        {
            return loc.ValueForPropertyName(b);
        }, bezeichnung, principal, withTransaction);
    }

    public async Task<IEnumerable<KeyValuePair<long?, string?>>> GetTuerartIdToBezeichnungMappingsAsync()
    {
        // Unlike GetBezeichnungForIdAsync, this removes every "@@" in the label and resolves it
        // with ValueForKey. It does this for every row, whether or not the label carries the
        // prefix.
        var liste = await this.EntityDbSet.Select(ta => new KeyValuePair<long?, string?>(ta.Id, ApiEnvironment.Loc.ValueForKey(ta.Bezeichnung.Replace("@@","")))).ToListAsync();
        return liste;
    }

}
