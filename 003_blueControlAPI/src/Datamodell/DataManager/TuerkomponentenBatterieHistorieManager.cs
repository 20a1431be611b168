/*
 * Stores battery history entries for door components and adds an AddAsync overload that takes its
 * principal from the current user.
 */
using System.Threading.Tasks;
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Datamodell.DataManager
{
    public class TuerkomponentenBatterieHistorieManager : BaseDataManager<TuerkomponentenBatterieHistorie, TuerkomponentenBatterieHistorieDTO>, ITuerkomponentenBatterieHistorieManager
    {
        public TuerkomponentenBatterieHistorieManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
        { }

        /// <summary>
        /// Passes the current user's principal to the base AddAsync; withTransaction false reuses
        /// an open transaction.
        /// </summary>
        public async Task AddAsync(TuerkomponentenBatterieHistorie entity, bool withTransaction = true)
        {
            await AddAsync(entity, ApiEnvironment.GetUserPrincipal(), withTransaction);
        }
    }
}
