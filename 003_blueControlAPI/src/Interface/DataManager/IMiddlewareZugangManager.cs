using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <inheritDoc cref="IBaseDataManager{MiddlewareZugang}"/>
public interface IMiddlewareZugangManager : IBaseDataManager<MiddlewareZugang, MiddlewareZugangDTO>,
                                            IBaseDataManager<MiddlewareZugang, MiddlewareZugangDTO, MiddlewareZugangDTO>,
                                            IMandantFilteredDataManager<MiddlewareZugang>
{
    /// <summary>
    ///     Um Kennungen mit identischem Namen zu verhindern, bekommt eine oder mehrer Kennungen ggf. ein leicht modifizierten Namen
    /// </summary>
    new Task<string> AddAsync(MiddlewareZugang entity, IBlueControlPrincipal principal, bool withTransaction = true);

    /// <inheritDoc cref="ChangeTokenAsync(long, MiddlewareZugangDTO, IBlueControlPrincipal, bool)"/>
    Task<MiddlewareZugangWithTokenDTO> ChangeTokenAsync(long id);

    /// <summary>
    /// Temporary function used to migrate existing random character tokens into their sha256 hashed form in the database.
    /// </summary>
    Task MigrateEncryptedTokensAsync();
}
