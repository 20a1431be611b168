/*
 * Stores door-component closing history records through the generic base data manager, with an
 * AddAsync overload that takes the user principal from the API environment, so callers pass only
 * the entity and the transaction flag.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;
using Serilog;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager
{
  public class TuerkomponentenSchliessungenHistorieManager : BaseDataManager<TuerkomponentenSchliessungenHistorie, TuerkomponentenSchliessungenHistorieDTO>, ITuerkomponentenSchliessungenHistorieManager
  {
    public TuerkomponentenSchliessungenHistorieManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
    }

    #region Abstract Methods

    /// <summary>
    /// Because of `new`, this hides the base method, so a call through a base-class reference skips
    /// this overload.
    /// </summary>
    public new async Task AddAsync(TuerkomponentenSchliessungenHistorie entity, bool withTransaction = true)
    {
      await AddAsync(entity, ApiEnvironment.GetUserPrincipal(), withTransaction);
    }

    #endregion
  }
}
