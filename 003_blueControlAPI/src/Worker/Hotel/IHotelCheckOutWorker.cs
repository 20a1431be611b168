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

public interface IHotelCheckOutWorker
{
    /// <summary>
    /// Takes no room id, so the guest is determined from the medium presented at the reader.
    /// </summary>
    Task CheckOutAsync(long? aufbuchleserTuerkomponenteId, IBlueControlPrincipal principal, Func<ProgressStep, Task> onProgressStep);
}
