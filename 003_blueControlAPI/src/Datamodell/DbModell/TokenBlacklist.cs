/*
 * Stores tokens with a ValidUntil time in tblTokenBlacklist and returns the ITokenBlacklistManager
 * service as its data manager.
 */
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblTokenBlacklist")]
    public class TokenBlacklist : BaseDataFields, IHasDataManager<TokenBlacklist>
    {
        /// <summary>
        /// Token and ValidUntil are required members, so each object initializer must set both.
        /// </summary>
        [Column("token")]
        public required string Token { get; set; }

        [Column("valid_until")]
        public required DateTime ValidUntil { get; set; }

        public static new IBaseDataManager<TokenBlacklist> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<ITokenBlacklistManager>();
        }
    }
}
