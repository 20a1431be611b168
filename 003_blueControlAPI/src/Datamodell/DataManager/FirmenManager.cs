/*
 * Manages companies as a value list with change logging. The company with the lowest Id serves as
 * the default, and a person without a company falls back to it.
 */
using Microsoft.EntityFrameworkCore;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Datamodell.DataManager;
public class FirmenManager : BaseWertemengenManager<Firma, FirmaDTO>, IFirmenManager
{
    public FirmenManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
    }

    public override bool WriteAenderungsprotokoll => true;

    public override bool UsePreCacheCounter
    {
        get => true;
    }

    /// <summary>
    /// Hides the inherited member with new, so this version runs only when called through a
    /// FirmenManager reference.
    /// </summary>
    public new async Task<Firma?> GetDefaultFirmaAsync()
    {
        var result = await DbContext.Firmen.OrderBy(e => e.Id).FirstOrDefaultAsync();
        return result;
    }

    public FirmaDTO GetDefaultFirmaDTO()
    {
        return Mapper.Map<FirmaDTO>(DbContext.Firmen.OrderBy(e => e.Id).FirstOrDefault())!;
    }

    public FirmaDTO? GetFirmaForPerson(PersonDTO? person)
    {
        var fId = person?.FirmaId;
        // A null person, or one without a FirmaId, gets the default company.
        if (person == null || !fId.HasValue)
        {
            return GetDefaultFirmaDTO();
        }
        else
        {
            return GetByIdDtoInternal(fId.Value);
        }

    }

        protected override async Task<long?> AddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            // Creates a company that carries only the Bezeichnung, and returns its Id after
            // AddAsync.
            var newFirma = new Firma { Bezeichnung = bezeichnung };
            await AddAsync(newFirma, principal, withTransaction);
            return newFirma.Id;
        }
}
