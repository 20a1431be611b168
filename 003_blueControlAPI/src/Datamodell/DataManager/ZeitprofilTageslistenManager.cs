/*
 * Manages ZeitprofilTagesliste records on top of BaseDataManager. It adds queries by
 * ZeitprofilHeaderId, sorted by TageslistenNummer, and overrides hooks that the base runs around
 * add, update and delete. Adding rejects a TageslistenNummer above MaxZpTlNummer. Update and
 * delete reject entries whose header id is 1.
 */
using System.Globalization;

namespace blueControlAPI.Datamodell.DataManager;

public class ZeitprofilTageslistenManager : BaseDataManager<ZeitprofilTagesliste, ZeitprofilTageslisteDTO>, IZeitprofilTageslistenManager
{
    #region class variables 
    /// <summary>
    /// Inclusive upper bound checked only on add: 5 passes and 6 throws. No lower bound is checked
    /// here.
    /// </summary>
    private const int MaxZpTlNummer = 5;
    #endregion

    #region constructor 
    public ZeitprofilTageslistenManager(IApiEnvironment apiEnv) : base(apiEnv){}
    #endregion

    #region properties overridden
    public override bool WriteAenderungsprotokoll => true;
    public override bool UsePreCacheCounter => true;
    #endregion  

    #region getters
    public List<ZeitprofilTageslisteDTO> GetByZpHeaderId(long id) => EntityDtoQueryBase.Where(e => e.ZeitprofilHeaderId == id)
                                                                                       .OrderBy(e => e.TageslistenNummer).ToList();
    public async Task<List<ZeitprofilTageslisteDTO>> GetByZpHeaderIdAsync(long id) => await EntityDtoQueryBase.Where(e => e.ZeitprofilHeaderId == id).OrderBy(e => e.TageslistenNummer).ToListAsync();

    /// <summary>
    /// Entries from all given headers are merged and ordered only by TageslistenNummer, so lists of
    /// different headers interleave. An empty ids collection yields an empty list.
    /// </summary>
    public async Task<List<ZeitprofilTageslisteDTO>> GetByZpHeaderIdsAsync(IReadOnlyCollection<long> ids) => await EntityDtoQueryBase.Where(e => ids.Contains(e.ZeitprofilHeaderId)).OrderBy(e => e.TageslistenNummer).ToListAsync();
    #endregion

    #region protected helper methods
    protected override string SetProtokollIndexBezeichnung(ZeitprofilTagesliste entity, AktionsTyp aktionsTyp)
    {
        // The label reads header fields, so the reference is loaded first. If the header is still
        // null, the label is empty.
        DbContext.EnsureReferenceLoaded(entity, e => e.ZeitprofilHeader);
        // Invariant culture keeps the number formatting the same on every server. For example,
        // header "A" with number 7 and list 3 gives "A, 7, @@Tagesliste 3".
        return entity.ZeitprofilHeader != null ? string.Create(CultureInfo.InvariantCulture, $"{entity.ZeitprofilHeader.Bezeichnung}, {entity.ZeitprofilHeader.Zeitprofilnummer}, @@Tagesliste {entity.TageslistenNummer}") : "";
    }
    
    protected override Task ChangeEntityBeforeAddingAsync(ZeitprofilTagesliste entity, IBlueControlPrincipal principal)
    {
        if(entity != null)
        {
            if (entity.TageslistenNummer > MaxZpTlNummer)
                throw new MaxZpTlNumberExceeded();
        }

        return Task.CompletedTask;
    }
    
    protected override Task CheckEntityBeforeUpdateAsync(ZeitprofilTageslisteDTO entity, ZeitprofilTagesliste entityDb, bool specialFlag, IBlueControlPrincipal principal)
    {
        // The stored value is checked rather than the incoming DTO, so the DTO's header id has no
        // effect on this lock.
        if (entityDb.ZeitprofilHeaderId == 1L)
            throw new RecordLockedForUpdate();

        return Task.CompletedTask;
    }
    
    protected override Task<bool> CheckEntityBeforeDeleteAsync(ZeitprofilTagesliste entity, IBlueControlPrincipal principal)
    {
        // A null entity passes without a check.
        if (entity != null)
        {
            if (entity.ZeitprofilHeaderId == 1L)
                throw new DeleteZPNotAllowed();
        }
        return Task.FromResult(false);
    }
    #endregion
}
