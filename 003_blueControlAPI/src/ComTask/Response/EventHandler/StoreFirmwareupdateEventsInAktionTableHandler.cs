/*
 * Records each firmware-update event from a TAP read-events response as an action entry for its
 * door component. It keeps only the Update events together with their UTC time, maps each payload
 * case to an action type, and logs one online action per event through a manager resolved from the
 * API environment.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Events;
using blueControlAPI.WhComm.Tap;

namespace blueControlAPI.ComTask.Response.EventHandler;

public class StoreFirmwareupdateEventsInAktionTableHandler : IComTaskEventHandler
{
    public async Task HandleEvent(WhComm.ICommReadEventsResponse responseEvent, long? tuerkomponenteId, long? zkzId, IApiEnvironment apiEnvironment)
    {
        // ZKZ responses and responses with no door component ID are ignored, because every action
        // entry is keyed by the door component.
        if (responseEvent is not ReadEventsResponse readEvents || !tuerkomponenteId.HasValue)
            return;
        
        // Gets only the Update-Events from the readEvents
        var events = readEvents.EventList
            .Where(e => e.EventCase == ReadEventsResponse.Types.Event.EventOneofCase.Update)
            .Select(e => (e.Update, e.TimeUtc))
            .ToList();

        // Returning here avoids resolving the action manager when there is nothing to store.
        if (events.Count == 0)
            return;

        // Store only the aktion-Events in the aktion-Table
        var aktionenManager = apiEnvironment.ResolveService<ITuerkomponentenAktionManager>();

        TuerkomponentenAktionDTO.Type aktion = TuerkomponentenAktionDTO.Type.None;
        
        foreach (var eventData in events)
        {
            // Each known payload case maps to its own firmware-update action type. An unknown case
            // throws ArgumentOutOfRangeException, which stops processing of the remaining events
            // in this response.
            switch (eventData.Update.PayloadCase)
            {
                case Update.PayloadOneofCase.Authorized:
                    aktion = TuerkomponentenAktionDTO.Type.FirmwareUpdateAuthorized;
                    break;
                case Update.PayloadOneofCase.UploadComplete:
                    aktion = TuerkomponentenAktionDTO.Type.FirmwareUpdateUploadComplete;
                    break;
                case Update.PayloadOneofCase.Verified:
                    aktion = TuerkomponentenAktionDTO.Type.FirmwareUpdateVerified;
                    break;
                case Update.PayloadOneofCase.InstallationStarted:
                    aktion = TuerkomponentenAktionDTO.Type.FirmwareUpdateInstallationStarted;
                    break;
                case Update.PayloadOneofCase.InstallationFinished:
                    aktion = TuerkomponentenAktionDTO.Type.FirmwareUpdateInstallationFinished;
                    break;
                case Update.PayloadOneofCase.Aborted:
                    aktion = TuerkomponentenAktionDTO.Type.FirmwareUpdateAborted;
                    break;
                case Update.PayloadOneofCase.ErrorLoadUpdateContinuationData:
                    aktion = TuerkomponentenAktionDTO.Type.FirmwareUpdateErrorLoadUpdateContinuationData;
                    break;
                case Update.PayloadOneofCase.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            
            // Each update event is written separately with the device's UTC time, so three update
            // events produce three action entries.
            await aktionenManager.LogOnlineAktionAsync(aktion, tuerkomponenteId.Value, eventData.TimeUtc.ToDateTime());
        }
    }
}
