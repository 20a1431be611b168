using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.WhComm.KeyStorage;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <inheritDoc cref="IBaseDataManager"/>
public interface IKryptokeysManager : IBaseDataManager<Kryptokey, KryptokeyDTO>,
                                      IBaseDataManager<Kryptokey, KryptokeyDTO, KryptokeyDTO>
{
    /// <summary>
    ///     Optionales Ausfiltern von Versionen
    /// </summary>
    Task<List<Kryptokey>> GetKeysAsync(KeyNo? keyId = null, int? version = null);

    /// <summary>
    ///     Erhalten eines einzelnen spezifischen Keys
    /// </summary>
    Task<Kryptokey> GetKeyAsync(KeyNo keyId, int version);
}
