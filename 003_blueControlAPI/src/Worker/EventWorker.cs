/*
 * Takes door, component and frontend events from BXP sync responses and writes them into the
 * component records, the battery history and the action log, raising alarms for problems found.
 * StoreFrontendEventsAsync is the main path: it goes through each frontend door event and
 * dispatches by event case. Identify and battery-change events go to private helpers, which update
 * the component's closing and battery counters and then append battery history rows through
 * StoreTuerkomponentenBatterieHistorieAsync. Every event is then written to the action log.
 * Component IDs flagged during the loop are collected and turned into alarms after the loop, while
 * door and component events from the other public methods go straight to their managers.
 */
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.WhComm.Bxp;
using blueControlAPI.WhComm.Common;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.Worker;

/// <summary>
///     Handles the communication and processing between Backend and Frontend for Door-Events.
/// </summary>
public class EventWorker
{
    /// <summary>
    /// Supplies the UTC timestamp for each alarm raised at the end of StoreFrontendEventsAsync; the
    /// event times themselves come from the event payloads.
    /// </summary>
    private readonly TimeProvider _timeProvider;

    // For Events from Backend
    private readonly IEventManager _eventManager;
    private readonly ITuerkomponentenAktionManager _tuerkomponentenAktionManager;
    private readonly ITuerkomponentenBatterieHistorieManager _tuerkomponentenBatterieHistorieManager;
    private readonly ITuerkomponentenManager _tuerkomponentenManager;

    /// <summary>
    /// Resolves every manager once, up front. ApiEnvironment must be assigned before the resolve
    /// calls because they go through that property.
    /// </summary>
    public EventWorker(IApiEnvironment apiEnv)
    {
        ApiEnvironment = apiEnv;

        _timeProvider = ApiEnvironment.ResolveService<TimeProvider>();
        _tuerkomponentenAktionManager = ApiEnvironment.ResolveService<ITuerkomponentenAktionManager>();
        _eventManager = ApiEnvironment.ResolveService<IEventManager>();
        _tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
        _tuerkomponentenBatterieHistorieManager = ApiEnvironment.ResolveService<ITuerkomponentenBatterieHistorieManager>();
    }

    /// <summary>
    /// Kept after construction for logging and for resolving IAlarmeManager only when an alarm is
    /// actually needed.
    /// </summary>
    private IApiEnvironment ApiEnvironment { get; }

    /// <summary>
    ///     Saves the time and the captured battery data for an identify Dooreven of an Tuerkomponente.
    /// </summary>
    private async Task<Tuerkomponente?> StoreFeIdentifyEventAsync(DateTime doorEventTime,
        FrontendDoorEvent.Types.IdentifyEvent doorEventIdentify)
    {
        // The battery status is derived from the reported capacity by GetStatusFromCapacity; the
        // access-attempt counters are taken unchanged from the identify event.
        var schliessungenUndBatterieNutzung = new SchliessungenUndBatterieNutzung(doorEventTime,
            TuerkomponentenSchliessungenHistorieDTO.EventTypen.IdentifyEvent,
            doorEventIdentify.RemainingBatteryCapacityInPercentage,
            BatterietypenManager.GetStatusFromCapacity(doorEventIdentify.RemainingBatteryCapacityInPercentage),
            doorEventIdentify.NumberOfAccessAttempts,
            doorEventIdentify.NumberOfAccessAttemptsSinceLastBatteryChange);

        // Save in Tuerkomponenten Table
        await _tuerkomponentenManager.UpdateSchliessungenUndBatterieNutzungAsync(doorEventIdentify.ComponentId,
            schliessungenUndBatterieNutzung);

        // The returned component is null when the component is unknown, passive, or not under
        // battery management, and StoreFrontendEventsAsync handles all of these the same way.
        var tuerkomponente = await StoreTuerkomponentenBatterieHistorieAsync(doorEventTime,
            doorEventIdentify.ComponentId,
            doorEventIdentify.RemainingBatteryCapacityInPercentage,
            doorEventIdentify.BadBatteryFlags);

        return tuerkomponente;
    }

    /// <summary>
    ///     Saves the time and the captured battery data for an battery changed Dooreven of an Tuerkomponente.
    /// </summary>
    private async Task<Tuerkomponente?> StoreFeBatteryChangeEventAsync(DateTime doorEventTime,
        FrontendDoorEvent.Types.BatteryChangeEvent doorEventBatteryChange)
    {
        // Unlike the identify path, this snapshot carries a BatteryChangeInfo with the new battery
        // type ID and type-table version, and it is saved through the after-battery-change update.
        var schliessungenUndBatterieNutzung = new SchliessungenUndBatterieNutzung(doorEventTime,
            TuerkomponentenSchliessungenHistorieDTO.EventTypen.BatteryChangeEvent,
            doorEventBatteryChange.RemainingBatteryCapacityInPercentage,
            BatterietypenManager.GetStatusFromCapacity(doorEventBatteryChange.RemainingBatteryCapacityInPercentage),
            doorEventBatteryChange.NumberOfAccessAttempts,
            doorEventBatteryChange.NumberOfAccessAttemptsSinceLastBatteryChange,
            new BatteryChangeInfo(doorEventBatteryChange.BatteryTypeId, doorEventBatteryChange.BatteryTypeTableVersion)
        );

        // Save in Tuerkomponenten Table
        await _tuerkomponentenManager.UpdateSchliessungenUndBatterieNutzungAfterBatteryChangeAsync(
            doorEventBatteryChange.ComponentId, schliessungenUndBatterieNutzung);

        // Save in Tuerkomponenten-Batterie-Historie Table
        // Result capacity of Tue is in percent and therefore convert the capacity to 100
        await StoreTuerkomponentenBatterieHistorieAsync(doorEventTime, doorEventBatteryChange.ComponentId,
            doorEventBatteryChange.RemainingBatteryCapacityInPercentage, null);
        // Two history rows are written: the old battery's remaining capacity at the event time,
        // then 100 percent one second later, so ordering by EventErzeugt places the fresh battery
        // after the old one. For example, an event at 10:00:00 reporting 12 gives rows 10:00:00/12
        // and 10:00:01/100. Both rows pass null flags, so all three flag columns are false. Only
        // the second call's result is returned.
        var tuerkomponente = await StoreTuerkomponentenBatterieHistorieAsync(doorEventTime.AddSeconds(1),
            doorEventBatteryChange.ComponentId,
            100, null);

        return tuerkomponente;
    }

    /// <summary>
    ///     Saves the battery information in the battery history table.
    /// </summary>
    private async Task<Tuerkomponente?> StoreTuerkomponentenBatterieHistorieAsync(DateTime doorEventTime,
        uint komponentenId, int remainingBatteryCapacityInPercentage, BadBatteryFlags? badBatteryFlags)
    {
        // The lookup uses the external component ID from the event; the history row below
        // references the component's own Id instead.
        var tuerkomponente = await _tuerkomponentenManager.GetByKomponentenIdAsync(komponentenId);
        // Passive cylinders are skipped, and battery management must be exactly true, so such
        // components get no history row and the method returns null.
        if (tuerkomponente != null && !tuerkomponente.PassivZylinder &&
            tuerkomponente.MitBatteriemanagement == true)
        {
            // Missing flags default every flag column to false. The battery type comes from the
            // stored component, not from the event.
            var batteryDtoInsert = new TuerkomponentenBatterieHistorie
            {
                TuerkomponenteId = tuerkomponente.Id,
                EventErzeugt = doorEventTime,
                Restkapazitaet = remainingBatteryCapacityInPercentage,
                InnenwiderstandKritisch = badBatteryFlags?.InnenwiderstandOderBatteriespannung ?? false,
                LebensdauerUeberschritten = badBatteryFlags?.BatterielebensdauerUeberschritten ?? false,
                KapazitaetVerbraucht = badBatteryFlags?.BatteriekapazitaetVerbraucht ?? false,
                BatterietypId = tuerkomponente.BatterietypId
            };

            await _tuerkomponentenBatterieHistorieManager.AddAsync(batteryDtoInsert, true);

            return tuerkomponente;
        }

        return null;
    }

    /// <summary>
    ///     Door-Event messages retrieved from the frontend are stored.
    /// </summary>
    /// <returns>
    ///     Number of saved event.
    /// </returns>
    public async Task<int> StoreDoorEventsAsync(TkAccessEvent doorEvents, uint lanbeNex)
    {
        // Passes the batch and lanbeNex straight to the event manager and returns the count it
        // reports.
        var count = await _eventManager.StoreDoorEventsAsync(doorEvents, lanbeNex);
        return count;
    }

    public async Task ReadAllDoorEventsCompletedAsync(TkAccessEvent doorEvents, uint lanbeNex)
    {
        // Intended to be called once all door events of the batch have been read; the event
        // manager then creates the requested component actions.
        await _eventManager.CreateEventsRequestedTuerkomponentenAktionAsync(doorEvents, lanbeNex);
    }

    public async Task<int> StoreComponentEventsAsync(DateTime eventTime, uint componentId,
        SyncBxpResponse.Types.ReadNotPickedUpDoorEventsResult.Types.TkComponentEvent componentenEvents)
    {
        // Component events only update the counters on the component record; no battery history
        // row or action log entry is written here.
        var schliessungenUndBatterieNutzung = new SchliessungenUndBatterieNutzung(eventTime,
            TuerkomponentenSchliessungenHistorieDTO.EventTypen.TkComponentEvent,
            componentenEvents.BatteryCapacityInPercentage,
            BatterietypenManager.GetStatusFromCapacity(componentenEvents.BatteryCapacityInPercentage),
            componentenEvents.NumberOfAccessAttempts,
            componentenEvents.NumberOfAccessAttemptsSinceBatteryChange);

        // Save in Tuerkomponenten Table
        await _tuerkomponentenManager.UpdateSchliessungenUndBatterieNutzungAsync(componentId,
            schliessungenUndBatterieNutzung);
        // Returns 1 for the single event passed in, whatever the update did.
        return 1;
    }

    public async Task<int> StoreFrontendEventsAsync(
        SyncBxpResponse.Types.ReadNotPickedUpFrontendEventsResult frontendEvents)
    {
        // Sets, so a component flagged by several identify events in one batch raises each alarm
        // type once only.
        var batterieKapazitaetVerbrauchtTuerkomponentenIds = new HashSet<long>();
        var batterieInnenwiderstandKritischTuerkomponentenIds = new HashSet<long>();
        var batterieLebensdauerUeberschrittenTuerkomponentenIds = new HashSet<long>();
        var uhrzeitUngueltigTuerkomponentenIds = new HashSet<long>();

        foreach (var doorEvent in frontendEvents.DoorEvents)
        {
            Tuerkomponente? tuerkomponente = null;
            // Starts as BatteryChange, so an event case not handled by the switch keeps a null
            // component, is logged as an error, and is recorded under this action type.
            var aktionsType = TuerkomponentenAktionDTO.Type.BatteryChange;

            switch (doorEvent.EventCase)
            {
                case FrontendDoorEvent.EventOneofCase.BatteryChange:
                    tuerkomponente = await StoreFeBatteryChangeEventAsync(doorEvent.Time.ToDateTimeUtc(),
                        doorEvent.BatteryChange);
                    aktionsType = TuerkomponentenAktionDTO.Type.BatteryChange;
                    break;
                case FrontendDoorEvent.EventOneofCase.TimeSet:
                    aktionsType = TuerkomponentenAktionDTO.Type.TimeSet;
                    // A time-set event only looks up the component for the action log; nothing
                    // else is stored.
                    tuerkomponente = await _tuerkomponentenManager.GetByKomponentenIdAsync(doorEvent.TimeSet.ComponentId);
                    break;
                case FrontendDoorEvent.EventOneofCase.Identify:
                    aktionsType = TuerkomponentenAktionDTO.Type.Identified;
                    tuerkomponente = await StoreFeIdentifyEventAsync(doorEvent.Time.ToDateTimeUtc(),
                        doorEvent.Identify);

                    // Flags are read back from the latest stored battery data rather than taken
                    // directly from the event's BadBatteryFlags.
                    if (tuerkomponente != null)
                    {
                        var batterieDaten =
                            await _tuerkomponentenManager.GetLatestBatteryDataAsync(tuerkomponente.Id,
                                tuerkomponente.BatterieRestkapazitaet);

                        if (batterieDaten.KapazitaetVerbraucht)
                            batterieKapazitaetVerbrauchtTuerkomponentenIds.Add(tuerkomponente.Id);
                        if (batterieDaten.InnenwiderstandKritisch)
                            batterieInnenwiderstandKritischTuerkomponentenIds.Add(tuerkomponente.Id);
                        if (batterieDaten.LebensdauerUeberschritten)
                            batterieLebensdauerUeberschrittenTuerkomponentenIds.Add(tuerkomponente.Id);
                        // The clock-invalid alarm comes from the identify status itself, not from
                        // the stored battery data.
                        if (doorEvent.Identify.Status == BatteryStatus.BatteryStatusClockTimeInvalid)
                            uhrzeitUngueltigTuerkomponentenIds.Add(tuerkomponente.Id);
                    }

                    break;
            }

            // A null component is only logged; processing goes on, and the action below is still
            // recorded with a null component.
            if (tuerkomponente == null)
                ApiEnvironment.Log.LogError("Failed store to Frontend-Door-Event {eventCase}. Unknown Component.",
                    doorEvent.EventCase);

            // Every event, including failed ones, is written to the action log with its raw
            // payload bytes and its own UTC time.
            await _tuerkomponentenAktionManager.LogAktionAsync(
                aktionsType,
                tuerkomponente,
                doorEvent.Time.ToDateTimeUtc(),
                doorEvent.EventPayload.ToByteArray());
            tuerkomponente = null;
        }

        // The alarm manager is resolved only when at least one set is non-empty.
        if (batterieKapazitaetVerbrauchtTuerkomponentenIds.Count > 0 ||
            batterieInnenwiderstandKritischTuerkomponentenIds.Count > 0 ||
            batterieLebensdauerUeberschrittenTuerkomponentenIds.Count > 0 ||
            uhrzeitUngueltigTuerkomponentenIds.Count > 0)
        {
            var alarmManager = ApiEnvironment.ResolveService<IAlarmeManager>();

            // Each alarm is stamped with the current time from the time provider, not the event
            // time, and is raised once per component per alarm type.
            foreach (var tuerkomponenteId in batterieKapazitaetVerbrauchtTuerkomponentenIds)
                await alarmManager.AlarmEventAsync(GlobalEnums.Alarmtypen.TuerkomponenteBatterieKapazitaetVerbraucht,
                    tuerkomponenteId, null, null, "",
                    _timeProvider.GetUtcNow().UtcDateTime);

            foreach (var tuerkomponenteId in batterieInnenwiderstandKritischTuerkomponentenIds)
                await alarmManager.AlarmEventAsync(GlobalEnums.Alarmtypen.TuerkomponenteBatterieInnenwiderstandKritisch,
                    tuerkomponenteId, null, null, "", _timeProvider.GetUtcNow().UtcDateTime);

            foreach (var tuerkomponenteId in batterieLebensdauerUeberschrittenTuerkomponentenIds)
                await alarmManager.AlarmEventAsync(GlobalEnums.Alarmtypen.TuerkomponenteBatterieLebensdauerUeberschritten,
                    tuerkomponenteId, null, null, "", _timeProvider.GetUtcNow().UtcDateTime);

            foreach (var tuerkomponenteId in uhrzeitUngueltigTuerkomponentenIds)
                await alarmManager.AlarmEventAsync(GlobalEnums.Alarmtypen.TuerkomponenteUhrUngueltig,
                    tuerkomponenteId, null, null, "", _timeProvider.GetUtcNow().UtcDateTime);
        }

        // Counts every event received, including those whose component could not be found.
        return frontendEvents.DoorEvents.Count;
    }
}
