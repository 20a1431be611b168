/*
 * Declares access to Anlage records: lookups by id in sync, async and DTO forms, lists, paging,
 * add, update and delete. It also builds an ApiDbContext for an Anlage and stores or reads the
 * Anlage's database key as bytes.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Anlagenverwaltung.Datamodell.DTO;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.DataManager;

public interface IAnlagenManager
{
    string GetConnectionString(long datenbankId);

    ApiDbContext BuildApiDbContext(Anlage anlage);

    ApiDbContext BuildApiDbContext(Anlage anlage, string connectionString);

    Anlage? GetById(long id);

    Task<Anlage?> GetByIdAsync(long id);

    Task<AnlageDTO?> GetByIdDtoAsync(long id);

    List<Anlage> GetList();

    Task<List<Anlage>> GetListAsync();

    bool ContainsDemoAnlage();

    Task<List<long>> GetIdsAsync();

    Task<PagedResult<AnlageDTO>> GetItemsAsync(int page, int pageSize, string sortBy, SortType sort, string filter);

    Task AddAsync(AnlageDTO entity, IBlueControlPrincipal principal);

    Task UpdateAsync(long id, AnlageDTO entity, IBlueControlPrincipal principal);

    void Delete(long id);

    /// <summary>
    /// Takes the raw key bytes with the encryption type that applies to them; replaceIfExists is
    /// false unless passed, and the call returns a bool.
    /// </summary>
    bool AddAnlageDbKey(byte[] dbKey, AnlageDTO.DbKeyEncryptionType encryptionType, long anlageId, bool replaceIfExists = false);

    byte[]? GetAnlageDbKey(Anlage anlage);
}
