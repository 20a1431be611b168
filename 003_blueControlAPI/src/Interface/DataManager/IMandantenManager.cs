using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Tenants (Mandanten).
/// </summary>
public interface IMandantenManager : IBaseDataManager<Mandant, MandantDTO>
{
}
