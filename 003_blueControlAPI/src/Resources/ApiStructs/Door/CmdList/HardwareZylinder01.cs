using System;
using System.Buffers;
using System.Buffers.Binary;
using System.Collections.Generic;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using System.Collections.Immutable;
using System.Collections.Frozen;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static partial class HardwareZylinder01
{
    public const byte Id = 0x80;

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class EnableRtcInterrupt
{
    public const byte Id = 0x01;
    public const ushort CmdCode = 0x8001;

    public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
        new[] { AccessLevel.Service, AccessLevel.Person }.ToImmutableHashSet();
    public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
        new[] { AccessLevel.Service, AccessLevel.Person }.ToImmutableHashSet();
    public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
        new[] { AccessLevel.Service, AccessLevel.Person }.ToImmutableHashSet();

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal sealed record class CmdData
    : IApiDoorCmdData<CmdData>
    {
        public const int BinarySize = 8;

        // RTC_Time_resolution
        public required uint TimeResolution { get; init; }

        // Time_intervall 
        public required uint TimeInterval { get; init; }

        public ushort GetCmdCode() => CmdCode;

        public int GetBinaryLength() => CmdData.BinarySize;

        public void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
            StructHelper.WriteLittleEndian(TimeResolution, span.Slice(0, 4));
            StructHelper.WriteLittleEndian(TimeInterval, span.Slice(4, 4));
        }

        public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
        {
            if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();

            var data = CmdData.FromSpan(span.Slice(0, BinarySize));

            bytesRead = CmdData.BinarySize;

            return data;
        }

        public static CmdData FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();

            return new CmdData
            {
                TimeResolution = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4)),
                TimeInterval = StructHelper.ReadAsLittleEndian<uint>(span.Slice(4, 4)),
            };
        }

        IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
        public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
        {
            ComponentState.FertigungsAnlage => CmdList.HardwareZylinder01.EnableRtcInterrupt.AccessLevelsFertigungsAnlage,
            ComponentState.RohlingAnlage => CmdList.HardwareZylinder01.EnableRtcInterrupt.AccessLevelsRohlingAnlage,
            ComponentState.KundenAnlage => CmdList.HardwareZylinder01.EnableRtcInterrupt.AccessLevelsKundenAnlage,
            _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
        };
    }

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal sealed record class RespData
    : IApiDoorRespData<RespData>
    {
        public const int BinarySize = 0;

        public ushort GetCmdCode() => CmdCode;

        public int GetBinaryLength() => RespData.BinarySize;

        public void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
        }

        public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
        {
            if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
            bytesRead = RespData.BinarySize;

            return RespData.FromSpan(span.Slice(0, 0));
        }

        public static RespData FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 0) throw new ConvertErrorInStructHelper();

            return new RespData
            {};
        }
    }
}

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class DisableRtcInterrupt
{
    public const byte Id = 0x02;
    public const ushort CmdCode = 0x8002;

    public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
        new[] { AccessLevel.Service, AccessLevel.Person }.ToImmutableHashSet();
    public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
        new[] { AccessLevel.Service, AccessLevel.Person }.ToImmutableHashSet();
    public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
        new[] { AccessLevel.Service, AccessLevel.Person }.ToImmutableHashSet();

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal sealed record class CmdData
    : IApiDoorCmdData<CmdData>
    {
        public const int BinarySize = 0;

        public ushort GetCmdCode() => CmdCode;

        public int GetBinaryLength() => CmdData.BinarySize;

        public void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
        }

        public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
        {
            if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
            bytesRead = CmdData.BinarySize;

            return CmdData.FromSpan(span.Slice(0, 0));
        }

        public static CmdData FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 0) throw new ConvertErrorInStructHelper();

            return new CmdData
            {};
        }

        IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
        public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
        {
            ComponentState.FertigungsAnlage => CmdList.HardwareZylinder01.DisableRtcInterrupt.AccessLevelsFertigungsAnlage,
            ComponentState.RohlingAnlage => CmdList.HardwareZylinder01.DisableRtcInterrupt.AccessLevelsRohlingAnlage,
            ComponentState.KundenAnlage => CmdList.HardwareZylinder01.DisableRtcInterrupt.AccessLevelsKundenAnlage,
            _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
        };
    }

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal sealed record class RespData
    : IApiDoorRespData<RespData>
    {
        public const int BinarySize = 0;

        public ushort GetCmdCode() => CmdCode;

        public int GetBinaryLength() => RespData.BinarySize;

        public void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
        }

        public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
        {
            if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
            bytesRead = RespData.BinarySize;

            return RespData.FromSpan(span.Slice(0, 0));
        }

        public static RespData FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != 0) throw new ConvertErrorInStructHelper();

            return new RespData
            {};
        }
    }
}

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class ReadRtcRegister
{
    public const byte Id = 0x03;
    public const ushort CmdCode = 0x8003;

    public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
        new[] { AccessLevel.Service, AccessLevel.Person }.ToImmutableHashSet();
    public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
        new[] { AccessLevel.Service, AccessLevel.Person }.ToImmutableHashSet();
    public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
        new[] { AccessLevel.Service, AccessLevel.Person }.ToImmutableHashSet();

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal sealed record class CmdData
    : IApiDoorCmdData<CmdData>
    {
        public const int BinarySize = 4;

        // Offset_Register
        public required ushort OffsetRegister { get; init; }

        // Number_of_registers
        public required ushort NumberofRegisters { get; init; }

        public ushort GetCmdCode() => CmdCode;

        public int GetBinaryLength() => CmdData.BinarySize;

        public void ToSpan(Span<byte> span)
        {
            if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
            StructHelper.WriteLittleEndian(OffsetRegister, span.Slice(0, 2));
            StructHelper.WriteLittleEndian(NumberofRegisters, span.Slice(2, 2));
        }

        public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
        {
            if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();

            var data = CmdData.FromSpan(span.Slice(0, BinarySize));

            bytesRead = CmdData.BinarySize;

            return data;
        }

        public static CmdData FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();

            return new CmdData
            {
                OffsetRegister = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2)),
                NumberofRegisters = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(2, 2)),
            };
        }

        IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
        public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
        {
            ComponentState.FertigungsAnlage => CmdList.HardwareZylinder01.ReadRtcRegister.AccessLevelsFertigungsAnlage,
            ComponentState.RohlingAnlage => CmdList.HardwareZylinder01.ReadRtcRegister.AccessLevelsRohlingAnlage,
            ComponentState.KundenAnlage => CmdList.HardwareZylinder01.ReadRtcRegister.AccessLevelsKundenAnlage,
            _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
        };
    }

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal sealed record class RespData
    : IApiDoorRespData<RespData>
    {
        public const int BinarySize = 0;

        // RTC_Register
        public required byte[] RtcRegister { get; init; }

        public ushort GetCmdCode() => CmdCode;

        public int GetBinaryLength() => RtcRegister.Length;

        public void ToSpan(Span<byte> span)
        {
            if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
            RtcRegister.AsSpan().CopyTo(span.Slice(0));
        }

        public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
        {
            if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
            bytesRead = span.Length;

            return RespData.FromSpan(span);
        }

        public static RespData FromSpan(ReadOnlySpan<byte> span)
        {
            if (span.Length < 0) throw new ConvertErrorInStructHelper();

            return new RespData
            {
                RtcRegister = span.Slice(0).ToArray(),
            };
        }

        public bool Equals(RespData? other)
            => other is not null && (ReferenceEquals(this, other) || RtcRegister.AsSpan().SequenceEqual(other.RtcRegister));

        public override int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes(RtcRegister);
            return hash.ToHashCode();
        }
    }
}

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static partial class WriteRtcRegister
{
    public const byte Id = 0x04;
    public const ushort CmdCode = 0x8004;

    public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
        new[] { AccessLevel.Service, AccessLevel.Person }.ToImmutableHashSet();
    public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
        new[] { AccessLevel.Service, AccessLevel.Person }.ToImmutableHashSet();
    public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
        new[] { AccessLevel.Service, AccessLevel.Person }.ToImmutableHashSet();

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal sealed partial record class CmdData
    : IApiDoorCmdData<CmdData>
    {
        public const int BinarySize = 4;

        // Offset_Register
        public required ushort OffsetRegister { get; init; }

        // Number_of_registers
        public required ushort NumberofRegisters { get; init; }

        // RTC_Register
        public required byte[] RtcRegister { get; init; }
    }
}

}
