using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Attributes;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
	/// <summary>
	/// Maps a wall-mounted touch terminal to tblTouchTerminal. Every version column is nullable and
	/// starts as null, so an unreported version stays distinguishable from a reported zero.
	/// </summary>
	[Table("tblTouchTerminal")]
	public class TouchTerminal : BaseDataFields, IOptionalFirmwareversion, IOptionalHardwareversion
	{
		/// <summary>Wandhandsenderuid</summary>
		[Required]
		[Column("lanbenex")]
		public uint LanbeNex { get; set; }

		/// <summary> Hardware-Systemcode. Default-Wert gemäß Blatt Systemcodes in Version 2.1.1.0. bzw. neuer: 4 </summary>
		[Column("hardwareversion_system_id")]
		public int? HardwareversionSystemId { get; set; } = null;

		/// <summary> Hardware-Typcode. Default-Wert gemäß Blatt Systemcodes in Version 2.1.1.0 bzw. neuer: 4 </summary>
		[Column("hardwareversion_typ_id")]
		public int? HardwareversionTypId { get; set; } = null;

		/// <summary> Iteration der Hardwareversion: Default-Wert gemäß Blatt Systemcodes in Version 2.1.1.0 bzw. neuer: 0 </summary>
		[Column("hardwareversion_iteration")]
		public int? HardwareversionIteration { get; set; } = null;

		/// <summary> Firmware Versionsnummer Major </summary>
		[Column("firmwareversion_major")]
		public int? FirmwareversionMajor { get; set; } = null;

		/// <summary> Firmware Versionsnummer Minor </summary>
		[Column("firmwareversion_minor")]
		public int? FirmwareversionMinor { get; set; } = null;

		/// <summary> Firmware Versionsnummer Patch </summary>
		[Column("firmwareversion_patch")]
		public int? FirmwareversionPatch { get; set; } = null;

		/// <summary>
		/// Marked FeldAenderungIgnorieren, so flipping this flag is treated differently from edits
		/// to the other columns; it defaults to false until something sets it.
		/// </summary>
		[Column("firmwareupdate_available")]
		[FeldAenderungIgnorieren]
		public bool FirmwareupdateAvailable { get; set; } = false;

		/// <summary>
		/// Free text rather than split numeric parts like the firmware fields, so no ordering or
		/// comparison is implied by the stored value.
		/// </summary>
		[Column("bootloaderversion")]
		public string? Bootloaderversion { get; set; }

		/// <summary>
		/// New terminals start in German unless another language is assigned.
		/// </summary>
		[Column("anzeigesprache")]
		public Sprache Anzeigesprache { get; set; } = Sprache.Deutsch;

		/// <summary> Aufbau der Tür am Touch Terminal </summary>
		[Column("door_type")]
		public TouchTerminalDTO.DoorTypes DoorType { get; set; } = TouchTerminalDTO.DoorTypes.Door;

		/// <summary>
		/// Off by default, so a freshly created terminal does not demand a PIN.
		/// </summary>
		[Column("pin_code_active")]
		public bool PinCodeActive { get; set; } = false;
	}
}
