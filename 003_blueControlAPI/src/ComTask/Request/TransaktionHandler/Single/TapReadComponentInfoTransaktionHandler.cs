/*
 * Answers a ReadKomponenteVn transaction with one read-component-info request that has no
 * parameters and carries only the transaction's Id as its request id.
 */
using blueControlAPI.WhComm.Tap;
namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

public class TapReadComponentInfoTransaktionHandler : ITapComTaskSingleTransaktionHandler
{
   public GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.ReadKomponenteVn;

   public int TransaktionArt => 0;

   /// <summary>
   /// Gets only the component's Id, which it never uses, and awaits nothing, so it returns an
   /// already completed task.
   /// </summary>
   public Task<ComTaskTransaktionHandlerResult> MakeTapSyncRequestsForTransaktionAsync(IApiEnvironment apiEnvironment, Datamodell.DbModell.Transaktion transaktion, Int64 tuerkomponenteId)
   {
      SyncRequest syncRequestMessage =
         new()
         {
            ReadComponentInfo = new ReadComponentInfoCommand(),
            RequestId = (UInt64)transaktion.Id
         };

      return Task.FromResult(new ComTaskTransaktionHandlerResult
      {
         SyncRequests = [new ComTaskSyncRequest(syncRequestMessage)]
      });
   }
}
