/*
 * Copies the validity interval of each success-bookup-interval event in a Tap read-events response
 * onto the matching Identmedium and saves it. During the loop the manager skips creating
 * transactions for these modifications and writes no change log. A finally block restores both
 * previous settings, also when a lookup or update throws. Unknown media are logged and skipped.
 */
using blueControlAPI.Interface.DataManager;
using blueControlAPI.WhComm.Tap;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.ComTask.Response.EventHandler;

public class SuccessBookUpEventIntervalHandler : IComTaskEventHandler
{
    private readonly TimeProvider _timeProvider;

    public SuccessBookUpEventIntervalHandler(TimeProvider timeProvider)
    {
        _timeProvider = timeProvider;
    }

    public async Task HandleEvent(WhComm.ICommReadEventsResponse responseEvent,
 long? tuerkomponenteId, long? zkzId, Interface.General.IApiEnvironment apiEnvironment)
    {
 if (responseEvent is not ReadEventsResponse tapResponse)
 {
 return;
 }

 var intervalBookUpEvents = tapResponse.EventList
 .Where(e => e.EventCase ==
 ReadEventsResponse.Types.Event.EventOneofCase.TapEvents &&
 e.TapEvents.PayloadCase ==
 WhComm.Events.TapEvents.PayloadOneofCase.SuccessBookupInterval)
 .ToList();

 if (intervalBookUpEvents.Count == 0)
 {
 return; // keine Events => Abbruch
 }

 // Services are resolved only once at least one matching event exists.
 var logger = apiEnvironment.ResolveService<ILogger<SuccessBookUpEventIntervalHandler>>();
 var identmedienManager = apiEnvironment.ResolveService<ISchliessmedienManager>();

 // The caller's value is saved before the override so the finally block can put it back.
 var useGlobalSendReceiveAsync = identmedienManager.SkipCreateTransactionsForModificationsInAfterUpdate;
 identmedienManager.SkipCreateTransactionsForModificationsInAfterUpdate = true;

 var oldWriteAenderungsprotokoll = identmedienManager.WriteAenderungsprotokoll;
 identmedienManager.SetWriteAenderungsprotokoll(false);
 try
 {
 foreach (var intervalBookUp in intervalBookUpEvents)
 {
 var identmedium = await identmedienManager.GetByWhSchliessmediumIdAsync(intervalBookUp.TapEvents.SuccessBookupInterval.IdMedium);
 if (identmedium == null)
 {
 logger.LogWarning("Identmedium with id {WHSchliessmediumId} not found",
 intervalBookUp.TapEvents.SuccessBookupInterval.IdMedium);
 continue;
 }

 identmedium.GueltigVon = intervalBookUp.TapEvents.SuccessBookupInterval.ValidFrom.ToDateTime();
 identmedium.GueltigBis = intervalBookUp.TapEvents.SuccessBookupInterval.ValidTo.ToDateTime();

 // Unlike the validity dates, the last bookup time comes from the injected TimeProvider's current
 // time and not from the event.
 identmedium.Zeitpunktletzteaufbuchung = _timeProvider.GetUtcNow().UtcDateTime;
 identmedium.TuerkomponenteletzteaufbuchungId = tuerkomponenteId;

 await identmedienManager.UpdateAsync(identmedium.Id, identmedium, false,
 apiEnvironment.GetUserPrincipal());
 }
 }
 finally
 {
 identmedienManager.SkipCreateTransactionsForModificationsInAfterUpdate = useGlobalSendReceiveAsync;
 identmedienManager.SetWriteAenderungsprotokoll(oldWriteAenderungsprotokoll);
 }
    }
}
