/*
 * Writes day-changing entries to a TAP Tuerkomponente. The manager returns the DayChanging list
 * for the component, and the list is packed into one WriteDayChanging command tagged with the
 * transaction id. The Region and Sondertag subclasses override only Typ and Art and reuse this
 * request building.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Tap;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

/// <summary>
/// Generischer Handler für Transaktionen mit TAP-DayChangings,
/// erzeugt <see cref="WriteDayChangingCommand"/>
/// </summary>
public class TapDayChangingTransaktionHandler : BaseTuerkomponenteTapComTaskSingleTransaktionHandler
{
    /// <summary>
    /// This handler matches DownFeiertagSondertag with Art 60. The Sondertag subclass uses the same
    /// Typ with Art 80, and the Region subclass uses DownFeiertagRegion with Art 0. As a result,
    /// CanHandle routes each transaction to exactly one of the three.
    /// </summary>
    public override TransaktionsTyp TransaktionsTyp => TransaktionsTyp.DownFeiertagSondertag;
    public override int TransaktionArt => 60;

    protected override Task<ComTaskTransaktionHandlerResult> MakeTapSyncRequestsForTransaktionAsync( IApiEnvironment apiEnvironment, Transaktion transaktion, Tuerkomponente tuerkomponente, ITuerkomponentenManager manager )
    {
        List<DayChanging> dayChangings = manager.GetDayChangingsAndSetLetzteFeiertagZeit( tuerkomponente, 2, 156 );

        SyncRequest request = new ()
        {
            WriteDayChanging = new()
            {
                DayChangingList = { dayChangings }
            },

            // Neu hinzugefügt! (Zusammenhang zwischen Requests und Transaktionen)
            RequestId = (ulong)transaktion.Id
        };

        return Task.FromResult( new ComTaskTransaktionHandlerResult(){
            SyncRequests = [new ComTaskSyncRequest( request )]
        } );
    }
}
