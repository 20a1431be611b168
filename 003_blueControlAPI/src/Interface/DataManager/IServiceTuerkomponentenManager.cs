/*
 * Adds, deletes and loads ServiceTuerkomponente entities by id; the two writes take the acting
 * Benutzer entity instead of a principal.
 */
using blueControlAPI.Datamodell.DbModell;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

public interface IServiceTuerkomponentenManager
{
    Task AddAsync(ServiceTuerkomponente entity, Benutzer benutzer);
    Task<bool> DeleteByIdAsync(long id, Benutzer benutzer);
    Task<ServiceTuerkomponente> GetByIdAsync(long id);
}
