/*
 * Manages hotel workstation records on top of a generic data manager. It caps their number, lets
 * each door component belong to at most one workstation, and requires that component to be an
 * active booking reader with a communication device. The add hook and both update hooks route into
 * one shared component check, and the delete hook blocks the default record. SynchronizeAsync
 * makes the stored set match a submitted batch: it deletes rows missing from the batch, updates
 * items with positive ids and adds items with id zero, all in one transaction that rolls back on
 * any failure.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager;

/// <inheritdoc cref="BaseDataManager{HotelArbeitsplatz, HotelArbeitsplatzGetDTO, HotelArbeitsplatzSetDTO}"/>
public class HotelArbeitsplaetzeManager
    : BaseDataManager<HotelArbeitsplatz, HotelArbeitsplatzGetDTO, HotelArbeitsplatzSetDTO>, IHotelArbeitsplaetzeManager
{
    /// <summary>
    /// The id that gets used to always find the default Arbeitsplatz in the DB. 
    /// </summary>
    public const long DefaultArbeitsplatzId = 1;
    /// <summary>
    /// Single adds compare this cap against the stored row count, while SynchronizeAsync compares
    /// it against the batch size.
    /// </summary>
    private const int MaxArbeitsplaetzeCount = 10;

    /// <inheritdoc />
    public HotelArbeitsplaetzeManager(IApiEnvironment apiEnvironment)
        : base(apiEnvironment) {}

    /// <inheritdoc />
    public override bool WriteAenderungsprotokoll
    {
        get { return true; }
    }

    /// <inheritdoc />
    protected override async Task CheckEntityBeforeAddingAsync(HotelArbeitsplatz entity)
    {
        await base.CheckEntityBeforeAddingAsync(entity);

        // The count covers only rows already stored, so with 9 rows an add passes, and with 10
        // rows the next add throws.
        var count = await EntityDbSet.CountAsync();
        if (count >= MaxArbeitsplaetzeCount)
        {
            throw new HotelArbeitsplatzMaxCountReached();
        }

        // There is no stored row to skip or old component to compare, so any component set on a
        // new entity is checked.
        await CheckAufbuchleserConstraintsAsync(excludeArbeitsplatzId: null, oldTuerkomponenteId: null, newTuerkomponenteId: entity.TuerkomponenteId);
    }

    /// <inheritdoc />
    protected override async Task CheckEntityBeforeUpdateAsync(HotelArbeitsplatz entity, HotelArbeitsplatz entityDb, bool specialFlag, IBlueControlPrincipal principal)
    {
        await base.CheckEntityBeforeUpdateAsync(entity, entityDb, specialFlag, principal);

        // Passing the stored id and component means that leaving the component unchanged skips
        // both lookups.
        await CheckAufbuchleserConstraintsAsync(excludeArbeitsplatzId: entityDb.Id, oldTuerkomponenteId: entityDb.TuerkomponenteId, newTuerkomponenteId: entity.TuerkomponenteId);
    }

    /// <inheritdoc />
    protected override async Task CheckEntityBeforeUpdateAsync(HotelArbeitsplatzSetDTO entityDTO, HotelArbeitsplatz entityDb, bool specialFlag, IBlueControlPrincipal principal)
    {
        await base.CheckEntityBeforeUpdateAsync(entityDTO, entityDb, specialFlag, principal);

        await CheckAufbuchleserConstraintsAsync(excludeArbeitsplatzId: entityDb.Id, oldTuerkomponenteId: entityDb.TuerkomponenteId, newTuerkomponenteId: entityDTO.TuerkomponenteId);
    }

    private async Task CheckAufbuchleserConstraintsAsync(long? excludeArbeitsplatzId, long? oldTuerkomponenteId, long? newTuerkomponenteId)
    {
        // Checks run only when a component is set and differs from the stored one, so clearing it
        // to null or keeping it (stored 5, new 5) passes without queries.
        if (newTuerkomponenteId != null && newTuerkomponenteId != oldTuerkomponenteId)
        {
            // The workstation being updated is left out, then the query asks whether any other
            // workstation already references the new component.
            var exists = await EntityQueryBase
                .IfHasValueThenWhere(excludeArbeitsplatzId, excludeArbeitsplatzId => it => it.Id != excludeArbeitsplatzId)
                .AnyAsync(it => it.TuerkomponenteId == newTuerkomponenteId);
            if (exists)
            {
                throw new HotelArbeitsplatzAufbuchleserAlreadyAssigned();
            }

            var tkManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
            // The component must appear among the manager's active booking readers with a
            // communication device, otherwise it is rejected.
            var aufbuchleserExists = await tkManager.GetAktiveAufbuchleserMitKommunikationsgeraet().AnyAsync(it => it.Id == newTuerkomponenteId);
            if (!aufbuchleserExists)
            {
                throw new TuerkomponenteIsNoAufbuchleser();
            }
        }
    }

    /// <inheritdoc />
    protected override Task<bool> CheckEntityBeforeDeleteAsync(HotelArbeitsplatz entity, IBlueControlPrincipal principal)
    {
        // The default workstation can never be deleted, whatever the principal.
        if (entity.Id == DefaultArbeitsplatzId)
        {
            throw new DeleteNotAllowed();
        }

        return Task.FromResult(false);
    }

    /// <inheritdoc />
    protected override string SetProtokollIndexBezeichnung(HotelArbeitsplatz entity, GlobalEnums.AktionsTyp aktionsTyp)
    {
        // Builds the change-log label from name and id, for example "Lobby, 3".
        return $"{entity.Bezeichnung}, {entity.Id}";
    }

    /// <summary>
    /// Synchronizes all hotel workstations that get transmitted as a batch 
    /// </summary>
    /// <param name="allItems"></param>
    /// <param name="principal"></param>
    /// <param name="withTransaction"></param>
    public async Task SynchronizeAsync(IReadOnlyList<HotelArbeitsplatzSetDTO> allItems,
        IBlueControlPrincipal principal, bool withTransaction = true)
    {
        if (allItems.Count > 0)
        {
            if (allItems.Count > MaxArbeitsplaetzeCount)
            {
                throw new HotelArbeitsplatzMaxCountReached();
            }

            HashSet<long> aufbuchleserIds = new HashSet<long>(allItems.Count);
            // HashSet.Add returns false for a repeated id, and Any stops at the first one, so
            // components 4, 7, 4 throw on the third item; items without a component are ignored.
            if (allItems.Any(it => it.TuerkomponenteId != null && !aufbuchleserIds.Add((long)it.TuerkomponenteId)))
            {
                throw new HotelArbeitsplatzAufbuchleserAlreadyAssigned();
            }
        }

        // The transaction is null when none was started here, and commit or rollback is then left
        // to the caller.
        await using var transaction = await ApiEnvironment.DbContext.BeginTransactionIfNeededAsync(withTransaction);

        try
        {
            var dbEntities = await GetEntityListAsync();

            // Positive ids name existing rows, and id zero marks new items; items with any other
            // id are neither updated nor added and are not kept by this set.
            var incomingIds = allItems.Where(a => a.Id > 0).Select(a => a.Id).ToHashSet();

            // Every stored row whose id is absent from the batch is removed, so an empty batch
            // targets all stored rows.
            var toDelete = dbEntities.Where(e => !incomingIds.Contains(e.Id)).ToList();
            if (toDelete.Count > 0)
            {
                // Changes run in the order delete, update, add, and each inner call passes
                // withTransaction false so that they all share the outer transaction.
                await DeleteRangeAsync(toDelete, principal, GlobalEnums.AktionsTyp.Geloescht, withTransaction: false);
            }

            // The first list holds items without a component, and the second holds items that
            // carry one.
            var (toUpdate, toUpdateMitTuerkomponente) = allItems.Where(a => a.Id > 0).Split(a => !a.TuerkomponenteId.HasValue); // two lists for the two batch methods
            if (toUpdate.Count > 0)
            {
                await UpdateRangeAsync(toUpdate, specialFlag: false, principal: principal, withTransaction: false);
            }
            if (toUpdateMitTuerkomponente.Count > 0)
            {
                await UpdateRangeAsync(toUpdateMitTuerkomponente, specialFlag: false, principal: principal, withTransaction: false);
            }

            var toAdd = allItems.Where(a => a.Id == 0).ToList();
            if (toAdd.Count > 0)
            {
                await AddRangeAsync(toAdd, principal, withTransaction: false);
            }

            if (transaction != null)
            {
                await transaction.CommitAsync();
            }
        }
        catch (Exception e)
        {
            if (transaction != null)
            {
                await transaction.RollbackAsync();
            }

            // The exception is passed to the handler first and then rethrown unchanged.
            ExceptionHandler.HandleException(e);
            throw;
        }
    }
}
