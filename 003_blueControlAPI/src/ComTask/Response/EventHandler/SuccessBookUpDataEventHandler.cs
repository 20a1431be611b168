/*
 * Applies each success-bookup-data event in a Tap read-events response to the matching
 * Identmedium. When the event's bookup id is higher, the stored id moves forward. The medium is
 * then saved, matching VN commands are marked as booked and its transactions are completed. Events
 * run one at a time in list order, each with its own awaits. Other response kinds and events
 * without this payload are skipped, and unknown media are skipped with a warning.
 */
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Tap;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.ComTask.Response.EventHandler;

public sealed partial class SuccessBookUpDataEventHandler : IComTaskEventHandler
{
    private readonly ILogger<SuccessBookUpDataEventHandler> _logger;

    public SuccessBookUpDataEventHandler(ILogger<SuccessBookUpDataEventHandler> logger)
    {
        _logger = logger;
    }

    public async Task HandleEvent(ICommReadEventsResponse responseEvent, long? tuerkomponenteId, long? zkzId,
 Interface.General.IApiEnvironment apiEnvironment)
    {
 // Any response that is not a Tap ReadEventsResponse is ignored.
 if (responseEvent is not ReadEventsResponse tapResponse)
 {
 return;
 }

 // Each payload is paired with its event's UTC time, which becomes the last bookup time and is
 // also passed to the VN command step.
 var successBookupDataEvents = tapResponse.EventList
 .Where(e => e.EventCase ==
 ReadEventsResponse.Types.Event.EventOneofCase.TapEvents &&
 e.TapEvents.PayloadCase == WhComm.Events.TapEvents.PayloadOneofCase.SuccessBookupData)
 .Select(t => (t.TapEvents.SuccessBookupData, WhCommHelper.ToDateTimeUtc(t.TimeUtc))).ToList();

 // Returning early avoids resolving services and creating a worker when no event applies.
 if (successBookupDataEvents.Count == 0)
 {
 return;
 }

 var identmedienManager = apiEnvironment.ResolveService<ISchliessmedienManager>();
 var vnBefehleLocalManager = apiEnvironment.ResolveService<IVnBefehleLocalManager>();
 var transaktionWorker = new Worker.TransaktionenWorker(apiEnvironment);
 var principal = apiEnvironment.GetUserPrincipal();

 foreach (var (successBookupData, timeUtc) in successBookupDataEvents)
 {
 // IdMedium is unsigned and is cast to int for the lookup.
 var identmedium = await identmedienManager.GetByWhSchliessmediumIdAsync((int)successBookupData.IdMedium);

 if (identmedium == null)
 {
 LogIdentmediumNotFound(successBookupData.IdMedium);
 continue;
 }

 // Only a higher bookup id moves the medium forward. With 5 stored, an event of 7 sets 7 along
 // with this component and time, while an event of 5 or 3 leaves all three fields unchanged.
 if (identmedium.AIdBuchungen < successBookupData.AufbuchungsId)
 {
 LogUpdateIdentmedium(successBookupData.IdMedium, identmedium.AIdBuchungen,
 successBookupData.AufbuchungsId);

 identmedium.AIdBuchungen = successBookupData.AufbuchungsId;
 identmedium.TuerkomponenteletzteaufbuchungId = tuerkomponenteId;
 identmedium.Zeitpunktletzteaufbuchung = timeUtc;
 }
 else
 {
 // Even here the medium is still saved, VN commands are marked, and transactions are completed
 // with the event's bookup id.
 LogUnchangedIdentmedium(successBookupData.IdMedium);
 }

 // Update Identmedium
 await identmedienManager.UpdateAsync(identmedium.Id, identmedium, false, principal);

 // Mark matching VN commands as completed
 await vnBefehleLocalManager.AlsAufgebuchtMarkierenAsync(
 identmedium.Id, successBookupData.AufbuchungsId, timeUtc, principal);

 // Complete transactions
 await transaktionWorker.TransaktionenAbschliessenAsync(identmedium, successBookupData.AufbuchungsId);
 }
    }

    /// <summary>
    /// Identmedium with id {whSchliessmediumId} not found
    /// </summary>
    [LoggerMessage(
 EventId = 1368858545,
 EventName = nameof(LogIdentmediumNotFound),
 Level = LogLevel.Warning,
 Message = "Identmedium with id {whSchliessmediumId} not found")]
    private partial void LogIdentmediumNotFound(uint whSchliessmediumId);

    /// <summary>
    /// Update Identmedium with id {whSchliessmediumId} from {oldAIdBuchungen} to {newAIdBuchungen}
    /// </summary>
    [LoggerMessage(
 EventId = 180299439,
 EventName = nameof(LogUpdateIdentmedium),
 Level = LogLevel.Information,
 Message = "Update Identmedium with id {whSchliessmediumId} from {oldAIdBuchungen} to {newAIdBuchungen}")]
    private partial void LogUpdateIdentmedium(uint whSchliessmediumId, long oldAIdBuchungen, uint newAIdBuchungen);

    /// <summary>
    /// Identmedium with id {whSchliessmediumId} already up to date
    /// </summary>
    [LoggerMessage(
 EventId = 1681988253,
 EventName = nameof(LogUnchangedIdentmedium),
 Level = LogLevel.Information,
 Message = "Identmedium with id {whSchliessmediumId} already up to date")]
    private partial void LogUnchangedIdentmedium(uint whSchliessmediumId);
}
