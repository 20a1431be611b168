/*
 * Declares access to AvLizenz records without building on IBaseDataManager. It provides an
 * activity check, a queryable base, lookups by id or Modulnummer, a paged list filtered by a list
 * of Modulnummern, add and delete.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Anlagenverwaltung.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.DataManager;

public interface IAvLizenzenManager
{
    bool AnlagenverwaltungIsActive();

    /// <summary>
    /// Exposed as an IQueryable, so callers can add LINQ operators before the query is executed.
    /// </summary>
    IQueryable<AvLizenz> EntityQueryBase { get; }

    AvLizenz? GetById(long id);

    AvLizenzDTO? GetByIdDto(long id);

    AvLizenzDTO? GetLizenzByModulnummer(LizenzDTO.Modulnummern modulnummer);

    Task<AvLizenzDTO?> GetLizenzByModulnummerAsync(LizenzDTO.Modulnummern modulnummer);

    PagedResult<AvLizenzDTO> GetItems(int page, int pageSize, List<LizenzDTO.Modulnummern> modulnummern, string sortBy, SortType sort);

    AvLizenzDTO? Add(AvLizenzDTO entity, IBlueControlPrincipal principal);

    void Delete(long id);
}
