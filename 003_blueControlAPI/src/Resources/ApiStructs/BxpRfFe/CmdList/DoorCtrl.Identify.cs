using blueControlAPI.Resources.ApiStructs.BxpRfFe.Types;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.CmdList;

internal static partial class DoorCtrl
{
    internal static partial class Identify
    {
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record RespData
        {
            public const int BinarySize = 186;

            public required byte Design { get; init; }
            public required Array3 HardwareVersion { get; init; }
            public required Array3 FirmwareVersion { get; init; }
            public required byte HasBootloader { get; init; }
            public required Array3 BootloaderVersion { get; init; }
            public required Array5 SystemNumber { get; init; }
            public required byte BatteryCapacity { get; init; }
            public required Array3 ComponentId { get; init; }
            public required byte SecurityArea { get; init; }
            public required byte SubSecurityArea { get; init; }
            public required byte FlagTimeValid { get; init; }
            public required uint TimeUtc { get; init; }
            public required short TimeZoneOffset { get; init; }
            public required byte FlagDst { get; init; }
            public required short DstOffset { get; init; }
            public required byte FlagDayChange { get; init; }
            public required byte DayChange { get; init; }
            public required byte Weekday { get; init; }
            public required byte Day { get; init; }
            public required byte Month { get; init; }
            public required ushort Year { get; init; }
            public required byte Hour { get; init; }
            public required byte Minute { get; init; }
            public required byte Second { get; init; }
            public required uint LanbeNex { get; init; }
            public required Array60 ComponentName { get; init; }
            public required uint NumberOfAccessAttempts { get; init; }
            public required uint NumberOfAccessAttemptsSinceLastBatteryChange { get; init; }
            public required byte PassivCylinder { get; init; }
            public required Array64 ProductName { get; init; }
            public required Array7 AdditionalIdentifier { get; init; }

            public ushort GetCmdCode() => 0x312;

            public int GetBinaryLength() => BinarySize;
        }
    }
}
