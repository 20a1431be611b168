/*
 * Builds a write-day-changing sync request from the day changings that the Zkz manager returns for
 * a Zkz. One override serves three handler classes. The base class is keyed to
 * DownFeiertagSondertag with art 60, one subclass uses the same type with art 80, and the region
 * subclass uses DownFeiertagRegion with art 0. The subclasses change only these keys, so all three
 * fetch with the same arguments and send the same kind of request.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Zkz;
using Zkz = blueControlAPI.Datamodell.DbModell.Zkz;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single
{
    public class ZkzDayChangingTransaktionHandler : BaseZkzComTaskSingleTransaktionHandler
    {
        public override GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.DownFeiertagSondertag;
        public override int TransaktionArt => 60;

        protected override async Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync(IApiEnvironment apiEnvironment, Transaktion transaktion, Zkz zkz, IZkzManager manager, Tuerkomponente tuerkomponente)
        {
            // The fixed arguments 2 and 156 are passed no matter which of the three classes
            // handles the transaction.
            var dayChangings = await manager.GetDayChangingsAsync(zkz, 2, 156);

            // The collection initializer calls the repeated field's `Add` with the whole sequence,
            // so every returned entry is appended, and an empty result sends an empty list.
            var cmdWrite = new SyncRequest
            {
                WriteDayChanging = new WriteDayChangingCommand
                {
                    DayChangingList = { dayChangings }
                },
                RequestId = (ulong)transaktion.Id
            };

            return new ComTaskTransaktionHandlerResult
            {
                SyncRequests = [new ComTaskSyncRequest(cmdWrite)]
            };
        }
    }

    public class ZkzDayChangingSondertagTransaktionHandler : ZkzDayChangingTransaktionHandler
    {
        public override GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.DownFeiertagSondertag;
        public override int TransaktionArt => 80;
    }

    public class ZkzDayChangingRegionTransaktionHandler : ZkzDayChangingTransaktionHandler
    {
        public override GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.DownFeiertagRegion;
        public override int TransaktionArt => 0;
    }
}
