/*
 * Builds door-component version information, and optionally control-unit version information, from
 * communication info. FromCommInfos copies the raw hardware and firmware strings and then passes
 * the object to TuerkomponentenManager.UpdateParsedVersions before returning it. The numeric
 * system, type, iteration, major, minor and patch fields stay null unless that call or a caller
 * sets them.
 */
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.WhComm;

namespace blueControlAPI.Datamodell.DTO;

public class TuerkomponenteVersionInfosDTO : ITuerkomponenteVersionInfos
{
	public static TuerkomponenteVersionInfosDTO FromCommInfos(CommInfoDTO tuerkomponente, CommInfoDTO? steuereinheit = null)
	{
		var result = new TuerkomponenteVersionInfosDTO
		{
			Hardwareversion = tuerkomponente.HardwareVersion,
			Firmwareversion = tuerkomponente.FirmwareVersion,
			HardwareversionSteuereinheit = steuereinheit?.HardwareVersion,
			FirmwareversionSteuereinheit = steuereinheit?.FirmwareVersion
		};
		// This runs after the raw strings are assigned, so the call sees them. Without a
		// steuereinheit argument, the control-unit strings are null at this point.
		TuerkomponentenManager.UpdateParsedVersions(result);
		return result;
	}
	public string? Hardwareversion { get; set; }
	public int? HardwareversionSystemId { get; set; }
	public int? HardwareversionTypId { get; set; }
	public int? HardwareversionIteration { get; set; }
	public string? Firmwareversion { get; set; }
	public int? FirmwareversionMajor { get; set; }
	public int? FirmwareversionMinor { get; set; }
	public int? FirmwareversionPatch { get; set; }
	/// <summary>
	/// FromCommInfos never sets this, so it stays null unless UpdateParsedVersions or a caller
	/// assigns it.
	/// </summary>
	public bool? FirmwareupdateAvailable { get; set; }
	public string? HardwareversionSteuereinheit { get; set; }
	public int? HardwareversionSystemIdSteuereinheit { get; set; }
	public int? HardwareversionTypIdSteuereinheit { get; set; }
	public int? HardwareversionIterationSteuereinheit { get; set; }
	public string? FirmwareversionSteuereinheit { get; set; }
	public int? FirmwareversionMajorSteuereinheit { get; set; }
	public int? FirmwareversionMinorSteuereinheit { get; set; }
	public int? FirmwareversionPatchSteuereinheit { get; set; }
}
