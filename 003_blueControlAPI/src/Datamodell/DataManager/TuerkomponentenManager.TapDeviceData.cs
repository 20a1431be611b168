using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.WhComm.Tap;

namespace blueControlAPI.Datamodell.DataManager;

public partial class TuerkomponentenManager
{
    /// <summary>
    /// The device data for a TAP: the default state of its two relays, taken from the
    /// configuration of its first two actors.
    /// </summary>
    public Task<DeviceData> GetTapDeviceDataAsync(Tuerkomponente tuerkomponente) => ErzeugeDeviceDataAsync(tuerkomponente);
}
