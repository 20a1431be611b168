using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

public interface IFirmenManager : IBaseDataManager<Firma, FirmaDTO>
{
    /// <summary>
    ///  Sucht die Default-Firma oder die Firma mit dem alphanummerischen kürzesten Namen
    /// </summary>
    Task<Firma?> GetDefaultFirmaAsync();

    /// <summary>
    ///  Sucht die Default-Firma oder die Firma mit dem alphanummerischen kürzesten Namen
    /// </summary>
    FirmaDTO? GetDefaultFirmaDTO();

    /// <summary>
    ///  Sucht die Firma für die gegebene Person oder die Default-Firma
    /// </summary>
    FirmaDTO? GetFirmaForPerson(PersonDTO person);
}
