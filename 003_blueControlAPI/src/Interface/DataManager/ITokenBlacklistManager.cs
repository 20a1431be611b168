/*
 * Keeps a blacklist of token strings, each added with a validUntil time and the acting principal.
 * ExistsAsync answers whether a token is listed, and scheduled entries are removed by a separate
 * call that returns a long.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;
using System;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

public interface ITokenBlacklistManager : IBaseDataManager<TokenBlacklist, TokenBlackListDTO>
{
    Task<bool> ExistsAsync(string token);
    Task AddAsync(string token, DateTime validUntil, IBlueControlPrincipal principal);
    Task<long> DeleteScheduledBlacklistTokensAsync();
}
