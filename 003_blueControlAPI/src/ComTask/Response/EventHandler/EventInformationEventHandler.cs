/*
 * Takes the information events from a TAP read-events response for a door component and applies
 * each one to its lock medium. It keeps only TAP events whose payload is EventInformation and
 * pairs each with the outer event's UTC time. It looks up the medium by its WH id and branches on
 * the status: record a booking, log a time-set action, store battery state, or mark VN
 * transactions as booked up or deleted. The managers are resolved once per call and shared by all
 * events, which are awaited one after another in list order. Unknown mediums, missing payload data
 * and unhandled statuses are logged as warnings and skipped; none of them throws.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.WhComm;
using static blueControlAPI.WhComm.Events.TapEvents.Types;
using blueControlAPI.WhComm.Tap;
using blueControlAPI.Worker;

using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;

using static System.Math;
using static blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Types;

using LogLevel = Microsoft.Extensions.Logging.LogLevel;
using Status = blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Types.Status;

namespace blueControlAPI.ComTask.Response.EventHandler;

public partial class EventInformationEventHandler(ILogger<EventInformationEventHandler> logger) : IComTaskEventHandler
{
    public async Task HandleEvent(
        ICommReadEventsResponse responseEvent,
        long? tuerkomponenteId,
        long? zkzId,
        IApiEnvironment apiEnvironment)
    {
        // Nothing is done unless the response is a TAP ReadEventsResponse and a door component id
        // is present, because the booking branch needs that id.
        if (responseEvent is not ReadEventsResponse events
            || !tuerkomponenteId.HasValue)
        {
            return;
        }

        // The filtered events are put into a list in their original order, so the empty check
        // below can return before any service is resolved.
        List<(DateTime EventUtcDateTme, WhComm.Events.TapEvents.Types.EventInformation InformationEvent)> informationEvents =
        [
            .. events.EventList
            .Where(e => e.EventCase == ReadEventsResponse.Types.Event.EventOneofCase.TapEvents
                     && e.TapEvents.PayloadCase == WhComm.Events.TapEvents.PayloadOneofCase.EventInformation)
            .Select(e => (e.TimeUtc.ToDateTime(), e.TapEvents.EventInformation))
        ];

        if (informationEvents.Count == 0)
        {
            return;
        }

        ISchliessmedienManager identmedienManager = apiEnvironment.ResolveService<ISchliessmedienManager>();
        // Unlike the managers, the worker is created anew for each call from the same environment.
        TransaktionenWorker transaktionenWorker = new(apiEnvironment);
        ISchliessmedienAktionenManager aktionenManager = apiEnvironment.ResolveService<ISchliessmedienAktionenManager>();
        IVnBefehleGlobalManager vnBefehleGlobalManager = apiEnvironment.ResolveService<IVnBefehleGlobalManager>();
        var principal = apiEnvironment.GetUserPrincipal();

        foreach (var (eventUtcDateTme, informationEvent) in informationEvents)
        {
            // If no medium matches, the warning is logged and only this event is skipped; the rest
            // of the batch is still processed.
            Schliessmedium? identmedium = await identmedienManager.GetByWhSchliessmediumIdAsync((int)informationEvent.IdMedium);
            if (identmedium is null)
            {
                LogIdentmediumWithWhschliessmediumIdNotFound(informationEvent.IdMedium);
                continue;
            }

            switch (informationEvent.Status)
            {
                // Reads of the ID file, online or offline, are both handled as a booking of the
                // medium at this door component.
                case Status.ReadIdLvFile:
                case Status.ReadIdLvFileOffline:
                    await HandleAufbuchEventAsync(
                        tuerkomponenteId.Value,
                        identmedium,
                        eventUtcDateTme,
                        identmedienManager,
                        transaktionenWorker,
                        principal);
                    break;

                case Status.InfoBeaSetUtcTime:
                    await HandleBeaSetTimeEventAsync(identmedium, informationEvent, eventUtcDateTme, aktionenManager, principal);
                    break;

                case Status.InfoBeaBatteryStatus:
                    await HandleBeaBatteryStatusEventAsync(identmedium, informationEvent, eventUtcDateTme, identmedienManager, principal);
                    break;

                case Status.InfoVnTransactionBookup:
                    await HandleVnTransactionBookupEventAsync(identmedium, informationEvent, eventUtcDateTme, vnBefehleGlobalManager, principal);
                    break;

                case Status.InfoVnTransactionDelete:
                    await HandleVnTransactionDeleteEventAsync(identmedium, informationEvent, eventUtcDateTme, vnBefehleGlobalManager, principal);
                    break;

                // These two statuses are ignored on purpose, so they do not reach the warning in
                // the default branch.
                case Status.MifareTargetActivated:
                case Status.MifareTargetRemoved:
                    break;

                default:
                    LogReceivedTapInformationEventOfCurrentlyUnhandledType(informationEvent.Status);
                    break;
            }
        }
    }

    /// <summary>
    /// Aktualisiert die Felder Zeitpunktletzteaufbuchung und TuerkomponenteletzteaufbuchungId im Identmedium.<br/>
    /// Sollte das Identmedium vollständig aufgebucht sein, werden zudem die passenden Transaktionen abgeschlossen.
    /// </summary>
    private static async Task HandleAufbuchEventAsync(
        long tuerkomponenteId,
        Schliessmedium identmedium,
        DateTime eventUtcDateTme,
        ISchliessmedienManager identmedienManager,
        TransaktionenWorker transaktionenWorker,
        IBlueControlPrincipal principal)
    {
        // Both fields are set on the same instance that is saved below, and the AId comparison
        // afterwards reads that instance too.
        identmedium.Zeitpunktletzteaufbuchung = eventUtcDateTme;
        identmedium.TuerkomponenteletzteaufbuchungId = tuerkomponenteId;

        await identmedienManager.UpdateAsync(identmedium.Id, identmedium, false, principal);

        // Example: AId 7 and AIdBuchungen 7 close the transactions for AId 7, while 7 and 6 leave
        // them open.
        if (identmedium.AId == identmedium.AIdBuchungen)
        {
            await transaktionenWorker.TransaktionenAbschliessenAsync(identmedium, identmedium.AId);
        }
    }

    private async Task HandleBeaSetTimeEventAsync(
        Schliessmedium identmedium,
        WhComm.Events.TapEvents.Types.EventInformation informationEvent,
        DateTime eventUtcDateTme,
        ISchliessmedienAktionenManager aktionenManager,
        IBlueControlPrincipal principal)
    {
        // Only active keys accept this event; any other form factor logs a warning and returns
        // without logging an action.
        if (identmedium.Bauform != SchliessmediumDTO.Bauformen.AktiverSchluessel)
        {
            LogReceivedBeaEventForNonBeaIdentmedium(informationEvent.Status, identmedium.Id);
            return;
        }

        // The time carried in the payload takes priority. Without a payload, the outer event time
        // is used and the action is still logged, after a warning.
        if (informationEvent.Data is InfoBeaSetUtcTimeData data)
        {
            eventUtcDateTme = data.TimeUtc.ToDateTimeUtc();
        }
        else
        {
            LogReceivedEventWithoutNeededAdditionalData(informationEvent.Status, identmedium.Id, informationEvent);
        }

        await aktionenManager.LogAktionAsync(
            SchliessmediumAktionDTO.Type.TimeSetVn,
            identmedium.Id,
            programmiergeraetId: null,
            eventUtcDateTme,
            principal);
    }

    private async Task HandleBeaBatteryStatusEventAsync(
        Schliessmedium identmedium,
        WhComm.Events.TapEvents.Types.EventInformation informationEvent,
        DateTime eventUtcDateTme,
        ISchliessmedienManager identmedienManager,
        IBlueControlPrincipal principal)
    {
        if (identmedium.Bauform != SchliessmediumDTO.Bauformen.AktiverSchluessel)
        {
            LogReceivedBeaEventForNonBeaIdentmedium(informationEvent.Status, identmedium.Id);
            return;
        }

        // Unlike the set-time branch, there is no fallback here: without battery data nothing is
        // written.
        if (informationEvent.Data is not InfoBeaBatteryStatusData beaBatteryStatusData)
        {
            LogReceivedEventWithoutNeededAdditionalData(informationEvent.Status, identmedium.Id, informationEvent);
            return;
        }

        // The value is capped at 100 before the byte cast so the cast cannot truncate it, e.g. 130
        // becomes 100 and 87 stays 87.
        byte rest = (byte)Min(beaBatteryStatusData.RemainingBatteryCapacityInPercentage, 100u);

        // The medium is saved only when the percentage changes, but a history entry below is added
        // for every event, including ones with an unchanged value.
        if (rest != identmedium.AkkuRestkapazitaetProzent)
        {
            identmedium.AkkuRestkapazitaetProzent = rest;
            await identmedienManager.UpdateAsync(identmedium.Id, identmedium, false, principal);
        }

        await identmedienManager.AddAkkuHistorieAsync(
            identmedium.Id,
            new AktivschluesselAkkuzustand(
                DateTimeUtc: eventUtcDateTme,
                RestkapazitaetProzent: rest,
                LadungNiedrig: beaBatteryStatusData.WarningBatteryLow,
                Ladezyklen: beaBatteryStatusData.BatteryChargeCycles),
            principal);
    }

    private async Task HandleVnTransactionBookupEventAsync(
        Schliessmedium identmedium,
        WhComm.Events.TapEvents.Types.EventInformation informationEvent,
        DateTime eventUtcDateTme,
        IVnBefehleGlobalManager vnBefehleGlobalManager,
        IBlueControlPrincipal principal)
    {
        if (informationEvent.Data is not InfoVnTransactionBookupData vnTransactionBookupData)
        {
            LogReceivedEventWithoutNeededAdditionalData(informationEvent.Status, identmedium.Id, informationEvent);
            return;
        }

        // Both transaction ids from the payload are passed together, and other transactions are
        // explicitly not booked down.
        await vnBefehleGlobalManager.AlsAufgebuchtMarkierenAsync(
            [vnTransactionBookupData.TransactionId1,
             vnTransactionBookupData.TransactionId2],
            identmedium.Id,
            identmedium.AId,
            eventUtcDateTme,
            principal,
            bookDownOthers: false);
    }

    private async Task HandleVnTransactionDeleteEventAsync(
        Schliessmedium identmedium,
        WhComm.Events.TapEvents.Types.EventInformation informationEvent,
        DateTime eventUtcDateTme,
        IVnBefehleGlobalManager vnBefehleGlobalManager,
        IBlueControlPrincipal principal)
    {
        if (informationEvent.Data is not InfoVnTransactionDeleteData vnTransactionDeleteData)
        {
            LogReceivedEventWithoutNeededAdditionalData(informationEvent.Status, identmedium.Id, informationEvent);
            return;
        }

        // Same pair of transaction ids as in the bookup branch, marked as booked down for this
        // medium and AId.
        await vnBefehleGlobalManager.AlsAbgebuchtMarkierenAsync(
            [vnTransactionDeleteData.TransactionId1,
             vnTransactionDeleteData.TransactionId2],
            identmedium.Id,
            identmedium.AId,
            eventUtcDateTme,
            principal);
    }

    /// <summary>
    /// Source-generated warning used when no medium matches the WH id from the event.
    /// </summary>
    [LoggerMessage(LogLevel.Warning, "Identmedium with WhSchliessmediumId {WHSchliessmediumId} not found.")]
    private partial void LogIdentmediumWithWhschliessmediumIdNotFound(uint wHSchliessmediumId);

    [LoggerMessage(LogLevel.Warning, "Received {EventInformationType} without needed additional data for identmedium with id {IdentmediumId}. Event data: {EventData}")]
    private partial void LogReceivedEventWithoutNeededAdditionalData(Status eventInformationType, long identmediumId, WhComm.Events.TapEvents.Types.EventInformation eventData);

    [LoggerMessage(LogLevel.Warning, "Received BEA event of type {EventInformationType} for non-BEA identmedium with id {IdentmediumId}.")]
    private partial void LogReceivedBeaEventForNonBeaIdentmedium(Status eventInformationType, long identmediumId);

    /// <summary>
    /// Reached only from the default branch, that is, for statuses that have no case of their own.
    /// </summary>
    [LoggerMessage(LogLevel.Warning, "Received TAP EventInformation event of currently unhandled type {EventInformationType}.")]
    private partial void LogReceivedTapInformationEventOfCurrentlyUnhandledType(Status eventInformationType);
}
