/*
 * Builds the single sync request that writes a Tuerkomponente's TAP update calendars. The ITap
 * interface's default entry checks CanHandle and passes the component id here. The calendars are
 * fetched through the Tuerkomponenten manager and wrapped in a WriteTapCalendar command tagged
 * with the transaction id.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Tap;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

/// <summary>
/// Handler für Transaktionen mit TAP-Aufbuchkalendern,
/// erzeugt <see cref="WriteTapCalendarCommand"/>
/// </summary>
public class TapAufbuchkalenderTransaktionHandler : ITapComTaskSingleTransaktionHandler
{
    /// <summary>
    /// CanHandle accepts a transaction only if it has this Typ, Art 0 and a component of type
    /// Tuerkomponente.
    /// </summary>
    public TransaktionsTyp TransaktionsTyp => TransaktionsTyp.DownAufbuchkalender;
    public int TransaktionArt => 0;

    public async Task<ComTaskTransaktionHandlerResult> MakeTapSyncRequestsForTransaktionAsync( IApiEnvironment apiEnvironment, Transaktion transaktion, long tuerkomponenteId )
    {
        var manager = apiEnvironment.ResolveService<Interface.DataManager.ITuerkomponentenManager>();

        var tapCalendars = await manager.GetTapUpdateCalendarAsync( tuerkomponenteId );

        SyncRequest request = new ()
        {
            WriteTapCalendar = new ()
            {
                CalendarList = { tapCalendars }
            },
            
            // Neu hinzugefügt! (Zusammenhang zwischen Requests und Transaktionen)
            RequestId = (ulong)transaktion.Id
        };

        return new ComTaskTransaktionHandlerResult()
        {
            SyncRequests = [new ComTaskSyncRequest( request )]
        };
    }
}
