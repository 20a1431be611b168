/*
 * Defines the data shapes for touch terminals. TouchTerminalSetDTO holds the writable settings,
 * and its Validate method checks them. TouchTerminalDTO inherits those settings and Validate, and
 * adds hardware, firmware and bootloader version data. TouchTerminalKurzDTO is a separate short
 * listing shape. Validate throws ObjectIsInvalid with the text "TouchTerminalSetDTO.<Property>"
 * for the failing property. DoorTypeUebersetzen turns a DoorTypes value into localized text.
 */
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using static blueControlAPI.Helper.Extensions.L10nExtensionMethods;

namespace blueControlAPI.Datamodell.DTO
{
    public class TouchTerminalSetDTO : BaseDataFieldsDTO
    {
        public uint LanbeNex { get; set; }

        public GlobalEnums.Sprache Anzeigesprache { get; set; }

        public bool PinCodeActive { get; set; }

        /// <summary>
        /// The default is Door (1), so a new object passes the DoorType check in Validate even if
        /// this property is never assigned.
        /// </summary>
        public TouchTerminalDTO.DoorTypes DoorType { get; set; } = TouchTerminalDTO.DoorTypes.Door;

        /// <summary>
        /// The checks run in order (LanbeNex, Anzeigesprache, DoorType) and throw on the first
        /// failure, so each call reports at most one invalid field. The method returns normally
        /// when all three pass.
        /// </summary>
        public void Validate()
        {
            // LanbeNex
            if (this.LanbeNex < 1)
            {
                // LanbeNex is unsigned, so 0 is the only value this check rejects.
                throw new ObjectIsInvalid(nameof(TouchTerminalSetDTO) + "." + nameof(this.LanbeNex));
            }

            // Anzeigesprache
            if (!Enum.IsDefined(this.Anzeigesprache))
            {
                // Enum.IsDefined rejects any number that has no named member, for example an
                // out-of-range integer cast to the enum.
                throw new ObjectIsInvalid(nameof(TouchTerminalSetDTO) + "." + nameof(this.Anzeigesprache));
            }

            // DoorType
            if (!Enum.IsDefined(this.DoorType))
            {
                // DoorTypes has no member 0 or 7, so explicitly setting either value fails here.
                throw new ObjectIsInvalid(nameof(TouchTerminalSetDTO) + "." + nameof(this.DoorType));
            }
        }
    }

    public class TouchTerminalDTO : TouchTerminalSetDTO, IOptionalFirmwareversion, IOptionalHardwareversion
    {
        /// <summary>
        /// Returns the localized label for each of the six door types. A null or undefined value
        /// falls to the default branch and returns an empty string instead of throwing.
        /// </summary>
        public static string DoorTypeUebersetzen(DoorTypes? doorType, IStringLocalizer<L10n> loc)
        {
            switch (doorType)
            {
                case DoorTypes.Door: return loc.ValueForKey(L10n.TouchTerminalDoorType.Door);
                case DoorTypes.Wheelchair: return loc.ValueForKey(L10n.TouchTerminalDoorType.Wheelchair);
                case DoorTypes.Gate: return loc.ValueForKey(L10n.TouchTerminalDoorType.Gate);
                case DoorTypes.Elevator: return loc.ValueForKey(L10n.TouchTerminalDoorType.Elevator);
                case DoorTypes.Switch: return loc.ValueForKey(L10n.TouchTerminalDoorType.Switch);
                case DoorTypes.Generic: return loc.ValueForKey(L10n.TouchTerminalDoorType.Generic);
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Numbering starts at 1, so default(DoorTypes), which is 0, is not a defined member.
        /// </summary>
        public enum DoorTypes
        {
            Door = 1,
            Wheelchair = 2,
            Gate = 3,
            Elevator = 4,
            Switch = 5,
            Generic = 6,
        }

        /// <summary>
        /// The version text and its numeric parts are separate nullable properties, so each one can
        /// be absent independently.
        /// </summary>
        public string? Hardwareversion { get; set; }

        public int? HardwareversionSystemId { get; set; }

        public int? HardwareversionTypId { get; set; }

        public int? HardwareversionIteration { get; set; }

        public string? Firmwareversion { get; set; }

        public int? FirmwareversionMajor { get; set; }

        public int? FirmwareversionMinor { get; set; }

        public int? FirmwareversionPatch { get; set; }

        /// <summary>
        /// FirmwareupdateAvailable is non-nullable and stays false unless set.
        /// </summary>
        public bool FirmwareupdateAvailable { get; set; }

        public string? Bootloaderversion { get; set; }

    }

    /// <summary>
    /// This class does not derive from TouchTerminalSetDTO, so it has no Validate and none of the
    /// terminal settings. It carries only an identity, version strings and an optional component
    /// summary.
    /// </summary>
    public class TouchTerminalKurzDTO
    {
        public long Id { get; set; }

        public uint LanbeNex { get; set; }

        public string? Hardwareversion { get; set; }

        public string? Firmwareversion { get; set; }

        public TuerkomponenteKurzDTO? Tuerkomponente { get; set; }
    }
}
