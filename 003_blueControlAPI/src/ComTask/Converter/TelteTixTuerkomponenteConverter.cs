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
            DoorParameter.Types.OfficeMode.Deaktiviert => DauerfreigabeModi.Deaktiviert,
            DoorParameter.Types.OfficeMode.ManuellEinAusInnerhalbDerSchluesselberechtigung => DauerfreigabeModi.ManuellEinManuellAusSchlBerech,
            DoorParameter.Types.OfficeMode.ManuellEinInnerhalbDerSchluesselberechtigungManuellAusUneingeschraenkt => DauerfreigabeModi.ManuellEinManuellAusUneinge,
            DoorParameter.Types.OfficeMode.AutoEinAutoAusKeinManuellerEingriff => DauerfreigabeModi.AutoEinAutoAusKeinManuell,
            DoorParameter.Types.OfficeMode.AutoEinAutoAusManuellEinManuellAusInnerhalbDfgZeitprofil => DauerfreigabeModi.AutoEinAutoAusManuellDfgZp,
            DoorParameter.Types.OfficeMode.AutoEinAutoAusManuellEinManuellAusInnerhalbDerSchluesselberechtigung => DauerfreigabeModi.AutoEinAutoAusManuellSchlBerech,
            DoorParameter.Types.OfficeMode.AutoAusManuellEinManuellAusInnerhalbDfgZeitprofil => DauerfreigabeModi.AutoAusManuellEinManuellDfgZp,
            DoorParameter.Types.OfficeMode.AutoAusManuellEinManuellAusInnerhalbDerSchluesselberechtigung => DauerfreigabeModi.AutoAusManuellEinManuellSchlBerech,
            DoorParameter.Types.OfficeMode.AutoAusRelativManuellEinManuellAusInnerhalbDerSchluesselberechtigung => DauerfreigabeModi.AutoAusRelativ,
            DoorParameter.Types.OfficeMode.Praesenzdauerfreigabe => DauerfreigabeModi.Praesenzdauerfreigabe,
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
            DauerfreigabeModi.Deaktiviert => DoorParameter.Types.OfficeMode.Deaktiviert,
            null => DoorParameter.Types.OfficeMode.Deaktiviert,
            DauerfreigabeModi.ManuellEinManuellAusSchlBerech => DoorParameter.Types.OfficeMode.ManuellEinAusInnerhalbDerSchluesselberechtigung,
            DauerfreigabeModi.ManuellEinManuellAusUneinge => DoorParameter.Types.OfficeMode.ManuellEinInnerhalbDerSchluesselberechtigungManuellAusUneingeschraenkt,
            DauerfreigabeModi.AutoEinAutoAusKeinManuell => DoorParameter.Types.OfficeMode.AutoEinAutoAusKeinManuellerEingriff,
            DauerfreigabeModi.AutoEinAutoAusManuellDfgZp => DoorParameter.Types.OfficeMode.AutoEinAutoAusManuellEinManuellAusInnerhalbDfgZeitprofil,
            DauerfreigabeModi.AutoEinAutoAusManuellSchlBerech => DoorParameter.Types.OfficeMode.AutoEinAutoAusManuellEinManuellAusInnerhalbDerSchluesselberechtigung,
            DauerfreigabeModi.AutoAusManuellEinManuellDfgZp => DoorParameter.Types.OfficeMode.AutoAusManuellEinManuellAusInnerhalbDfgZeitprofil,
            DauerfreigabeModi.AutoAusManuellEinManuellSchlBerech => DoorParameter.Types.OfficeMode.AutoAusManuellEinManuellAusInnerhalbDerSchluesselberechtigung,
            DauerfreigabeModi.AutoAusRelativ => DoorParameter.Types.OfficeMode.AutoAusRelativManuellEinManuellAusInnerhalbDerSchluesselberechtigung,
            DauerfreigabeModi.Praesenzdauerfreigabe => DoorParameter.Types.OfficeMode.Praesenzdauerfreigabe,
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
            ITuerkomponentenManager.RemoteReleaseModus.DauerhaftFreigeben => WhComm.Tap.OpenDoorCommand.Types.Mode.OpenPermanent,
            ITuerkomponentenManager.RemoteReleaseModus.Reset => WhComm.Tap.OpenDoorCommand.Types.Mode.ResetActor,
            ITuerkomponentenManager.RemoteReleaseModus.FreigabeAufZeit => WhComm.Tap.OpenDoorCommand.Types.Mode.OpenWithActorDynamicTime,
            ITuerkomponentenManager.RemoteReleaseModus.NachFreigabeZeitAusTuerparametern => WhComm.Tap.OpenDoorCommand.Types.Mode.OpenWithStandardReleaseTime,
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
            ITuerkomponentenManager.RemoteReleaseModus.DauerhaftFreigeben => WhComm.Zkz.OpenDoorCommand.Types.Mode.OpenPermanent,
            ITuerkomponentenManager.RemoteReleaseModus.Reset => WhComm.Zkz.OpenDoorCommand.Types.Mode.ResetActor,
            ITuerkomponentenManager.RemoteReleaseModus.FreigabeAufZeit => WhComm.Zkz.OpenDoorCommand.Types.Mode.OpenWithActorDynamicTime,
            ITuerkomponentenManager.RemoteReleaseModus.NachFreigabeZeitAusTuerparametern => WhComm.Zkz.OpenDoorCommand.Types.Mode.OpenWithStandardReleaseTime,
            _ => throw new ArgumentOutOfRangeException(nameof(modus))
        };
}
