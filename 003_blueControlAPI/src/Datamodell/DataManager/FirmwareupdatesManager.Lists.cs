using System.Globalization;
using System.Linq.Expressions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using LinqKit;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

/// <summary>
/// The update lists of this version's model: an update fits a device when one of its compatibility
/// rows names the device's hardware version (system id, type id, iteration); a compatibility row
/// with system id 0 names a whole hardware type (the type id is a HardwareTyp value).
/// </summary>
public partial class FirmwareupdatesManager
{
    /// <summary>
    /// One row per applicable compatibility entry (minimum BC version met) that matches one of the
    /// given hardware versions or, with a category, one of the category's hardware types. With
    /// neither, the page is empty. Release notes come in the UI language (English when there is no
    /// text for it); AffectedKomponentenCount counts the door components (or their control units)
    /// with that hardware.
    /// </summary>
    public async Task<PagedResult<FirmwareupdateInfoDTO>> GetAvailableUpdatesAsync(HardwareTypKategorie? hardwareTypKategorie, IReadOnlyCollection<HardwareVersionDTO> hardwareVersions, string? filterText, string? sortBy, SortType sort, int page, int pageSize)
    {
        ExpressionStarter<FirmwareupdateKompatibilitaet>? predicate = GetHardwareVersionPredicate(hardwareVersions ?? []);
        if (hardwareTypKategorie is not null)
        {
            var typIds = GetHardwareTypen(hardwareTypKategorie.Value).Select(typ => (int)typ).ToList();
            Expression<Func<FirmwareupdateKompatibilitaet, bool>> typPredicate = fwk => fwk.HwVersionSystemId == 0 && typIds.Contains(fwk.HwVersionTypId);
            predicate = predicate is null ? PredicateBuilder.New(typPredicate) : predicate.Or(typPredicate);
        }

        if (predicate is null)
        {
            return new PagedResult<FirmwareupdateInfoDTO>([], page, pageSize, 0);
        }

        var sprache = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        var tuerkomponenten = _tuerkomponentenManager.EntityQueryBase;
        var items = DbContext.FirmwareupdateKompatibilitaeten
            .Where(UpdatePredicateFor(null, null))
            .Where(predicate)
            .Select(fwk => new FirmwareupdateInfoDTO
            {
                Id = fwk.FirmwareupdateId,
                HwVersionSystemId = fwk.HwVersionSystemId,
                HwVersionTypId = fwk.HwVersionTypId,
                HwVersionIteration = fwk.HwVersionIteration,
                FwVersionMajor = fwk.Firmwareupdate!.FwVersionMajor,
                FwVersionMinor = fwk.Firmwareupdate.FwVersionMinor,
                FwVersionPatch = fwk.Firmwareupdate.FwVersionPatch,
                MinBcVersionMajor = fwk.Firmwareupdate.MinBcVersionMajor,
                MinBcVersionMinor = fwk.Firmwareupdate.MinBcVersionMinor,
                MinBcVersionPatch = fwk.Firmwareupdate.MinBcVersionPatch,
                ReleaseDate = fwk.Firmwareupdate.ZeitstempelBuild,
                CriticalUpdate = fwk.Firmwareupdate.CriticalUpdate,
                ReleaseNotes = sprache == "de" ? fwk.Firmwareupdate.ReleaseNotesDe
                    : sprache == "es" ? fwk.Firmwareupdate.ReleaseNotesEs
                    : sprache == "fr" ? fwk.Firmwareupdate.ReleaseNotesFr
                    : sprache == "nl" ? fwk.Firmwareupdate.ReleaseNotesNl
                    : sprache == "pl" ? fwk.Firmwareupdate.ReleaseNotesPl
                    : fwk.Firmwareupdate.ReleaseNotesEn,
                AffectedKomponentenCount = tuerkomponenten.Count(tk =>
                    (tk.HardwareversionSystemId == fwk.HwVersionSystemId && tk.HardwareversionTypId == fwk.HwVersionTypId && tk.HardwareversionIteration == fwk.HwVersionIteration)
                    || (tk.HardwareversionSystemIdSteuereinheit == fwk.HwVersionSystemId && tk.HardwareversionTypIdSteuereinheit == fwk.HwVersionTypId && tk.HardwareversionIterationSteuereinheit == fwk.HwVersionIteration)),
            });

        return await items.GetPagedResultAsync(page, pageSize, sortBy, sort);
    }

    /// <summary>
    /// total: the applicable compatibility entries (as FwUpdatesFor without versions);
    /// programmiergeraeteOnline: the programming devices and tuerkomponenten: the door components
    /// whose update-available flag is set.
    /// </summary>
    public async Task<(int total, int programmiergeraeteOnline, int tuerkomponenten)> UpdateableComponentsCountsAsync()
    {
        int total = await DbContext.FirmwareupdateKompatibilitaeten.CountAsync(UpdatePredicateFor(null, null));
        int programmiergeraeteOnline = await ApiEnvironment.ResolveService<IProgrammiergeraeteManager>().EntityQueryBase
            .CountAsync(pg => pg.FirmwareupdateAvailable);
        int tuerkomponenten = await _tuerkomponentenManager.EntityQueryBase
            .CountAsync(tk => tk.FirmwareupdateAvailable == true);
        return (total, programmiergeraeteOnline, tuerkomponenten);
    }

    /// <summary>
    /// Door components whose own or control unit hardware one of the update's compatibility rows
    /// names, optionally only online or only offline ones, filtered by the door components' text
    /// filter.
    /// </summary>
    public async Task<PagedResult<TuerkomponenteKurzDTO>> GetAffectedTuerkomponentenAsync(long firmwareupdateId, bool? onlineKomponente, string? sortBy, SortType sort, int page, int pageSize, string filterText)
    {
        var query = AffectedTuerkomponentenQuery(firmwareupdateId, filterText)
            .IfWhere(onlineKomponente is not null, () => tk => tk.OnlineKomponente == onlineKomponente);

        return await PagedResult<TuerkomponenteKurzDTO>.GetPagedResultAsync(Mapper, query, page, pageSize, sortBy, sort);
    }

    /// <summary>
    /// Touch terminals whose hardware one of the update's compatibility rows names, filtered by the
    /// text filter of their door components.
    /// </summary>
    public async Task<PagedResult<TouchTerminalKurzDTO>> GetAffectedTouchTerminalsAsync(long firmwareupdateId, string? sortBy, SortType sort, int page, int pageSize, string filterText)
    {
        var kompatibilitaeten = DbContext.FirmwareupdateKompatibilitaeten.Where(fwk => fwk.FirmwareupdateId == firmwareupdateId);
        var query = FilterTuerkomponentenByText(_tuerkomponentenManager.EntityQueryBase, filterText)
            .Where(tk => tk.TouchTerminal != null && kompatibilitaeten.Any(fwk =>
                fwk.HwVersionSystemId == tk.TouchTerminal.HardwareversionSystemId
                && fwk.HwVersionTypId == tk.TouchTerminal.HardwareversionTypId
                && fwk.HwVersionIteration == tk.TouchTerminal.HardwareversionIteration))
            .Select(tk => tk.TouchTerminal!);

        return await PagedResult<TouchTerminalKurzDTO>.GetPagedResultAsync(Mapper, query, page, pageSize, sortBy, sort);
    }

    /// <summary>
    /// ZKZs whose own hardware or the hardware of one of their modules one of the update's
    /// compatibility rows names, filtered by the ZKZ search field.
    /// </summary>
    public async Task<PagedResult<ZkzKurzDTO>> GetAffectedZkzsAsync(long firmwareupdateId, string? sortBy, SortType sort, int page, int pageSize, string filterText)
    {
        var zkzManager = ApiEnvironment.ResolveService<IZkzManager>();
        var kompatibilitaeten = DbContext.FirmwareupdateKompatibilitaeten.Where(fwk => fwk.FirmwareupdateId == firmwareupdateId);
        var query = zkzManager.EntityQueryBase.Where(zkz => kompatibilitaeten.Any(fwk =>
            (fwk.HwVersionSystemId == zkz.HardwareversionSystemId && fwk.HwVersionTypId == zkz.HardwareversionTypId && fwk.HwVersionIteration == zkz.HardwareversionIteration)
            || (fwk.HwVersionSystemId == zkz.Modul1.HardwareversionSystemId && fwk.HwVersionTypId == zkz.Modul1.HardwareversionTypId && fwk.HwVersionIteration == zkz.Modul1.HardwareversionIteration)
            || (fwk.HwVersionSystemId == zkz.Modul2.HardwareversionSystemId && fwk.HwVersionTypId == zkz.Modul2.HardwareversionTypId && fwk.HwVersionIteration == zkz.Modul2.HardwareversionIteration)
            || (fwk.HwVersionSystemId == zkz.Modul3.HardwareversionSystemId && fwk.HwVersionTypId == zkz.Modul3.HardwareversionTypId && fwk.HwVersionIteration == zkz.Modul3.HardwareversionIteration)));
        if (!string.IsNullOrEmpty(filterText))
        {
            query = query.ContainsByField(zkzManager.SearchFieldTyp, filterText);
        }

        return await PagedResult<ZkzKurzDTO>.GetPagedResultAsync(Mapper, query, page, pageSize, sortBy, sort);
    }

    private IQueryable<Tuerkomponente> AffectedTuerkomponentenQuery(long firmwareupdateId, string filterText)
    {
        var kompatibilitaeten = DbContext.FirmwareupdateKompatibilitaeten.Where(fwk => fwk.FirmwareupdateId == firmwareupdateId);
        return FilterTuerkomponentenByText(_tuerkomponentenManager.EntityQueryBase, filterText)
            .Where(tk => kompatibilitaeten.Any(fwk =>
                (fwk.HwVersionSystemId == tk.HardwareversionSystemId && fwk.HwVersionTypId == tk.HardwareversionTypId && fwk.HwVersionIteration == tk.HardwareversionIteration)
                || (fwk.HwVersionSystemId == tk.HardwareversionSystemIdSteuereinheit && fwk.HwVersionTypId == tk.HardwareversionTypIdSteuereinheit && fwk.HwVersionIteration == tk.HardwareversionIterationSteuereinheit)));
    }

    private IQueryable<Tuerkomponente> FilterTuerkomponentenByText(IQueryable<Tuerkomponente> query, string? filterText)
        => string.IsNullOrEmpty(filterText)
            ? query
            : query.Where(_tuerkomponentenManager.BuildFilterPredicateByText(ApiEnvironment, filterText, true));
}
