using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Collections.Immutable;
using blueControlAPI.Resources.ApiStructs.Door;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Helper;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;
    
internal static partial class HardwareZylinder01 {
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class MessungBatterieSpannung {
        public const byte Id = 15;
        public const ushort CmdCode = 32783;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet<AccessLevel>.Empty;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet<AccessLevel>.Empty;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet<AccessLevel>.Empty;

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData> {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => MessungBatterieSpannung.CmdCode;
            public int GetBinaryLength() => BinarySize;
            public void ToSpan(Span<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
                if (span.Length < BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }

                var value = new CmdData();
                return value;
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

            private CmdData(CmdData original){
            }
            public CmdData() {
            }        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData> {
            public const int BinarySize = 10;

            private readonly ushort adcReferenzmV;
            private readonly ushort antennenSpannungmV;
            private readonly ushort reglerEingangMitExtRfmV;
            private readonly ushort reglerEingangOhneExtRfmV;
            private readonly short temperaturMCU;

            public required ushort ADCReferenzmV { get => adcReferenzmV; init => adcReferenzmV = value; }
            public required ushort AntennenSpannungmV { get => antennenSpannungmV; init => antennenSpannungmV = value; }
            public required ushort ReglerEingangMitExtRfmV { get => reglerEingangMitExtRfmV; init => reglerEingangMitExtRfmV = value; }
            public required ushort ReglerEingangOhneExtRfmV { get => reglerEingangOhneExtRfmV; init => reglerEingangOhneExtRfmV = value; }
            public required short TemperaturMCU { get => temperaturMCU; init => temperaturMCU = value; }

            public ushort GetCmdCode() => MessungBatterieSpannung.CmdCode;
            public int GetBinaryLength() => BinarySize;
            public void ToSpan(Span<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(ADCReferenzmV, span[0..2]);
                StructHelper.WriteLittleEndian(AntennenSpannungmV, span[2..4]);
                StructHelper.WriteLittleEndian(ReglerEingangMitExtRfmV, span[4..6]);
                StructHelper.WriteLittleEndian(ReglerEingangOhneExtRfmV, span[6..8]);
                StructHelper.WriteLittleEndian(TemperaturMCU, span[8..10]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
                if (span.Length < BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }

                var value = new RespData {
                    ADCReferenzmV = StructHelper.ReadAsLittleEndian<ushort>(span[0..2], true),
                    AntennenSpannungmV = StructHelper.ReadAsLittleEndian<ushort>(span[2..4], true),
                    ReglerEingangMitExtRfmV = StructHelper.ReadAsLittleEndian<ushort>(span[4..6], true),
                    ReglerEingangOhneExtRfmV = StructHelper.ReadAsLittleEndian<ushort>(span[6..8], true),
                    TemperaturMCU = StructHelper.ReadAsLittleEndian<short>(span[8..10], false),
                };
                return value;
            }

            [SetsRequiredMembers]
            private RespData(RespData original){
                adcReferenzmV = original.adcReferenzmV;
                antennenSpannungmV = original.antennenSpannungmV;
                reglerEingangMitExtRfmV = original.reglerEingangMitExtRfmV;
                reglerEingangOhneExtRfmV = original.reglerEingangOhneExtRfmV;
                temperaturMCU = original.temperaturMCU;
            }
            public RespData() {
            }        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class RfMeasurementsVn {
        public const byte Id = 16;
        public const ushort CmdCode = 32784;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet<AccessLevel>.Empty;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet<AccessLevel>.Empty;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet<AccessLevel>.Empty;

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData> {
            public const int BinarySize = 12;

            private readonly byte antennaSide;
            private readonly ushort vcapValueStart;
            private readonly ushort vcapValueStop;
            private readonly ushort vcapValueInterval;
            private readonly byte driverVoltage;
            private readonly ushort timeWaitMs;
            private readonly short compOffset;

            public required byte AntennaSide { get => antennaSide; init => antennaSide = value; }
            public required ushort VcapValueStart { get => vcapValueStart; init => vcapValueStart = value; }
            public required ushort VcapValueStop { get => vcapValueStop; init => vcapValueStop = value; }
            public required ushort VcapValueInterval { get => vcapValueInterval; init => vcapValueInterval = value; }
            public required byte DriverVoltage { get => driverVoltage; init => driverVoltage = value; }
            public required ushort TimeWaitMs { get => timeWaitMs; init => timeWaitMs = value; }
            public required short CompOffset { get => compOffset; init => compOffset = value; }

            public ushort GetCmdCode() => RfMeasurementsVn.CmdCode;
            public int GetBinaryLength() => BinarySize;
            public void ToSpan(Span<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(AntennaSide, span[0..1]);
                StructHelper.WriteLittleEndian(VcapValueStart, span[1..3]);
                StructHelper.WriteLittleEndian(VcapValueStop, span[3..5]);
                StructHelper.WriteLittleEndian(VcapValueInterval, span[5..7]);
                StructHelper.WriteLittleEndian(DriverVoltage, span[7..8]);
                StructHelper.WriteLittleEndian(TimeWaitMs, span[8..10]);
                StructHelper.WriteLittleEndian(CompOffset, span[10..12]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
                if (span.Length < BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }

                var value = new CmdData {
                    AntennaSide = StructHelper.ReadAsLittleEndian<byte>(span[0..1], true),
                    VcapValueStart = StructHelper.ReadAsLittleEndian<ushort>(span[1..3], true),
                    VcapValueStop = StructHelper.ReadAsLittleEndian<ushort>(span[3..5], true),
                    VcapValueInterval = StructHelper.ReadAsLittleEndian<ushort>(span[5..7], true),
                    DriverVoltage = StructHelper.ReadAsLittleEndian<byte>(span[7..8], true),
                    TimeWaitMs = StructHelper.ReadAsLittleEndian<ushort>(span[8..10], true),
                    CompOffset = StructHelper.ReadAsLittleEndian<short>(span[10..12], false),
                };
                return value;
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

            [SetsRequiredMembers]
            private CmdData(CmdData original){
                antennaSide = original.antennaSide;
                vcapValueStart = original.vcapValueStart;
                vcapValueStop = original.vcapValueStop;
                vcapValueInterval = original.vcapValueInterval;
                driverVoltage = original.driverVoltage;
                timeWaitMs = original.timeWaitMs;
                compOffset = original.compOffset;
            }
            public CmdData() {
            }        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData> {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => RfMeasurementsVn.CmdCode;
            public int GetBinaryLength() => BinarySize;
            public void ToSpan(Span<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
                if (span.Length < BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }

                var value = new RespData();
                return value;
            }

            private RespData(RespData original){
            }
            public RespData() {
            }        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class ActuatorDropOffVoltageVn {
        public const byte Id = 17;
        public const ushort CmdCode = 32785;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet<AccessLevel>.Empty;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet<AccessLevel>.Empty;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet<AccessLevel>.Empty;

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData> {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => ActuatorDropOffVoltageVn.CmdCode;
            public int GetBinaryLength() => BinarySize;
            public void ToSpan(Span<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead) {
                if (span.Length < BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span) {
                if (span.Length != BinarySize) {
                    throw new ConvertErrorInStructHelper();
                }

                var value = new CmdData();
                return value;
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
        }
    }
}
