/*
 * Manages field control entries per object, and these can only be changed: add and delete return a
 * completed task without touching the database. Reads return the entries for one object id, a
 * single entry by object and field id, license-filtered pages, or all entries changed since the
 * earliest supplied date. Change logging is on, and log entries are indexed by object id and field
 * name.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.EntityFrameworkCore;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Datamodell.DataManager;
public class FeldsteuerungManager : BaseDataManager<Feldsteuerung, FeldsteuerungDTO>,
    IFeldsteuerungManager
{
    private readonly ILizenzenManager _lizenzenManager;

    public FeldsteuerungManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
        _lizenzenManager = apiEnvironment.ResolveService<ILizenzenManager>();
        // The get-only override is assigned in the constructor, so the property reports true for
        // every instance.
        WriteAenderungsprotokoll = true;
    }

    public override bool WriteAenderungsprotokoll { get; }

    protected override string SetProtokollIndexBezeichnung(Feldsteuerung entity, GlobalEnums.AktionsTyp aktionsTyp)
    {
        if (entity == null)
        {
            return "";
        }

        // The enum is cast to its number. For example, ObjektId with value 3 and FeldBezeichnung
        // "Name" give "3 - Name".
        return $"{(long)entity.ObjektId} - {entity.FeldBezeichnung}";
    }

    public async Task<List<FeldsteuerungDTO>> GetFelderToObjektIdAsync(FeldsteuerungDTO.FeldsteuerungObjektId id)
    {
        var result = await EntityDtoQueryBase.Where(e => e.ObjektId == id).ToListAsync();
        return result;
    }

    public FeldsteuerungDTO? GetByObjektIdAndFeldId(FeldsteuerungDTO.FeldsteuerungObjektId objektId, long feldId)
    {
        // Projects to DTOs first and then filters on DTO properties. Returns null when no entry
        // matches.
        return DbContext.Feldsteuerung.ProjectTo<FeldsteuerungDTO>(ApiEnvironment.Mapper.ConfigurationProvider).FirstOrDefault(e => e.ObjektId == objektId && e.FeldId == feldId);
    }

    public PagedResult<FeldsteuerungDTO> GetItems(int page, int pageSize, List<FeldsteuerungDTO.FeldsteuerungObjektId>? objektIds, string sortBy, SortType sort, bool matchBasislizenz = true)
    {
        IQueryable<Feldsteuerung> query = DbContext.Feldsteuerung;
        // A null or empty list means no restriction by object.
        if (objektIds != null && objektIds.Count > 0)
        {
            query = query.Where(e => objektIds.Contains(e.ObjektId));
        }
        if (matchBasislizenz)
        {
            var basis = _lizenzenManager.GetBasislizenz();
            // Keeps only entries whose flag for the current base license is true. Any other
            // license value throws LicenceBasislizenzNotFound.
            query = basis switch
            {
                LizenzDTO.Basislizenzen.Basic => query.Where(it => it.Basic == true),
                LizenzDTO.Basislizenzen.Advanced => query.Where(it => it.Advanced == true),
                LizenzDTO.Basislizenzen.Ultimate => query.Where(it => it.Ultimate == true),
                _ => throw new LicenceBasislizenzNotFound(),
            };
        }
        var result = PagedResult<FeldsteuerungDTO>.GetPagedResult(Mapper, query, page, pageSize, sortBy, sort);
        return result;
    }

    public override List<FeldsteuerungDTO> GetByIdAndChangeDate(List<long> idList, List<DateTime?> geaendertList)
    {
        if (idList == null || geaendertList == null)
        {
            return new List<FeldsteuerungDTO>();
        }

        // Only the earliest date matters, and idList is not used for filtering. A null entry
        // becomes DateTime.MinValue and an empty list defaults to it, so either case returns every
        // entry. Otherwise, dates t1 earlier than t2 return all entries changed at or after t1.
        var smallest = geaendertList.Select(e => e.GetValueOrDefault()).DefaultIfEmpty(DateTime.MinValue).Min();
        return DbContext.Feldsteuerung
            .Where(e => e.Geaendert >= smallest)
            .ProjectTo<FeldsteuerungDTO>(ApiEnvironment.Mapper.ConfigurationProvider).ToList();
    }

    /// <summary>
    /// The entity is not saved, so its Id and state stay as the caller left them.
    /// </summary>
    public override Task AddAsync(Feldsteuerung entity, IBlueControlPrincipal principal, bool withTransaction = true)
    {
        //no insert possible => only update
        return Task.CompletedTask;
    }

    public override Task DeleteAsync(Feldsteuerung entity, IBlueControlPrincipal principal,
            GlobalEnums.AktionsTyp aktionstyp = GlobalEnums.AktionsTyp.Geloescht, bool withTransaction = true)
    {
        //no delete possible => only update
        return Task.CompletedTask;
    }
}
