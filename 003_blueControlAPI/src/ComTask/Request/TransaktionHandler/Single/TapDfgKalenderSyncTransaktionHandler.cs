/*
 * Writes DFG calendars to a TAP Tuerkomponente whose Bauform is Aufbuchleser. Any other Bauform is
 * rejected with TuerkomponenteIsNoAufbuchleser. Otherwise the calendars for the component id are
 * loaded and sent as one WriteDfgCalendar sync request.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Tap;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

public class TapDfgKalenderSyncTransaktionHandler : BaseTuerkomponenteTapComTaskSingleTransaktionHandler
{
    public override TransaktionsTyp TransaktionsTyp => TransaktionsTyp.DownDfgKalender;
    public override int TransaktionArt => 0;

    protected override async Task<ComTaskTransaktionHandlerResult> MakeTapSyncRequestsForTransaktionAsync( IApiEnvironment apiEnvironment, Transaktion transaktion, Tuerkomponente tuerkomponente, ITuerkomponentenManager manager )
    {
        // The Bauform check runs first, so no calendar query is made for components of another
        // Bauform.
        if ( tuerkomponente.Bauform != TuerkomponenteDTO.Bauformen.Aufbuchleser )
        {
            throw new TuerkomponenteIsNoAufbuchleser();
        }

        var dfgCalendars = await manager.GetDfgCalendarsAsync( tuerkomponente.Id );

        var request = new SyncRequest()
        {
            WriteDfgCalendar = new WriteDfgCalendarCommand()
            {
                DfgCalendarList = { dfgCalendars }
            }
        };

        return new ComTaskTransaktionHandlerResult() { SyncRequests = [ new ComTaskSyncRequest( request ) ] };
    }
}
