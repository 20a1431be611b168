namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

using System.CodeDom.Compiler;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;

internal static partial class HardwareZylinder01 {
    internal static partial class TestDemodulator {
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<CmdList.HardwareZylinder01.TestDemodulator.RespData> {
            public const int BinarySize = 12;
            private readonly uint dacSchwelle;
            private readonly uint compZeitNS;
            private readonly uint monoFlZeitNS;
            public required uint DacSchwelle {
                get => dacSchwelle;
                init => dacSchwelle = value;
            }
            public required uint CompZeitNS {
                get => compZeitNS;
                init => compZeitNS = value;
            }
            public required uint MonoFlZeitNS {
                get => monoFlZeitNS;
                init => monoFlZeitNS = value;
            }
            public ushort GetCmdCode() => 0x8009;
            public int GetBinaryLength() => BinarySize;
            public void ToSpan(Span<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
                StructHelper.WriteLittleEndian(DacSchwelle, span[..4]);
                StructHelper.WriteLittleEndian(CompZeitNS, span[4..8]);
                StructHelper.WriteLittleEndian(MonoFlZeitNS, span[8..12]);
            }
            public static CmdList.HardwareZylinder01.TestDemodulator.RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
                if (span.Length < BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
                const int size = BinarySize;
                bytesRead = size;
                return FromSpan(span[..size]);
            }
            public static CmdList.HardwareZylinder01.TestDemodulator.RespData FromSpan(ReadOnlySpan<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
                return new CmdList.HardwareZylinder01.TestDemodulator.RespData() {
                    DacSchwelle = StructHelper.ReadAsLittleEndian<uint>(span[..4]),
                    CompZeitNS = StructHelper.ReadAsLittleEndian<uint>(span[4..8]),
                    MonoFlZeitNS = StructHelper.ReadAsLittleEndian<uint>(span[8..12])
                };
            }
            public bool Equals(CmdList.HardwareZylinder01.TestDemodulator.RespData? other) {
                if (other is null) {
                    return false;
                }
                if (ReferenceEquals(this, other)) {
                    return true;
                }
                return DacSchwelle == other.DacSchwelle && CompZeitNS == other.CompZeitNS && MonoFlZeitNS == other.MonoFlZeitNS;
            }
            public override int GetHashCode() {
                var hash = new HashCode();
                hash.Add(DacSchwelle);
                hash.Add(CompZeitNS);
                hash.Add(MonoFlZeitNS);
                return hash.ToHashCode();
            }
            public override string ToString() {
                StringBuilder sb = new();
                sb.Append("RespData");
                sb.Append(" { ");
                if (PrintMembers(sb)) {
                    sb.Append(' ');
                }
                sb.Append('}');
                return sb.ToString();
            }
            private bool PrintMembers(StringBuilder builder) {
                System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("DacSchwelle = ");
                builder.Append(DacSchwelle.ToString());
                builder.Append(", CompZeitNS = ");
                builder.Append(CompZeitNS.ToString());
                builder.Append(", MonoFlZeitNS = ");
                builder.Append(MonoFlZeitNS.ToString());
                return true;
            }
            [SetsRequiredMembers]
            private RespData(CmdList.HardwareZylinder01.TestDemodulator.RespData original) {
                dacSchwelle = original.dacSchwelle;
                compZeitNS = original.compZeitNS;
                monoFlZeitNS = original.monoFlZeitNS;
            }
            public RespData() { }
        }
    }
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class TestHm {
        public const byte Id = 10;
        public const ushort CmdCode = 0x800A;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [
            AccessLevel.Normal,
            AccessLevel.Service,
            AccessLevel.Installer,
            AccessLevel.DeviceManufacturer,
        ];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [
            AccessLevel.Service,
            AccessLevel.Installer,
            AccessLevel.DeviceManufacturer,
        ];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [
            AccessLevel.Service,
            AccessLevel.Installer,
            AccessLevel.DeviceManufacturer,
        ];
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdList.HardwareZylinder01.TestHm.CmdData> {
            public const int BinarySize = 0;
            public ushort GetCmdCode() => 0x800A;
            public int GetBinaryLength() => BinarySize;
            public void ToSpan(Span<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
            }
            public static CmdList.HardwareZylinder01.TestHm.CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
                if (span.Length < BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
                const int size = BinarySize;
                bytesRead = size;
                return FromSpan(span[..size]);
            }
            public static CmdList.HardwareZylinder01.TestHm.CmdData FromSpan(ReadOnlySpan<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
                return new CmdList.HardwareZylinder01.TestHm.CmdData();
            }
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
                return componentState switch {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };
            }
            public bool Equals(CmdList.HardwareZylinder01.TestHm.CmdData? other) {
                if (other is null) {
                    return false;
                }
                if (ReferenceEquals(this, other)) {
                    return true;
                }
                return true;
            }
            public override int GetHashCode() {
                var hash = new HashCode();
                return hash.ToHashCode();
            }
            public override string ToString() {
                StringBuilder sb = new();
                sb.Append("CmdData");
                sb.Append(" { ");
                if (PrintMembers(sb)) {
                    sb.Append(' ');
                }
                sb.Append('}');
                return sb.ToString();
            }
            private bool PrintMembers(StringBuilder builder) {
                return false;
            }
            private CmdData(CmdList.HardwareZylinder01.TestHm.CmdData original) {
            }
            public CmdData() { }
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<CmdList.HardwareZylinder01.TestHm.RespData> {
            public const int BinarySize = 4;
            private readonly uint measurementResult;
            public required uint MeasurementResult {
                get => measurementResult;
                init => measurementResult = value;
            }
            public ushort GetCmdCode() => 0x800A;
            public int GetBinaryLength() => BinarySize;
            public void ToSpan(Span<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
                StructHelper.WriteLittleEndian(MeasurementResult, span[..4]);
            }
            public static CmdList.HardwareZylinder01.TestHm.RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
                if (span.Length < BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
                const int size = BinarySize;
                bytesRead = size;
                return FromSpan(span[..size]);
            }
            public static CmdList.HardwareZylinder01.TestHm.RespData FromSpan(ReadOnlySpan<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
                return new CmdList.HardwareZylinder01.TestHm.RespData() {
                    MeasurementResult = StructHelper.ReadAsLittleEndian<uint>(span[..4])
                };
            }
            public bool Equals(CmdList.HardwareZylinder01.TestHm.RespData? other) {
                if (other is null) {
                    return false;
                }
                if (ReferenceEquals(this, other)) {
                    return true;
                }
                return MeasurementResult == other.MeasurementResult;
            }
            public override int GetHashCode() {
                var hash = new HashCode();
                hash.Add(MeasurementResult);
                return hash.ToHashCode();
            }
            public override string ToString() {
                StringBuilder sb = new();
                sb.Append("RespData");
                sb.Append(" { ");
                if (PrintMembers(sb)) {
                    sb.Append(' ');
                }
                sb.Append('}');
                return sb.ToString();
            }
            private bool PrintMembers(StringBuilder builder) {
                System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("MeasurementResult = ");
                builder.Append(MeasurementResult.ToString());
                return true;
            }
            [SetsRequiredMembers]
            private RespData(CmdList.HardwareZylinder01.TestHm.RespData original) {
                measurementResult = original.measurementResult;
            }
            public RespData() { }
        }
    }
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class GetMcuPort {
        public const byte Id = 11;
        public const ushort CmdCode = 0x800B;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [
            AccessLevel.Normal,
            AccessLevel.Service,
            AccessLevel.Installer,
            AccessLevel.DeviceManufacturer,
        ];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [
            AccessLevel.Service,
            AccessLevel.Installer,
            AccessLevel.DeviceManufacturer,
        ];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [
            AccessLevel.Service,
            AccessLevel.Installer,
            AccessLevel.DeviceManufacturer,
        ];
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdList.HardwareZylinder01.GetMcuPort.CmdData> {
            public const int BinarySize = 0;
            public ushort GetCmdCode() => 0x800B;
            public int GetBinaryLength() => BinarySize;
            public void ToSpan(Span<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
            }
            public static CmdList.HardwareZylinder01.GetMcuPort.CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
                if (span.Length < BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
                const int size = BinarySize;
                bytesRead = size;
                return FromSpan(span[..size]);
            }
            public static CmdList.HardwareZylinder01.GetMcuPort.CmdData FromSpan(ReadOnlySpan<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
                return new CmdList.HardwareZylinder01.GetMcuPort.CmdData();
            }
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
                return componentState switch {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };
            }
            public bool Equals(CmdList.HardwareZylinder01.GetMcuPort.CmdData? other) {
                if (other is null) {
                    return false;
                }
                if (ReferenceEquals(this, other)) {
                    return true;
                }
                return true;
            }
            public override int GetHashCode() {
                var hash = new HashCode();
                return hash.ToHashCode();
            }
            public override string ToString() {
                StringBuilder sb = new();
                sb.Append("CmdData");
                sb.Append(" { ");
                if (PrintMembers(sb)) {
                    sb.Append(' ');
                }
                sb.Append('}');
                return sb.ToString();
            }
            private bool PrintMembers(StringBuilder builder) {
                return false;
            }
            private CmdData(CmdList.HardwareZylinder01.GetMcuPort.CmdData original) {
            }
            public CmdData() { }
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<CmdList.HardwareZylinder01.GetMcuPort.RespData> {
            public const int BinarySize = 6;
            private readonly ushort portA;
            private readonly ushort portB;
            private readonly ushort portC;
            public required ushort PortA {
                get => portA;
                init => portA = value;
            }
            public required ushort PortB {
                get => portB;
                init => portB = value;
            }
            public required ushort PortC {
                get => portC;
                init => portC = value;
            }
            public ushort GetCmdCode() => 0x800B;
            public int GetBinaryLength() => BinarySize;
            public void ToSpan(Span<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
                StructHelper.WriteLittleEndian(PortA, span[..2]);
                StructHelper.WriteLittleEndian(PortB, span[2..4]);
                StructHelper.WriteLittleEndian(PortC, span[4..6]);
            }
            public static CmdList.HardwareZylinder01.GetMcuPort.RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
                if (span.Length < BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
                const int size = BinarySize;
                bytesRead = size;
                return FromSpan(span[..size]);
            }
            public static CmdList.HardwareZylinder01.GetMcuPort.RespData FromSpan(ReadOnlySpan<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
                return new CmdList.HardwareZylinder01.GetMcuPort.RespData() {
                    PortA = StructHelper.ReadAsLittleEndian<ushort>(span[..2]),
                    PortB = StructHelper.ReadAsLittleEndian<ushort>(span[2..4]),
                    PortC = StructHelper.ReadAsLittleEndian<ushort>(span[4..6])
                };
            }
            public bool Equals(CmdList.HardwareZylinder01.GetMcuPort.RespData? other) {
                if (other is null) {
                    return false;
                }
                if (ReferenceEquals(this, other)) {
                    return true;
                }
                return PortA == other.PortA && PortB == other.PortB && PortC == other.PortC;
            }
            public override int GetHashCode() {
                var hash = new HashCode();
                hash.Add(PortA);
                hash.Add(PortB);
                hash.Add(PortC);
                return hash.ToHashCode();
            }
            public override string ToString() {
                StringBuilder sb = new();
                sb.Append("RespData");
                sb.Append(" { ");
                if (PrintMembers(sb)) {
                    sb.Append(' ');
                }
                sb.Append('}');
                return sb.ToString();
            }
            private bool PrintMembers(StringBuilder builder) {
                System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("PortA = ");
                builder.Append(PortA.ToString());
                builder.Append(", PortB = ");
                builder.Append(PortB.ToString());
                builder.Append(", PortC = ");
                builder.Append(PortC.ToString());
                return true;
            }
            [SetsRequiredMembers]
            private RespData(CmdList.HardwareZylinder01.GetMcuPort.RespData original) {
                portA = original.portA;
                portB = original.portB;
                portC = original.portC;
            }
            public RespData() { }
        }
    }
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class SetMcuPort {
        public const byte Id = 12;
        public const ushort CmdCode = 0x800C;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [
            AccessLevel.Normal,
            AccessLevel.Service,
            AccessLevel.Installer,
            AccessLevel.DeviceManufacturer,
        ];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [
            AccessLevel.Service,
            AccessLevel.Installer,
            AccessLevel.DeviceManufacturer,
        ];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [
            AccessLevel.Service,
            AccessLevel.Installer,
            AccessLevel.DeviceManufacturer,
        ];
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record CmdData : IApiDoorCmdData<CmdList.HardwareZylinder01.SetMcuPort.CmdData> {
            public const int BinarySize = 7;
            private readonly byte portNr;
            private readonly uint bitMask;
            private readonly ushort workTimeMs;
            public required byte PortNr {
                get => portNr;
                init => portNr = value;
            }
            public required uint BitMask {
                get => bitMask;
                init => bitMask = value;
            }
            public required ushort WorkTimeMs {
                get => workTimeMs;
                init => workTimeMs = value;
            }
            public ushort GetCmdCode() => 0x800C;
            public int GetBinaryLength() => BinarySize;
            public void ToSpan(Span<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
                StructHelper.WriteLittleEndian(PortNr, span[..1]);
                StructHelper.WriteLittleEndian(BitMask, span[1..5]);
                StructHelper.WriteLittleEndian(WorkTimeMs, span[5..7]);
            }
            public static CmdList.HardwareZylinder01.SetMcuPort.CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
                if (span.Length < BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
                const int size = BinarySize;
                bytesRead = size;
                return FromSpan(span[..size]);
            }
            public static CmdList.HardwareZylinder01.SetMcuPort.CmdData FromSpan(ReadOnlySpan<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
                return new CmdList.HardwareZylinder01.SetMcuPort.CmdData() {
                    PortNr = StructHelper.ReadAsLittleEndian<byte>(span[..1]),
                    BitMask = StructHelper.ReadAsLittleEndian<uint>(span[1..5]),
                    WorkTimeMs = StructHelper.ReadAsLittleEndian<ushort>(span[5..7])
                };
            }
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) {
                return componentState switch {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };
            }
        }
    }
}
