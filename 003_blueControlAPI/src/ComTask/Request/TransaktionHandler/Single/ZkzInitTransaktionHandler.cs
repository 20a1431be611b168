/*
 * Turns an init transaction for a Zkz into one InitAllStdList sync request that carries the
 * transaction id, with two flags read from the transaction data.
 */
using blueControlAPI.ComTask.Request.Factory;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Zkz;
using System.Threading.Tasks;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

public class ZkzInitTransaktionHandler : IZkzComTaskSingleTransaktionHandler
{
    public blueControlAPI.Helper.GlobalEnums.TransaktionsTyp TransaktionsTyp =>
        blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.InitKomponenteVn;
    
    public int TransaktionArt => 0;
    
    public Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync(
        IApiEnvironment apiEnvironment,
        Datamodell.DbModell.Transaktion transaktion,
        long zkzId)
    {
        // NEU - EFW-177_Init-Varianten: Init all / Init optional / Reset Init: Die bisherige Init-Funktionalität soll beibehalten werden
        bool initAllLists = (transaktion.Daten?.Length >= 2 && transaktion.Daten[0] == '0' && transaktion.Daten[1] == '1');
        // Characters 2 and 3 equal to "01" enable event lists, independent of the first pair.
        // Examples: "0101" sets both flags, "01" sets only master data because it is too short for
        // the second pair, "0001" sets only event lists, and null Daten sets neither because a
        // null length fails the comparison.
        bool initEventLists = (transaktion.Daten?.Length >= 4 && transaktion.Daten[2] == '0' && transaktion.Daten[3] == '1');
        
        SyncRequest syncRequest = new()
        {
            RequestId = (ulong) transaktion.Id,
            InitAllStdList = new InitAllStdListCommand
            {
                InitMasterData = initAllLists,
                InitEventLists = initEventLists
            }
        };
        
        return Task.FromResult(new ComTaskTransaktionHandlerResult
        {
            SyncRequests = [new ComTaskSyncRequest(syncRequest)]
        });
    }
}
