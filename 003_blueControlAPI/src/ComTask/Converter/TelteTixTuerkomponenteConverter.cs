using System;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.WhComm.Tap;
using blueControlAPI.WhComm.Zkz;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;

namespace blueControlAPI.ComTask.Converter;

/// <summary>
/// Bidirectional mappings between the Dauerfreigabe modes and remote-release modes of the data
/// model and the TelteTix TAP and ZKZ protocol enums. The two Dauerfreigabe methods must stay
/// inverse to each other: when a value is added on either side, both switches need the new arm, or
/// a round trip throws ArgumentOutOfRangeException.
/// </summary>
internal static class WhCommTuerkomponenteConverter
{
    /// <summary>
    /// Zustand des Dauerfreigabe-Modus ausgehend von einem state von zkz
    /// </summary>
    /// <param name="officeMode">Office mode received by TZK</param>
    /// <returns>Möglicher Zustand von Dauerfreigabe-Modus</returns>
    /// <exception cref="ArgumentOutOfRangeException">Wenn der Zustand außerhalb des Bereichs liegt.</exception>
    public static DauerfreigabeModi DauerfreigabeModusFromTelteTixOfficeMode(DoorParameter.Types.OfficeMode officeMode) =>
        officeMode switch
        {
            DoorParameter.Types.OfficeMode.Disabled => DauerfreigabeModi.Deaktiviert,
            DoorParameter.Types.OfficeMode.ManEMAMSchedule => DauerfreigabeModi.ManuellEinManuellAusSchlBerech,
            DoorParameter.Types.OfficeMode.ManEMANoTime => DauerfreigabeModi.ManuellEinManuellAusUneinge,
            DoorParameter.Types.OfficeMode.AEMANoManual => DauerfreigabeModi.AutoEinAutoAusKeinManuell,
            DoorParameter.Types.OfficeMode.AEMAManOPendingMAP => DauerfreigabeModi.AutoEinAutoAusManuellDfgZp,
            DoorParameter.Types.OfficeMode.AEMAManOPendingSchedule => DauerfreigabeModi.AutoEinAutoAusManuellSchlBerech,
            DoorParameter.Types.OfficeMode.AMAMEPendingManP => DauerfreigabeModi.AutoAusManuellEinManuellDfgZp,
            DoorParameter.Types.OfficeMode.AMAMEPendingSchedule => DauerfreigabeModi.AutoAusManuellEinManuellSchlBerech,
            DoorParameter.Types.OfficeMode.AMARelative => DauerfreigabeModi.AutoAusRelativ,
            DoorParameter.Types.OfficeMode.Presence => DauerfreigabeModi.Praesenzdauerfreigabe,
            _ => throw new ArgumentOutOfRangeException(nameof(officeMode), officeMode, null)
        };

    /// <summary>
    /// Dauerfreigabe-Modus in den Office mode der ZKZ überführen.
    /// </summary>
    /// <param name="dauerfreigabeModus">Dauerfreigabe-Modus</param>
    /// <returns>Entsprechender Office mode; ohne Modus deaktiviert.</returns>
    /// <exception cref="ArgumentOutOfRangeException">Wenn der Zustand außerhalb des Bereichs liegt.</exception>
    public static DoorParameter.Types.OfficeMode DauerfreigabeModusToWhCommOfficeMode(DauerfreigabeModi? dauerfreigabeModus) =>
        dauerfreigabeModus switch
        {
            DauerfreigabeModi.Deaktiviert => DoorParameter.Types.OfficeMode.Disabled,
            null => DoorParameter.Types.OfficeMode.Disabled,
            DauerfreigabeModi.ManuellEinManuellAusSchlBerech => DoorParameter.Types.OfficeMode.ManEMAMSchedule,
            DauerfreigabeModi.ManuellEinManuellAusUneinge => DoorParameter.Types.OfficeMode.ManEMANoTime,
            DauerfreigabeModi.AutoEinAutoAusKeinManuell => DoorParameter.Types.OfficeMode.AEMANoManual,
            DauerfreigabeModi.AutoEinAutoAusManuellDfgZp => DoorParameter.Types.OfficeMode.AEMAManOPendingMAP,
            DauerfreigabeModi.AutoEinAutoAusManuellSchlBerech => DoorParameter.Types.OfficeMode.AEMAManOPendingSchedule,
            DauerfreigabeModi.AutoAusManuellEinManuellDfgZp => DoorParameter.Types.OfficeMode.AMAMEPendingManP,
            DauerfreigabeModi.AutoAusManuellEinManuellSchlBerech => DoorParameter.Types.OfficeMode.AMAMEPendingSchedule,
            DauerfreigabeModi.AutoAusRelativ => DoorParameter.Types.OfficeMode.AMARelative,
            DauerfreigabeModi.Praesenzdauerfreigabe => DoorParameter.Types.OfficeMode.Presence,
            _ => throw new ArgumentOutOfRangeException(nameof(dauerfreigabeModus), dauerfreigabeModus, null)
        };

    /// <summary>
    /// Converts an <see cref="ITuerkomponentenManager.RemoteReleaseModus"/> into a TAP-specific value.
    /// </summary>
    /// <param name="modus">Remote release modus</param>
    /// <returns>Converted value</returns>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    public static WhComm.Tap.OpenDoorCommand.Types.Mode RemoteReleaseModusToTapWhCommValue(ITuerkomponentenManager.RemoteReleaseModus modus) =>
        modus switch
        {
            ITuerkomponentenManager.RemoteReleaseModus.DauerhaftFreigeben => WhComm.Tap.OpenDoorCommand.Types.Mode.SetPermanent,
            ITuerkomponentenManager.RemoteReleaseModus.Reset => WhComm.Tap.OpenDoorCommand.Types.Mode.Reset,
            ITuerkomponentenManager.RemoteReleaseModus.FreigabeAufZeit => WhComm.Tap.OpenDoorCommand.Types.Mode.Temporary,
            ITuerkomponentenManager.RemoteReleaseModus.NachFreigabeZeitAusTuerparametern => WhComm.Tap.OpenDoorCommand.Types.Mode.UnlockTime,
            _ => throw new ArgumentOutOfRangeException(nameof(modus))
        };

    /// <summary>
    /// Converts an <see cref="ITuerkomponentenManager.RemoteReleaseModus"/> into a ZKZ-specific value.
    /// </summary>
    /// <param name="modus">Remote release modus</param>
    /// <returns>Converted value</returns>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    public static WhComm.Zkz.OpenDoorCommand.Types.Mode RemoteReleaseModusToZkzWhCommValue(ITuerkomponentenManager.RemoteReleaseModus modus) =>
        modus switch
        {
            ITuerkomponentenManager.RemoteReleaseModus.DauerhaftFreigeben => WhComm.Zkz.OpenDoorCommand.Types.Mode.SetPermanent,
            ITuerkomponentenManager.RemoteReleaseModus.Reset => WhComm.Zkz.OpenDoorCommand.Types.Mode.Reset,
            ITuerkomponentenManager.RemoteReleaseModus.FreigabeAufZeit => WhComm.Zkz.OpenDoorCommand.Types.Mode.Temporary,
            ITuerkomponentenManager.RemoteReleaseModus.NachFreigabeZeitAusTuerparametern => WhComm.Zkz.OpenDoorCommand.Types.Mode.UnlockTime,
            _ => throw new ArgumentOutOfRangeException(nameof(modus))
        };
}
