using System.CodeDom.Compiler;
using System.Collections.Immutable;
using blueControlAPI.Resources.ApiStructs.Door.Access;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class HardwareBE80
{
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReadMotorStatus
    {
        public const byte Id = 28;
        public const ushort CmdCode = 0x851C;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
            ImmutableHashSet.Create<AccessLevel>(AccessLevel.Anlieger, AccessLevel.Operator, AccessLevel.Expert, AccessLevel.Engineer);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
            ImmutableHashSet.Create<AccessLevel>(AccessLevel.Anlieger, AccessLevel.Operator, AccessLevel.Expert, AccessLevel.Engineer);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
            ImmutableHashSet.Create<AccessLevel>(AccessLevel.Anlieger, AccessLevel.Operator, AccessLevel.Expert, AccessLevel.Engineer);

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData();
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 1;

            public required byte MotorStatus { get; init; }

            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                Helper.StructHelper.WriteLittleEndian(MotorStatus, span[..1]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData
                {
                    MotorStatus = Helper.StructHelper.ReadAsLittleEndian<byte>(span[..1], true)
                };
            }
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReadMotorNotStromMa
    {
        public const byte Id = 29;
        public const ushort CmdCode = 0x851D;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
            ImmutableHashSet.Create<AccessLevel>(AccessLevel.Anlieger, AccessLevel.Operator, AccessLevel.Expert, AccessLevel.Engineer);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
            ImmutableHashSet.Create<AccessLevel>(AccessLevel.Anlieger, AccessLevel.Operator, AccessLevel.Expert, AccessLevel.Engineer);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
            ImmutableHashSet.Create<AccessLevel>(AccessLevel.Anlieger, AccessLevel.Operator, AccessLevel.Expert, AccessLevel.Engineer);

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 2;

            public required ushort TimeMs { get; init; }

            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                Helper.StructHelper.WriteLittleEndian(TimeMs, span[..2]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData
                {
                    TimeMs = Helper.StructHelper.ReadAsLittleEndian<ushort>(span[..2], true)
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 2;

            public required ushort MotorNotStromMa { get; init; }

            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                Helper.StructHelper.WriteLittleEndian(MotorNotStromMa, span[..2]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData
                {
                    MotorNotStromMa = Helper.StructHelper.ReadAsLittleEndian<ushort>(span[..2], true)
                };
            }
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class LockDebugAccess
    {
        public const byte Id = 30;
        public const ushort CmdCode = 0x851E;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
            ImmutableHashSet.Create<AccessLevel>(AccessLevel.Anlieger, AccessLevel.Operator, AccessLevel.Expert, AccessLevel.Engineer);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
            ImmutableHashSet.Create<AccessLevel>(AccessLevel.Anlieger, AccessLevel.Operator, AccessLevel.Expert, AccessLevel.Engineer);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
            ImmutableHashSet.Create<AccessLevel>(AccessLevel.Anlieger, AccessLevel.Operator, AccessLevel.Expert, AccessLevel.Engineer);

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData();
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData();
            }
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class ReadDebugAccessLockStatus
    {
        public const byte Id = 31;
        public const ushort CmdCode = 0x851F;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
            ImmutableHashSet.Create<AccessLevel>(AccessLevel.Anlieger, AccessLevel.Operator, AccessLevel.Expert, AccessLevel.Engineer);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
            ImmutableHashSet.Create<AccessLevel>(AccessLevel.Anlieger, AccessLevel.Operator, AccessLevel.Expert, AccessLevel.Engineer);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
            ImmutableHashSet.Create<AccessLevel>(AccessLevel.Anlieger, AccessLevel.Operator, AccessLevel.Expert, AccessLevel.Engineer);

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            public int GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData();
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }
        }
    }
}
