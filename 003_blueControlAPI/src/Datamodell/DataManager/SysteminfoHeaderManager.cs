/*
 * Reads and saves the system info header along with its contact persons and two values that are
 * kept in the global system settings row. When a DTO is read, HydrateDto or HydrateDtoAsync loads
 * the contact persons for the header's Id and copies both settings values from the first
 * Systemeinstellungen row onto it. UpdateAsync does the reverse inside one database transaction:
 * it writes the header, then each contact person, then the two settings values, and rolls
 * everything back if any step throws. A lookup by Bezeichnung returns an Id only when exactly one
 * header matches.
 */
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public class SysteminfoHeaderManager : BaseDataManager<SysteminfoHeader, SysteminfoHeaderDTO>, ISysteminfoHeaderManager
{
    public SysteminfoHeaderManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
    }

    /// <summary>
    /// Reads the contact persons for the header Id and the first Systemeinstellungen row. First()
    /// throws if the settings table is empty.
    /// </summary>
    protected override SysteminfoHeaderDTO HydrateDto(SysteminfoHeaderDTO systeminfo)
    {
        systeminfo.SysteminfoAnsprechpartner =
            DbContext.SysteminfoAnsprechpartner
                .Where(e => e.SysteminfoHeaderId == systeminfo.Id)
                .ProjectTo<SysteminfoAnsprechpartnerDTO>(Mapper.ConfigurationProvider)
                .ToList();
        var systemeinstellungen = DbContext.Systemeinstellungen.First();
        systeminfo.UnbegrenzteEinzelUndGruppenschliessungen = systemeinstellungen.UnbegrenzteEinzelUndGruppenschliessungen;
        systeminfo.MaxAnzahlIdentmediumSchrankbelegungen = systemeinstellungen.MaxAnzahlIdentmediumSchrankbelegungen;
        return systeminfo;
    }

    /// <summary>
    /// Does the same work as HydrateDto, awaiting each query. FirstAsync throws the same way when
    /// there is no settings row.
    /// </summary>
    protected override async Task<SysteminfoHeaderDTO> HydrateDtoAsync(SysteminfoHeaderDTO systeminfo)
    {
        systeminfo.SysteminfoAnsprechpartner = await DbContext.SysteminfoAnsprechpartner
                .Where(e => e.SysteminfoHeaderId == systeminfo.Id)
                .ProjectTo<SysteminfoAnsprechpartnerDTO>(Mapper.ConfigurationProvider)
                .ToListAsync();
        var systemeinstellungen = await DbContext.Systemeinstellungen.FirstAsync();
        systeminfo.UnbegrenzteEinzelUndGruppenschliessungen = systemeinstellungen.UnbegrenzteEinzelUndGruppenschliessungen;
        systeminfo.MaxAnzahlIdentmediumSchrankbelegungen = systemeinstellungen.MaxAnzahlIdentmediumSchrankbelegungen;
        return systeminfo;
    }

    public override async Task UpdateAsync(long id, SysteminfoHeaderDTO entityDTO, bool specialFlag, IBlueControlPrincipal principal, bool withTransaction = true)
    {
        var systemeinstellungenManager = ApiEnvironment.ResolveService<ISystemeinstellungenManager>();
        var systemeinstellungDto = await systemeinstellungenManager.GetSystemeinstellungenDtoAsync();
        // Once unlimited closures are switched on, they cannot be switched off: true to false
        // throws, while false to true passes. The check runs before the transaction opens, so
        // nothing is written when it fails.
        if (systemeinstellungDto.UnbegrenzteEinzelUndGruppenschliessungen && !entityDTO.UnbegrenzteEinzelUndGruppenschliessungen)
        {
            throw new ChangeUnbegrenzteAnzahlNotAllowed();
        }           
        await using var transaction = await DbContext.Database.BeginTransactionAsync();
        try
        {
            // An Id of 0 marks a new header that is inserted; any other Id updates the existing
            // row. The nested calls pass withTransaction false so that they run inside the
            // transaction opened above.
            var systemInfoHeader = Mapper.Map<SysteminfoHeader>(entityDTO);            
            if (entityDTO.Id == 0)
            {
                await base.AddAsync(systemInfoHeader, principal, withTransaction: false);
            }
            else
            {
                await base.UpdateAsync(entityDTO.Id, systemInfoHeader, specialFlag: false, principal, withTransaction: false);
            }
            // A null list leaves the contacts alone. Contacts that are missing from a non-null
            // list are not deleted here.
            if (entityDTO.SysteminfoAnsprechpartner != null)
            {
                foreach (var item in entityDTO.SysteminfoAnsprechpartner)
                {
                    // Each contact person is linked to systemInfoHeader.Id, so a header that was
                    // just inserted needs its Id set by the add call before this runs. Contacts
                    // follow the same rule: Id 0 is added, any other Id is updated.
                    item.SysteminfoHeaderId = systemInfoHeader.Id;
                    var systeminfoAnsprechpartnerManager = new SysteminfoAnsprechpartnerManager(ApiEnvironment);
                    if (item.Id == 0)
                    {
                        await systeminfoAnsprechpartnerManager.AddAsync(Mapper.Map<SysteminfoAnsprechpartner>(item), principal, withTransaction: false);
                    }
                    else
                    {
                        await systeminfoAnsprechpartnerManager.UpdateAsync(item.Id, item, specialFlag: false,principal, withTransaction: false);
                    }
                }
            }
            // The settings row is updated last with the two values from the DTO, so header,
            // contacts and settings commit or roll back together.
            systemeinstellungDto.UnbegrenzteEinzelUndGruppenschliessungen = entityDTO.UnbegrenzteEinzelUndGruppenschliessungen;
            systemeinstellungDto.MaxAnzahlIdentmediumSchrankbelegungen = entityDTO.MaxAnzahlIdentmediumSchrankbelegungen;
            await systemeinstellungenManager.UpdateAsync(systemeinstellungDto.Id, systemeinstellungDto, false, principal, withTransaction: false);
            await transaction.CommitAsync();
        }
        catch (Exception e)
        {
            // The rollback runs before the exception is handled and rethrown, so no partial save
            // stays behind.
            await transaction.RollbackAsync();
            ExceptionHandler.HandleException(e);
            throw;
        }
    }

    public override async Task<string?> GetBezeichnungForIdAsync(long id)
    {
        var result = await this.GetByIdAsync(id);
        return result?.Bezeichnung;
    }

    public override async Task<long?> GetOrAddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
    {
        // Take(2) is enough to tell one match from several. Zero or two or more matches both give
        // null, and no entry is created here.
        var doubledEntryCheck = await EntityQueryBase
            .Where(e => e.Bezeichnung == bezeichnung)
            .Select(e => (long?)e.Id)
            .Take(2)
            .ToListAsync();
        return doubledEntryCheck.Count == 1 ? doubledEntryCheck.First() : null;
    }
}
