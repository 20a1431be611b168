using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Resources.ApiStructs;
using blueControlAPI.SignalR.Progress;
using blueControlAPI.WebSerial.Connection;
using blueControlAPI.WebSerial.StreamTask;
using blueControlAPI.WhComm;
using Constants = blueControlAPI.WhComm.Constants;

namespace blueControlAPI.Worker.Hotel;

public interface IHotelCheckInWorker
{
    /// <summary>
    /// Issues a key medium for a person valid from validFrom to validUntil on the given doors and
    /// optional extra areas; progress goes to onProgressStep.
    /// </summary>
    Task CheckInAsync(long personId, DateTime validFrom, DateTime validUntil, ISet<long> tuerIds, ISet<long>? hotelZusatzbereichIds, long? aufbuchleserTuerkomponenteId, IBlueControlPrincipal principal, Func<ProgressStep, Task> onProgressStep);

    /// <summary>
    /// Adds a further key medium for a person already checked into the door.
    /// </summary>
    Task CheckInAdditionalIdentmediumAsync(long tuerId, long personId, long? aufbuchleserTuerkomponenteId, IBlueControlPrincipal principal, Func<ProgressStep, Task> onProgressStep);

    /// <summary>
    /// The optional reader component picks which encoding reader is used; null leaves the choice to
    /// the worker.
    /// </summary>
    Task ReplaceIdentmediumAsync(long tuerId, long? aufbuchleserTuerkomponenteId, IBlueControlPrincipal principal, Func<ProgressStep, Task> onProgressStep);
}
