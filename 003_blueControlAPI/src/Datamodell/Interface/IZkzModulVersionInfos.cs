/*
 * Holds a module's hardware, firmware and bootloader version strings; the default
 * UpdateParsedVersions turns the hardware and firmware strings into three numeric parts each, and
 * IZkzVersionInfos.UpdateParsedVersions calls it for Modul1 to Modul3. As a default interface
 * member it is called through an interface-typed reference.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.Interface;

public interface IZkzModulVersionInfos : IOptionalFirmwareversion, IOptionalHardwareversion
{
	public string Hardwareversion { get; set; }
	public string Firmwareversion { get; set; }
	public string Bootloaderversion { get; set; }

	public void UpdateParsedVersions()
	{
		// Empty or unparsable text sets all three parts to null, clearing values from an earlier
		// parse; Bootloaderversion is never parsed.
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
	}
}
