/*
 * Builds the single sync request for a DownTapParameter transaction. It fetches the door
 * component's app function config from the manager, wraps it in a write command tagged with the
 * transaction's Id, and returns that command as the result's only sync request.
 */
using blueControlAPI.WhComm.Tap;
namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

public class TapParameterTransaktionHandler : BaseTuerkomponenteTapComTaskSingleTransaktionHandler
{
   public override GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.DownTapParameter;

   public override int TransaktionArt => 0;

   protected override async Task<ComTaskTransaktionHandlerResult> MakeTapSyncRequestsForTransaktionAsync(IApiEnvironment apiEnvironment, Datamodell.DbModell.Transaktion transaktion, Datamodell.DbModell.Tuerkomponente tuerkomponente, ITuerkomponentenManager manager)
   {
      // The manager supplies the whole parameter set, and the handler forwards it without changing
      // any field.
      AppFunctionConfig tapParameter =
         await manager.GetTapParameterAsync(tuerkomponente);

      SyncRequest syncRequestMessage =
         new()
         {
            WriteAppFctConfig = new WriteAppFunctionConfigCommand
            {
               AppFunctionConfig = tapParameter
            },
            RequestId = (UInt64)transaktion.Id
         };

      return new ComTaskTransaktionHandlerResult
      {
         SyncRequests = [new ComTaskSyncRequest(syncRequestMessage)]
      };
   }
}
