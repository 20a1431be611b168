using System.Diagnostics.CodeAnalysis;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;
using EventListLevelReachedWhCommEvent = blueControlAPI.WhComm.Events.TransponderEvent.Types.EventListLevelReached;
using EventListLevelReachedTkEvent = blueControlAPI.WhComm.Events.TransponderEvent.Types.EventListLevelReached;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.Tuerkomponente;

/// <summary>
/// Speichert das event <see cref="EventListLevelReachedWhCommEvent"/> in <see cref="EventTkEventListLevelReached"/>.
/// </summary>
/// <param name="apiEnvironment">Das API-Environment.</param>
public class TkEventListLevelReachedEventDetailDataStoreHandler(IApiEnvironment apiEnvironment)
{
    private readonly TimeProvider _timeProvider = apiEnvironment.ResolveService<TimeProvider>();

    private readonly IAlarmeManager _alarmManager = apiEnvironment.ResolveService<IAlarmeManager>();

    private readonly IEventTkEventListLevelReachedDataManager _manager = apiEnvironment.ResolveService<IEventTkEventListLevelReachedDataManager>();

    /// <summary>
    /// Extrahiert die EventInfos aus dem <paramref name="transponderEvent"/> und überträgt sie in ein neues Detail-Objekt, welches an den Manager zur Persistierung übergeben wird.
    /// Im Anschluss wird geprüft ob ein Alarm sofern noetig ausgelöst werden muss.
    /// </summary>
    /// <param name="tuerkomponente">Die Tuerkomponente zu der der Event gehört und für die der Alarm ausgelöst werden muss.</param>
    /// <param name="event">Das Event zu dem das Detail gespeichert werden soll.</param>
    /// <param name="transponderEvent">Der EventContainer, der die Informationen des empfangenen Events beinhaltet.</param>
    /// <param name="mediumId">Die Id des für den Access-Event verwendeten Mediums.</param>
    /// <returns>Liefert den Ausführungsstatus zurück.</returns>
    [SuppressMessage("Code Quality", "IDE0079:Unnötige Unterdrückung entfernen", Justification = "keine Ahnung wo das Problem im Code ist, keine Möglichkeit nachvollziehen")]
    public async Task<bool> StoreEventListLevelReachedPayloadAsync(DbModell.Tuerkomponente tuerkomponente, Event @event, WhComm.Events.TransponderEvent transponderEvent, uint mediumId)
    {
        // Other payload types are ignored and reported as not stored.
        if (transponderEvent.PayloadCase != WhComm.Events.TransponderEvent.PayloadOneofCase.EventListLevelReached)
        {
            return false;
        }

        EventListLevelReachedTkEvent whCommEvent = transponderEvent.EventListLevelReached;
        EventTkEventListLevelReached dbDetailEvent = new()
        {
            Event = @event,
            EventId = @event.Id,
            ListAccess = whCommEvent.EventListAccess,
            ListDevelopment = whCommEvent.EventListDevelopment,
            ListHardware = whCommEvent.EventListHardware,
            ListMemory = whCommEvent.EventListMemory,
            ListOthers = whCommEvent.EventListOthers,
            ListPower = whCommEvent.EventListPower,
            ListProgramming = whCommEvent.EventListProgramming,
            ListReset = whCommEvent.EventListReset,
            ListTime = whCommEvent.EventListTime,
            ListUpdate = whCommEvent.EventListUpdate,
        };

        // The detail row is only persisted for an event tracked by the context; the alarm check
        // below still runs either way.
        if(apiEnvironment.DbContext.Entry(@event).State is not EntityState.Detached)
        {
            await _manager.AddAsync(dbDetailEvent, apiEnvironment.GetUserPrincipal());
        }

        // The alarm is checked after storing and uses the in-memory detail object, so it fires
        // even when the row was not added.
        await GenerateAlarmForEventIfNeededAsync(dbDetailEvent, tuerkomponente.Id);
        return true;
    }

    /// <summary>
    /// Prüft, ob ein Alarm vom Typ <see cref="Alarmtypen.TuerkomponenteEventlisteFastVoll"/> ausgelöst werden muss:<br/>
    /// Falls genau im empfangenen Event <see cref="EventListLevelReachedTkEvent"/> der Füllstand für Access gemeldet wurde,
    /// wird dafür gesorgt, dass der Alarm ausgelöst wird.
    /// </summary>
    /// <param name="dbDetailEvent">Das oben in der Methode erstelle und gefüllte Datenbankobjekt.</param>
    /// <param name="tuerkomponenteId">Die Id der Tuerkomponente, die dieses Event gemeldet hat.</param>
    /// <remarks>
    /// Diese Logik soll laut der Spezifikation eigentlich entscheiden, wann der Alarm ausgelöst wird:<br/>
    /// "Hat der Block Events die #Events-Schwelle erreicht (bei Kind-TK beim Parent mit lastNr anfragen) soll ein Alarm gesetzt werden"
    /// </remarks>
    private async Task GenerateAlarmForEventIfNeededAsync(EventTkEventListLevelReached? dbDetailEvent, long tuerkomponenteId)
    {
        // Only the access list level raises the almost-full alarm; reports for the other lists are
        // stored and shown but raise none.
        if (dbDetailEvent is not null && dbDetailEvent.ListAccess)
        {
            await _alarmManager.AlarmEventAsync(Alarmtypen.TuerkomponenteEventlisteFastVoll, tuerkomponenteId, null, null, string.Empty, _timeProvider.GetUtcNow().UtcDateTime);
        }
    }
}
