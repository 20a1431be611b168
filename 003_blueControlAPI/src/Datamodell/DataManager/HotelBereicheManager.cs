/*
 * Manages hotel areas, each linked to one permission group and one time profile, on top of the
 * generic base data manager. Add and update hooks run two database checks: a permission group may
 * belong to only one area, and all areas together may use at most three distinct time profiles.
 * SynchronizeAsync makes the stored areas match an incoming list in one transaction. It checks the
 * same two rules on the list first, then deletes missing rows, updates existing ones and adds new
 * ones in that order.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public class HotelBereicheManager(IApiEnvironment apiEnvironment)
    : BaseDataManager<HotelBereich, HotelBereichGetDTO, HotelBereichSetDTO>(apiEnvironment), IHotelBereicheManager
{
    /// <summary>
    /// Limit on distinct time profile IDs across all hotel areas, used by both the per-entity check
    /// and the batch check in SynchronizeAsync.
    /// </summary>
    public const int MaxNumberOfDifferentTimeProfiles = 3;
    
    /// <summary>
    /// Datenänderungen sollen immer im Aenderungsprotokoll geführt werden.
    /// </summary>
    public override bool WriteAenderungsprotokoll => true;

    protected override async Task CheckEntityBeforeAddingAsync(HotelBereich entity)
    {
        await base.CheckEntityBeforeAddingAsync(entity);
        // On add there is no existing row to exclude and no old group, so any stored area with the
        // same group causes a rejection.
        await CheckGruppenschliessungConstraintsAsync(excludeBereichId: null, oldGruppenschliessungId: null, newGruppenschliessungId: entity.BerechtigungsgruppeId);
        await CheckZeitprofilLimitAsync(excludeBereichId: null, newZeitprofilId: entity.ZeitprofilId);
    }

    protected override async Task CheckEntityBeforeUpdateAsync(HotelBereich entity, HotelBereich entityDb,
        bool specialFlag, IBlueControlPrincipal principal)
    {
        await base.CheckEntityBeforeUpdateAsync(entity, entityDb, specialFlag, principal);
        // Passing the stored row's ID keeps the area from clashing with itself, and passing its
        // current group skips the query when the group is unchanged.
        await CheckGruppenschliessungConstraintsAsync(excludeBereichId: entityDb.Id, oldGruppenschliessungId: entityDb.BerechtigungsgruppeId, newGruppenschliessungId: entity.BerechtigungsgruppeId);
        if (specialFlag && entity.ZeitprofilId != entityDb.ZeitprofilId) // ZEP nach eingang des Bereichs geändert
        {
            await CheckZeitprofilLimitAsync(excludeBereichId: entityDb.Id, newZeitprofilId: entity.ZeitprofilId);
        }
    }

    /// <summary>
    /// Same checks as the entity overload, but the new group and time profile come from the
    /// incoming DTO.
    /// </summary>
    protected override async Task CheckEntityBeforeUpdateAsync(HotelBereichSetDTO entityDTO, HotelBereich entityDb,
        bool specialFlag, IBlueControlPrincipal principal)
    {
        await base.CheckEntityBeforeUpdateAsync(entityDTO, entityDb, specialFlag, principal);
        await CheckGruppenschliessungConstraintsAsync(excludeBereichId: entityDb.Id, oldGruppenschliessungId: entityDb.BerechtigungsgruppeId, newGruppenschliessungId: entityDTO.BerechtigungsgruppeId);
        if (specialFlag && entityDTO.ZeitprofilId != entityDb.ZeitprofilId) // ZEP nach eingang des Bereichs geändert
        {
            await CheckZeitprofilLimitAsync(excludeBereichId: entityDb.Id, newZeitprofilId: entityDTO.ZeitprofilId);
        }
    }

    protected override string SetProtokollIndexBezeichnung(HotelBereich entity, GlobalEnums.AktionsTyp aktionsTyp)
    {
        // Loads the navigation references so the group and profile names below are available for
        // the log text rather than empty.
        DbContext.EnsureReferenceLoaded(entity, hb => hb.Berechtigungsgruppe);
        DbContext.EnsureReferenceLoaded(entity, hb => hb.Zeitprofil);
        // Builds text such as "12, <translated area kind>, <group name>, <profile name> 3"; the
        // profile number is appended only when it is above zero, and a missing reference leaves
        // its slot empty.
        return $"{entity.Id}, {HotelBereichSetDTO.BereichsartUebersetzen(entity.Bereichsart, ApiEnvironment.Loc)}, {entity.Berechtigungsgruppe?.Gruppenbezeichnung}, {entity.Zeitprofil?.Bezeichnung}{(entity.Zeitprofil?.Zeitprofilnummer > 0 ? $" {entity.Zeitprofil.Zeitprofilnummer}" : "")}";
    }
    
    public async Task<IReadOnlyCollection<HotelBereich>> GetStandardAndZusatzbereicheAsync(ISet<long> zusatzbereichIds)
    {
        // Returns untracked entities: every standard area plus any area whose ID is in the given
        // set.
        var bereiche = await EntityQueryBase.AsNoTracking()
            .Where(b => b.Bereichsart == HotelBereichSetDTO.Bereichsarten.Standard || zusatzbereichIds.Contains(b.Id))
            .ToListAsync();
        return bereiche.AsReadOnly();
    }
    
    public async Task SynchronizeAsync(IReadOnlyList<HotelBereichSetDTO> allItems, IBlueControlPrincipal principal, bool withTransaction = true)
    {
        #region Check Sonderregeln
        if (allItems.Count > 0)
        {
            // Each incoming area needs its own group; for groups 5, 5, 7 there are two distinct
            // values for three items, so the call is rejected.
            if (allItems.DistinctBy(it => it.BerechtigungsgruppeId).Count() < allItems.Count)
            {
                throw new HotelBereichGruppenschliessungDuplicate();
            }
            // For time profiles 1, 2, 3, 4 there are four distinct values, one over the limit, so
            // the call is rejected before anything is written.
            if (allItems.DistinctBy(it => it.ZeitprofilId).Count() > MaxNumberOfDifferentTimeProfiles)
            {
                throw new HotelBereichMaxZeitprofileCountReached();
            }
        }
        #endregion
        
        // The transaction can be null, so each later use is guarded; the inner calls pass
        // withTransaction false so they all run inside this one.
        var transaction = await ApiEnvironment.DbContext.BeginTransactionIfNeededAsync(withTransaction);
        
        try
        {
            // Items with ID 0 are new and cannot match a stored row; any stored row whose ID is
            // not sent again is deleted.
            var existingEntities = await GetEntityListAsync();

            var incomingIds = allItems
                .Where(b => b.Id > 0)
                .Select(b => b.Id)
                .ToHashSet();

            var entitiesDelete = existingEntities
                .Where(e => !incomingIds.Contains(e.Id))
                .ToList();

            if (entitiesDelete.Count > 0)
            {
                await DeleteRangeAsync(entitiesDelete, principal, GlobalEnums.AktionsTyp.Geloescht, withTransaction: false);
            }

            // Updates run with specialFlag false, so the per-entity time profile check is skipped
            // here; the batch check above covers that rule.
            var entitiesUpdate = allItems.Where(b => b.Id > 0).ToList();
            if (entitiesUpdate.Count > 0)
            {
                await UpdateRangeAsync(entitiesUpdate, specialFlag: false, principal, withTransaction: false);
            }
            
            var entitiesAdd = allItems.Where(b => b.Id == 0).ToList();
            if (entitiesAdd.Count > 0)
            {
                await AddRangeAsync(entitiesAdd, principal, withTransaction: false);
            }
            
            if (transaction != null)
            {
                await transaction.CommitAsync();
            }
        }
        catch (Exception ex)
        {
            if (transaction != null)
            {
                await transaction.RollbackAsync();
            }
            // The handler sees the error after rollback, and the bare throw rethrows it with its
            // original stack.
            ExceptionHandler.HandleException(ex);
            throw;
        }
        finally
        {
            if (transaction != null)
            {
                await transaction.DisposeAsync();
            }
        }
    }

    /// <summary>
    /// Prüft ob die Güte einer Gruppenschließung zulässig ist.
    /// Es darf nur eine Gruppenschliessung pro hotelweit eindeutiger Gruppe geben.
    /// </summary>
    /// <param name="excludeBereichId">ID welche unberücksichtigt bleiben soll</param>
    /// <param name="oldGruppenschliessungId">ehemalige Gruppenschliessung Id</param>
    /// <param name="newGruppenschliessungId">neue Gruppenschliessung Id</param>
    /// <exception cref="HotelBereichGruppenschliessungDuplicate">Exceptions</exception>
    private async Task CheckGruppenschliessungConstraintsAsync(long? excludeBereichId, long? oldGruppenschliessungId, long newGruppenschliessungId)
    {
        // The query runs only when the group actually changes; if an ID to exclude is given, that
        // area's own row is left out of the search.
        if (newGruppenschliessungId != oldGruppenschliessungId
        && await EntityQueryBase
            .IfHasValueThenWhere(excludeBereichId, excludeBereichId => it => it.Id != excludeBereichId)
            .AnyAsync(it => it.BerechtigungsgruppeId == newGruppenschliessungId))
        {
            throw new HotelBereichGruppenschliessungDuplicate();
        }
    }

    /// <summary>
    /// Prüft ob die maximale Anzahl an verschiedenen Zeitprofilen nicht überschritten wird.
    /// </summary>
    /// <exception cref="HotelBereichMaxZeitprofileCountReached">Exceptions</exception>
    private async Task CheckZeitprofilLimitAsync(long? excludeBereichId, long newZeitprofilId)
    {
        // Collects the distinct time profiles of all other areas; for example, stored {1, 2, 3}
        // plus new 4 gives four and fails, while new 2 keeps three and passes.
        var existingZepIds = (await EntityDbSet
            .Where(b => excludeBereichId == null || b.Id != excludeBereichId.Value)
            .Select(b => b.ZeitprofilId)
            .Distinct()
            .ToListAsync())
            .ToList();
        
        if (!existingZepIds.Contains(newZeitprofilId))
        {
            existingZepIds.Add(newZeitprofilId);
        }
        
        if (existingZepIds.Count > MaxNumberOfDifferentTimeProfiles)
        {
            throw new HotelBereichMaxZeitprofileCountReached();
        }
    }
}
