using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.Interface;

/// <summary>
/// Device-level version data; the same raw strings mean different controllers depending on the lock
/// type, as noted per member.
/// </summary>
public interface IZkzVersionInfos : IOptionalFirmwareversion, IOptionalHardwareversion
{
	public string Hardwareversion { get; set; }    //bei LTM: 1. Controller, bei HLM1 Motorsteuerung bei HLM2: Motorsteuerung
	public string Firmwareversion { get; set; }    //bei LTM: 1. Controller, bei HLM1 Motorsteuerung bei HLM2: Motorsteuerung
	public string Bootloaderversion { get; set; }

	public IZkzModulVersionInfos Modul1 { get; }    //bei LTM: 2. Controller, bei HLM1: Bewegungsmodul, bei HLM2 Antriebsmodul
	public IZkzModulVersionInfos Modul2 { get; }    //bei LTM: Serielle Module, bei HLM1 und HLM2: Funktionsmodul
	public IZkzModulVersionInfos Modul3 { get; }    //bei LTM: keine, bei HLM1 und HLM2: Schließmodul

	public bool FirmwareupdateAvailable { get; set; }

	/// <summary>
	/// Parses the device's own versions, then each module's, so one call refreshes the whole tree.
	/// </summary>
	public void UpdateParsedVersions()
	{
		// Failing or empty input sets the parsed parts to null instead of keeping old values.
		if (!string.IsNullOrEmpty(Hardwareversion) && VersionTriplet.TryParse(Hardwareversion.AsSpan(), out var hardware))
		{
			HardwareversionSystemId = hardware.Major;
			HardwareversionTypId = hardware.Minor;
			HardwareversionIteration = hardware.Patch;
		}
		else
		{
			HardwareversionSystemId = null;
			HardwareversionTypId = null;
			HardwareversionIteration = null;
		}

		if (!string.IsNullOrEmpty(Firmwareversion) && VersionTriplet.TryParse(Firmwareversion.AsSpan(), out var firmware))
		{
			FirmwareversionMajor = firmware.Major;
			FirmwareversionMinor = firmware.Minor;
			FirmwareversionPatch = firmware.Patch;
		}
		else
		{
			FirmwareversionMajor = null;
			FirmwareversionMinor = null;
			FirmwareversionPatch = null;
		}

		// Modul1 to Modul3 are dereferenced without a check, so implementers must never return
		// null here, even where a lock type has no such module.
		Modul1.UpdateParsedVersions();
		Modul2.UpdateParsedVersions();
		Modul3.UpdateParsedVersions();
	}
}
