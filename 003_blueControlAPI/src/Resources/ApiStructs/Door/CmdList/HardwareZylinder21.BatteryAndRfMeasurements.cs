#pragma warning disable CS9113
#pragma warning disable CS9218
#pragma warning disable CS8618
#pragma warning disable CS8632
#pragma warning disable CS8019
#pragma warning disable CS0612
#nullable enable

using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Resources.ApiStructs;
using blueControlAPI.Resources.ApiStructs.Door;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.CodeDom.Compiler;
using System.Linq;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

/// <summary>
/// This defines the new hardware Zylinder V21 structs.
/// </summary>
internal static partial class HardwareZylinder21
{
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class ActuatorDropOffVoltageVn
    {
        public const byte Id = 17;

        public const ushort CmdCode = 33041;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = Enum.GetValues<AccessLevel>().ToImmutableHashSet();

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.NotLoggedIn, AccessLevel.ReadOnly, AccessLevel.User, AccessLevel.AdvancedUser, AccessLevel.SuperUser];

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.NotLoggedIn, AccessLevel.ReadOnly, AccessLevel.User];
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class MessungBatterieSpannung
    {
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 10;

            public required ushort ADCReferenzmV
            {
                get;
                init;
            }

            public required ushort AntennenSpannungmV
            {
                get;
                init;
            }

            public required ushort ReglerEingangMitExtRfmV
            {
                get;
                init;
            }

            public required ushort ReglerEingangOhneExtRfmV
            {
                get;
                init;
            }

            public required short TemperaturMCU
            {
                get;
                init;
            }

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
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                Span<byte> span2 = span;
                Span<byte> destination = span2.Slice(0, 2);
                StructHelper.WriteLittleEndian(ADCReferenzmV, destination);
                Span<byte> span3 = span2;
                destination = span3.Slice(2, 2);
                StructHelper.WriteLittleEndian(AntennenSpannungmV, destination);
                Span<byte> span4 = span3;
                destination = span4.Slice(4, 2);
                StructHelper.WriteLittleEndian(ReglerEingangMitExtRfmV, destination);
                Span<byte> span5 = span4;
                destination = span5.Slice(6, 2);
                StructHelper.WriteLittleEndian(ReglerEingangOhneExtRfmV, destination);
                Span<byte> span6 = span5;
                destination = span6.Slice(8, 2);
                StructHelper.WriteLittleEndian(TemperaturMCU, destination);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                ReadOnlySpan<byte> span2 = span.ToArray();
                int memberIndex = 0;
                ushort num = StructHelper.ReadAsLittleEndian<ushort>(span2.Slice(memberIndex, 2), isUnsigned: true);
                memberIndex += 2;
                ushort num2 = StructHelper.ReadAsLittleEndian<ushort>(span2.Slice(memberIndex, 2), isUnsigned: true);
                memberIndex += 2;
                ushort num3 = StructHelper.ReadAsLittleEndian<ushort>(span2.Slice(memberIndex, 2), isUnsigned: true);
                memberIndex += 2;
                ushort num4 = StructHelper.ReadAsLittleEndian<ushort>(span2.Slice(memberIndex, 2), isUnsigned: true);
                memberIndex += 2;
                short num5 = StructHelper.ReadAsLittleEndian<short>(span2.Slice(memberIndex, 2), isUnsigned: false);
                return new RespData
                {
                    ADCReferenzmV = num,
                    AntennenSpannungmV = num2,
                    ReglerEingangMitExtRfmV = num3,
                    ReglerEingangOhneExtRfmV = num4,
                    TemperaturMCU = num5
                };
            }
        }

        public const byte Id = 15;

        public const ushort CmdCode = 33039;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = Enum.GetValues<AccessLevel>().ToImmutableHashSet();

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.NotLoggedIn, AccessLevel.ReadOnly, AccessLevel.User, AccessLevel.AdvancedUser, AccessLevel.SuperUser];

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.NotLoggedIn, AccessLevel.ReadOnly, AccessLevel.User];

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
                return 0;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 0)
                {
                    throw new ConvertErrorInStructHelper();
                }
                bytesRead = 0;
                return FromSpan(span.Slice(0, 0));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }
                return new CmdData();
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return CmdData.GetAccessLevelsFor(componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage, 
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage, 
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage, 
                    _ => throw new ArgumentOutOfRangeException("componentState", componentState, "Unknown Component State"), 
                };
            }
        }
    }

    internal static partial class MessungRFKommzeit
    {
        internal sealed partial record RespData : IApiDoorRespData<RespData>
        {
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class RfMeasurementsVn
    {
        public const byte Id = 16;

        public const ushort CmdCode = 33040;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = Enum.GetValues<AccessLevel>().ToImmutableHashSet();

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.NotLoggedIn, AccessLevel.ReadOnly, AccessLevel.User, AccessLevel.AdvancedUser, AccessLevel.SuperUser];

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.NotLoggedIn, AccessLevel.ReadOnly, AccessLevel.User];

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 12;

            public required byte AntennaSide
            {
                get;
                init;
            }

            public required ushort VcapValueStart
            {
                get;
                init;
            }

            public required ushort VcapValueStop
            {
                get;
                init;
            }

            public required ushort VcapValueInterval
            {
                get;
                init;
            }

            public required byte DriverVoltage
            {
                get;
                init;
            }

            public required ushort TimeWaitMs
            {
                get;
                init;
            }

            public required short CompOffset
            {
                get;
                init;
            }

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
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                Span<byte> span2 = span;
                Span<byte> destination = span2.Slice(0, 1);
                StructHelper.WriteLittleEndian(AntennaSide, destination);
                Span<byte> span3 = span2;
                destination = span3.Slice(1, 2);
                StructHelper.WriteLittleEndian(VcapValueStart, destination);
                Span<byte> span4 = span3;
                destination = span4.Slice(3, 2);
                StructHelper.WriteLittleEndian(VcapValueStop, destination);
                Span<byte> span5 = span4;
                destination = span5.Slice(5, 2);
                StructHelper.WriteLittleEndian(VcapValueInterval, destination);
                Span<byte> span6 = span5;
                destination = span6.Slice(7, 1);
                StructHelper.WriteLittleEndian(DriverVoltage, destination);
                Span<byte> span7 = span6;
                destination = span7.Slice(8, 2);
                StructHelper.WriteLittleEndian(TimeWaitMs, destination);
                Span<byte> span8 = span7;
                destination = span8.Slice(10, 2);
                StructHelper.WriteLittleEndian(CompOffset, destination);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                ReadOnlySpan<byte> span2 = span.ToArray();
                int memberIndex = 0;
                byte b = StructHelper.ReadAsLittleEndian<byte>(span2.Slice(memberIndex, 1), isUnsigned: true);
                memberIndex++;
                ushort num = StructHelper.ReadAsLittleEndian<ushort>(span2.Slice(memberIndex, 2), isUnsigned: true);
                memberIndex += 2;
                ushort num2 = StructHelper.ReadAsLittleEndian<ushort>(span2.Slice(memberIndex, 2), isUnsigned: true);
                memberIndex += 2;
                ushort num3 = StructHelper.ReadAsLittleEndian<ushort>(span2.Slice(memberIndex, 2), isUnsigned: true);
                memberIndex += 2;
                byte b2 = StructHelper.ReadAsLittleEndian<byte>(span2.Slice(memberIndex, 1), isUnsigned: true);
                memberIndex++;
                ushort num4 = StructHelper.ReadAsLittleEndian<ushort>(span2.Slice(memberIndex, 2), isUnsigned: true);
                memberIndex += 2;
                short num5 = StructHelper.ReadAsLittleEndian<short>(span2.Slice(memberIndex, 2), isUnsigned: false);
                return new CmdData
                {
                    AntennaSide = b,
                    VcapValueStart = num,
                    VcapValueStop = num2,
                    VcapValueInterval = num3,
                    DriverVoltage = b2,
                    TimeWaitMs = num4,
                    CompOffset = num5
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return CmdData.GetAccessLevelsFor(componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage, 
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage, 
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage, 
                    _ => throw new ArgumentOutOfRangeException("componentState", componentState, "Unknown Component State"), 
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
                return 0;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 0)
                {
                    throw new ConvertErrorInStructHelper();
                }
                bytesRead = 0;
                return FromSpan(span.Slice(0, 0));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }
                return new RespData();
            }
        }
    }
}
#nullable disable
#pragma warning restore CS9113
#pragma warning restore CS9218
#pragma warning restore CS8618
#pragma warning restore CS8632
#pragma warning restore CS8019
#pragma warning restore CS0612
