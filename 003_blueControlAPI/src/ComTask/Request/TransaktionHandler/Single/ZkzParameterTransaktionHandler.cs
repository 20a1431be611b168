/*
 * Sends the Zkz its time zone offset. The manager looks up the time zone related to the Zkz, the
 * offset is converted to minutes, and a single WriteAppFunctionConfig request carrying it is
 * returned with the transaction id as its RequestId.
 */
using Microsoft.Extensions.Logging;
using blueControlAPI.ComTask.Component;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.WhComm.Zkz;
using Zkz = blueControlAPI.Datamodell.DbModell.Zkz;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.Threading.Tasks;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

public class ZkzParameterTransaktionHandler : BaseZkzComTaskSingleTransaktionHandler
{
    public override GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.DownZkzParameter;
    
    public override int TransaktionArt => 0;
    
    protected override async Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync(
        IApiEnvironment apiEnvironment,
        Transaktion transaktion,
        Zkz? zkz,
        IZkzManager manager,
        Tuerkomponente? tuerkomponente)
    {
        // Awaited before the request is built, because the offset depends on the time zone the
        // data manager links to this Zkz.
        TimeZoneInfo timeZoneInfo = await manager.GetRelatedTimeZoneAsync(zkz!);
        short timeZoneOffsetMin = timeZoneInfo.GetUtcOffsetInMinutes();
        
        // The minutes value is the only field set on WriteAppFunctionConfigCommand; every other
        // property keeps its default.
        SyncRequest syncRequest = new SyncRequest
        {
            WriteAppFunctionConfig = new WriteAppFunctionConfigCommand
            {
                TimeZoneOffsetMinutes = timeZoneOffsetMin,
            },
            RequestId = (ulong) transaktion.Id,
        };
        
        return new ComTaskTransaktionHandlerResult
        {
            SyncRequests = [new ComTaskSyncRequest(syncRequest)]
        };
    }
}
