using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.Interface;

/// <summary>
/// Version data of a door component and of its optional control unit (Steuereinheit). The parsed
/// numeric parts are derived from the version strings.
/// </summary>
public interface ITuerkomponenteVersionInfos : IOptionalFirmwareversion, IOptionalHardwareversion
{
	public string? Hardwareversion { get; set; }
	public string? Firmwareversion { get; set; }
	public bool? FirmwareupdateAvailable { get; set; }

	public string? HardwareversionSteuereinheit { get; set; }
	public int? HardwareversionSystemIdSteuereinheit { get; set; }
	public int? HardwareversionTypIdSteuereinheit { get; set; }
	public int? HardwareversionIterationSteuereinheit { get; set; }
	public string? FirmwareversionSteuereinheit { get; set; }
	public int? FirmwareversionMajorSteuereinheit { get; set; }
	public int? FirmwareversionMinorSteuereinheit { get; set; }
	public int? FirmwareversionPatchSteuereinheit { get; set; }

	/// <summary>
	/// Hardware and firmware version of the door component, then of the control unit. Each is
	/// null when a part is missing or the version is 0.0.0, as GetHardwareversionTriplet and
	/// GetFirmwareversionTriplet decide.
	/// </summary>
	public (VersionTriplet? HardwareversionTuerkomponente, VersionTriplet? FirmwareversionTuerkomponente,
		VersionTriplet? HardwareversionSteuereinheit, VersionTriplet? FirmwareversionSteuereinheit) GetVersionTriplets()
	{
		var hardwareversionSteuereinheit = HardwareversionSystemIdSteuereinheit is { } systemId
			&& HardwareversionTypIdSteuereinheit is { } typId
			&& HardwareversionIterationSteuereinheit is { } iteration
			&& (systemId != 0 || typId != 0 || iteration != 0)
				? new VersionTriplet(systemId, typId, iteration)
				: null;
		var firmwareversionSteuereinheit = FirmwareversionMajorSteuereinheit is { } major
			&& FirmwareversionMinorSteuereinheit is { } minor
			&& FirmwareversionPatchSteuereinheit is { } patch
			&& (major != 0 || minor != 0 || patch != 0)
				? new VersionTriplet(major, minor, patch)
				: null;
		return (GetHardwareversionTriplet(), GetFirmwareversionTriplet(), hardwareversionSteuereinheit, firmwareversionSteuereinheit);
	}
}
