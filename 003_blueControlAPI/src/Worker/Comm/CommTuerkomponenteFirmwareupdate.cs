/*
 * Pairs a firmware update with its door component and decides which unit on that component the
 * update targets, based on the hardware version types in the update's compatibility entries.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Worker.Comm;

public class CommTuerkomponenteFirmwareupdate
{
    public required Firmwareupdate Firmwareupdate { get; set; }
    public required Tuerkomponente Tuerkomponente { get; set; }
    public required FirmwareupdateTarget UpdateTarget { get; set; }

    /// <summary>
    /// Starts as DoorComponent. Any entry with HwVersionTypId 11 gives EtbMotorUnit; otherwise any
    /// entry with 9 gives ControlUnit. Because 11 is checked first, an update that lists both ends
    /// up as EtbMotorUnit.
    /// </summary>
    public static CommTuerkomponenteFirmwareupdate FromFirmwareupdateTuerkomponente(FirmwareupdateTuerkomponente firmwareupdateTuerkomponente)
    {
        var result = new CommTuerkomponenteFirmwareupdate
        {
            Firmwareupdate = firmwareupdateTuerkomponente.Firmwareupdate,
            Tuerkomponente = firmwareupdateTuerkomponente.Tuerkomponente,
            UpdateTarget = FirmwareupdateTarget.DoorComponent,
        };

        if (firmwareupdateTuerkomponente.Firmwareupdate.FirmwareupdateKompatibilitaeten.Any(it => it.HwVersionTypId == 11))
        {
            result.UpdateTarget = FirmwareupdateTarget.EtbMotorUnit;
        }
        else if (firmwareupdateTuerkomponente.Firmwareupdate.FirmwareupdateKompatibilitaeten.Any(it => it.HwVersionTypId == 9))
        {
            result.UpdateTarget = FirmwareupdateTarget.ControlUnit;
        }

        return result;
    }

    public enum FirmwareupdateTarget
    {
        DoorComponent,
        ControlUnit,
        EtbMotorUnit,
    }
}
