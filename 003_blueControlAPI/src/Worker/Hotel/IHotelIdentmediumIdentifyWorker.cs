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

public interface IHotelIdentmediumIdentifyWorker
{
    /// <summary>
    /// Reads the medium on the reader and returns what it grants, reporting each step through
    /// onProgressStep.
    /// </summary>
    Task<HotelIdentmediumIdentifyDTO> IdentifyIdentmediumAsync(long? aufbuchleserTuerkomponenteId, IBlueControlPrincipal principal, Func<ProgressStep, Task> onProgressStep);
}
