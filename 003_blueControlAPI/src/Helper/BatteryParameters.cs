/*
 * Converts one battery table entry into a record holding its identifiers, hardware and firmware
 * version ranges as VersionTriplet values, a mapped update timing and the source entry itself.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.WhComm.Info;

namespace blueControlAPI.Helper;

public record BatteryParameters(long Id, uint CompType, uint BatteryTypeId, uint TableVersion,
    VersionTriplet HardwareversionMin,
    VersionTriplet HardwareversionMax, VersionTriplet FirmwareversionMin, VersionTriplet FirmwareversionMax,
    TuerkomponenteDTO.BatterieTypUpdateTimings UpdateTiming, BatteryTableEntry BatteryTableEntry)
{
    public static BatteryParameters FromBatteryTableEntry(BatteryTableEntry bt)
    {
        const byte BlueEvo = ApiConst.HardwareVersion.BlueEvoSystemId;
        // int.CreateChecked throws OverflowException when a table value exceeds int.MaxValue,
        // instead of wrapping to a negative number.
        int hwTypeId = int.CreateChecked(bt.HwTypeId);
        // Hardware bounds use the system id as major, the hardware type as minor and the iteration
        // as patch; e.g. type 5 with iterations 2 to 4 yields 0.5.2 to 0.5.4. Firmware bounds copy
        // major, minor and patch directly. Any unrecognized priority maps to an update at the next
        // opportunity.
        return new BatteryParameters(Id: bt.Id, bt.CompType, bt.BatteryTypeId, bt.TableVersion,
            HardwareversionMin: new VersionTriplet(major: BlueEvo, minor: hwTypeId, patch: int.CreateChecked(bt.HwIterationMin)),
            HardwareversionMax: new VersionTriplet(major: BlueEvo, minor: hwTypeId, patch: int.CreateChecked(bt.HwIterationMax)),
            FirmwareversionMin: new VersionTriplet(major: int.CreateChecked(bt.MajorMin), minor: int.CreateChecked(bt.MinorMin),
                patch: int.CreateChecked(bt.PatchMin)),
            FirmwareversionMax: new VersionTriplet(major: int.CreateChecked(bt.MajorMax), minor: int.CreateChecked(bt.MinorMax),
                patch: int.CreateChecked(bt.PatchMax)),
            UpdateTiming: bt.UpdatePriority switch
            {
                BatteryTableEntry.Types.UpdatePriority.NoUpdateNecessary => TuerkomponenteDTO.BatterieTypUpdateTimings.KeinUpdateNoetig,
                BatteryTableEntry.Types.UpdatePriority.NextPossibility => TuerkomponenteDTO.BatterieTypUpdateTimings.UpdateBeiNaechsterGelegenheit,
                BatteryTableEntry.Types.UpdatePriority.ImmediateUpdate => TuerkomponenteDTO.BatterieTypUpdateTimings.SofortigesUpdateNoetig,
                _ => TuerkomponenteDTO.BatterieTypUpdateTimings.UpdateBeiNaechsterGelegenheit
            },
            BatteryTableEntry: bt);
    }
}
