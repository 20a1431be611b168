/*
 * Records and lists the actions performed on identification media. Both logging overloads default
 * the action time to the current UTC time from the injected TimeProvider and the principal to the
 * current user, then hand new entities to the base AddAsync or AddRangeAsync. Listing filters the
 * query, sorts it, pages and maps it, and then fills the display text of each returned DTO through
 * HydrateDto.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager;

/// <summary>
/// Manage all necessary operations on <see cref="SchliessmediumAktion"/>.
/// </summary>
public class SchliessmedienAktionenManager(IApiEnvironment apiEnvironment)
    : BaseDataManager<SchliessmediumAktion, SchliessmediumAktionDTO>(apiEnvironment), ISchliessmedienAktionenManager
{
    /// <summary>
    /// The clock comes from the service container, so the default action time follows whichever
    /// TimeProvider is registered.
    /// </summary>
    private readonly TimeProvider _timeProvider = apiEnvironment.ResolveService<TimeProvider>();

    protected override SchliessmediumAktionDTO HydrateDto(SchliessmediumAktionDTO dto)
    {
        // DisplayValue holds the action type translated with the environment's localizer. It is
        // not stored on the entity, so it must be set after mapping.
        dto.DisplayValue = SchliessmediumAktionDTO.TypeUebersetzen(dto.AktionType, ApiEnvironment.Loc);

        return dto;
    }

    /// <inheritdoc />
    public async Task LogAktionAsync(
        SchliessmediumAktionDTO.Type type,
        long identmediumId,
        long? programmiergeraetId = null,
        DateTime? actionDate = null,
        IBlueControlPrincipal? principal = null)
    {
        // UtcDateTime yields a DateTime of kind Utc, matching the stored UhrzeitErstellt values.
        actionDate ??= _timeProvider.GetUtcNow().UtcDateTime;
        principal ??= ApiEnvironment.GetUserPrincipal();

        // The duplicate check needs an exact timestamp match. Calling again with the same explicit
        // actionDate, medium and type adds nothing, while a defaulted clock time will rarely
        // match.
        var exists = await DbContext.SchliessmedienAktionen
            .AnyAsync(aktion => aktion.SchliessmediumId == identmediumId
                && aktion.UhrzeitErstellt == actionDate
                && aktion.AktionType == type);

        if (exists)
        {
            return;
        }

        var newItem = new SchliessmediumAktion()
        {
            AktionType = type,
            UhrzeitErstellt = actionDate.Value,
            SchliessmediumId = identmediumId,
            ProgrammiergeraetId = programmiergeraetId
        };

        await AddAsync(newItem, principal);
    }

    /// <inheritdoc />
    public async Task LogAktionAsync(
        SchliessmediumAktionDTO.Type type,
        IEnumerable<long> identmediumIds,
        long? programmiergeraetId = null,
        DateTime? actionDate = null,
        IBlueControlPrincipal? principal = null)
    {
        actionDate ??= _timeProvider.GetUtcNow().UtcDateTime;
        principal ??= ApiEnvironment.GetUserPrincipal();

        // Every medium in the batch gets the same time, type and programming device. Unlike the
        // single overload, no check for existing actions is made.
        var newItem = identmediumIds.Select(identmediumId => new SchliessmediumAktion()
        {
            AktionType = type,
            UhrzeitErstellt = actionDate.Value,
            SchliessmediumId = identmediumId,
            ProgrammiergeraetId = programmiergeraetId
        })
        .ToList();

        await AddRangeAsync(newItem, principal);
    }

    /// <inheritdoc />
    public async Task<PagedResult<SchliessmediumAktionDTO>> ListAktionenAsync(SchliessmediumAktionDTO.ListQueryParameters parameters)
    {
        // Filtering runs first, then sorting by the translated type name, so the order follows the
        // current language.
        var aktionen = ApplyFilterParameter(parameters, EntityQueryBase)
            .SortItemsByLocalizedEnum(
                a => a.AktionType,
                aktionType => SchliessmediumAktionDTO.TypeUebersetzen(aktionType, ApiEnvironment.Loc),
                parameters,
                nameof(SchliessmediumAktion.AktionType));

        var result = await PagedResult<SchliessmediumAktionDTO>.GetPagedResultAsync(
            ApiEnvironment.Mapper,
            aktionen,
            parameters);

        // Only the items on the returned page are hydrated.
        result.Data.ForEach(item => HydrateDto(item));

        return result;
    }

    private IQueryable<SchliessmediumAktion> ApplyFilterParameter(
        SchliessmediumAktionDTO.ListQueryParameters parameters,
        IQueryable<SchliessmediumAktion> aktionen)
    {
        // The date range is always applied and inclusive at both ends, so an action stamped
        // exactly at DateTimeEnd is still listed.
        aktionen = aktionen
            .IsOneOfIfSet(a => a.SchliessmediumId, parameters.SchliessmediumId)
            .IsOneOfIfSet(a => a.ErstelltBenutzerId, parameters.BenutzerId)
            .IsOneOfIfSet(a => a.ProgrammiergeraetId, parameters.ProgrammiergeraeteId)
            .IfNotEmptyThenWhere(parameters.AktionType, aktionType => a => aktionType.Contains(a.AktionType))
            .Where(a => a.UhrzeitErstellt >= parameters.DateTimeStart && a.UhrzeitErstellt <= parameters.DateTimeEnd);

        return aktionen;
    }
}
