using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using blueControlAPI.Helper;
using blueControlAPI.Resources;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.CmdList;

#nullable enable annotations
#pragma warning disable IDE0005 // unnecessary imports
#pragma warning disable IDE0028 // Simplify collection initialization
#pragma warning disable IDE0060 // unused argument
#pragma warning disable IDE2005 // file contant new empty line at end-of-file
#pragma warning disable IDE2006 // file contains empty line at the start of the file
#pragma warning disable CS0612
#pragma warning disable RS1035
#pragma warning disable RSP0032

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class HardwareZylinder01
{
    #region MarkerClasses

    [SuppressMessage("ReSharper", "UnusedType.Local")]
    internal static partial class ReadADCChannel
    {
        internal sealed partial record RespData : IApiDoorRespData<ReadADCChannel.RespData>;
    }

    #endregion

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
        "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class SwitchPowerSource
    {
        public const byte Id = 7;
        public const ushort CmdCode = 32775;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
            ImmutableHashSet.Create(AccessLevel.FertigungsAnlageAdmin,
                AccessLevel.FertigungsAnlageExpert);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(
            AccessLevel.RohlingAnlageAdmin,
            AccessLevel.RohlingAnlageFullAccess
        );

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(
            AccessLevel.KundenAnlageAdmin,
            AccessLevel.KundenAnlageFullAccess
        );
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
            "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 2;
        
            private readonly byte powerSource;
            
            private readonly byte powerState;
           
            public required byte PowerSource
            {
                get => powerSource;
                init => powerSource = value;
            }
            
            public required byte PowerState
            {
                get => powerState;
                init => powerState = value;
            }

            /// <inheritdoc />
            public ushort GetCmdCode()
            {
                return 32775;
            }

            /// <inheritdoc />
            public int GetBinaryLength()
            {
                return 2;
            }

            /// <inheritdoc />
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 2)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(PowerSource, span.Slice(0, 1));
                StructHelper.WriteLittleEndian(PowerState, span.Slice(1, 1));
            }
            
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 2)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = 2;
                return FromSpan(span.Slice(0, 2));
            }
            
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 2)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData
                {
                    PowerSource = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1)),
                    PowerState = StructHelper.ReadAsLittleEndian<byte>(span.Slice(1, 1))
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) =>
                GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) =>
                componentState switch
                {
                    ComponentState.FertigungsAnlage => SwitchPowerSource.AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => SwitchPowerSource.AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => SwitchPowerSource.AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState,
                        "Unknown Component State"),
                };
        }
        
        [SuppressMessage("ReSharper", "UnusedType.Local")]
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
            "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;
        
            /// <inheritdoc />
            public ushort GetCmdCode()
            {
                return 32775;
            }

            /// <inheritdoc />
            public int GetBinaryLength()
            {
                return 0;
            }

            /// <inheritdoc />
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

                return new RespData
                {
                };
            }
        }
    }
    
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
        "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReadAntVoltage
    {
        public const byte Id = 8;
        public const ushort CmdCode = 32776;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
            ImmutableHashSet.Create(AccessLevel.FertigungsAnlageAdmin,
                AccessLevel.FertigungsAnlageExpert);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(
            AccessLevel.RohlingAnlageAdmin,
            AccessLevel.RohlingAnlageFullAccess
        );

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(
            AccessLevel.KundenAnlageAdmin,
            AccessLevel.KundenAnlageFullAccess
        );
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
            "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 6;
            
            private readonly byte antennaSide;
            
            private readonly ushort vcapDacValue;
            
            private readonly byte driverVoltageHigh;
            
            private readonly ushort measureTime;
           
            public required byte AntennaSide
            {
                get => antennaSide;
                init => antennaSide = value;
            }
            
            public required ushort VcapDacValue
            {
                get => vcapDacValue;
                init => vcapDacValue = value;
            }
            
            public required byte DriverVoltageHigh
            {
                get => driverVoltageHigh;
                init => driverVoltageHigh = value;
            }
            
            public required ushort MeasureTime
            {
                get => measureTime;
                init => measureTime = value;
            }

            /// <inheritdoc />
            public ushort GetCmdCode()
            {
                return 32776;
            }

            /// <inheritdoc />
            public int GetBinaryLength()
            {
                return 6;
            }

            /// <inheritdoc />
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 6)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(AntennaSide, span.Slice(0, 1));
                StructHelper.WriteLittleEndian(VcapDacValue, span.Slice(1, 2));
                StructHelper.WriteLittleEndian(DriverVoltageHigh, span.Slice(3, 1));
                StructHelper.WriteLittleEndian(MeasureTime, span.Slice(4, 2));
            }
            
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 6)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = 6;
                return FromSpan(span.Slice(0, 6));
            }
            
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 6)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData
                {
                    AntennaSide = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1)),
                    VcapDacValue = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(1, 2)),
                    DriverVoltageHigh = StructHelper.ReadAsLittleEndian<byte>(span.Slice(3, 1)),
                    MeasureTime = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(4, 2))
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) =>
                GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) =>
                componentState switch
                {
                    ComponentState.FertigungsAnlage => ReadAntVoltage.AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => ReadAntVoltage.AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => ReadAntVoltage.AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState,
                        "Unknown Component State"),
                };
        }
        
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
            "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 4;
            
            private readonly uint measurementResult;
           
            public required uint MeasurementResult
            {
                get => measurementResult;
                init => measurementResult = value;
            }

            /// <inheritdoc />
            public ushort GetCmdCode()
            {
                return 32776;
            }

            /// <inheritdoc />
            public int GetBinaryLength()
            {
                return 4;
            }

            /// <inheritdoc />
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 4)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(MeasurementResult, span.Slice(0, 4));
            }
            
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 4)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = 4;
                return FromSpan(span.Slice(0, 4));
            }
            
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 4)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData
                {
                    MeasurementResult = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4))
                };
            }
        }
    }
    
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
        "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class TestDemodulator
    {
        public const byte Id = 9;
        public const ushort CmdCode = 32777;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
            ImmutableHashSet.Create(AccessLevel.FertigungsAnlageAdmin,
                AccessLevel.FertigungsAnlageExpert);

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(
            AccessLevel.RohlingAnlageAdmin,
            AccessLevel.RohlingAnlageFullAccess
        );

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(
            AccessLevel.KundenAnlageAdmin,
            AccessLevel.KundenAnlageFullAccess
        );
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
            "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 3;
            
            private readonly byte antennaSide;
            
            private readonly short compOffset;
           
            public required byte AntennaSide
            {
                get => antennaSide;
                init => antennaSide = value;
            }
            
            public required short CompOffset
            {
                get => compOffset;
                init => compOffset = value;
            }

            /// <inheritdoc />
            public ushort GetCmdCode()
            {
                return 32777;
            }

            /// <inheritdoc />
            public int GetBinaryLength()
            {
                return 3;
            }

            /// <inheritdoc />
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 3)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(AntennaSide, span.Slice(0, 1));
                StructHelper.WriteLittleEndian(CompOffset, span.Slice(1, 2));
            }
            
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 3)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = 3;
                return FromSpan(span.Slice(0, 3));
            }
            
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 3)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData
                {
                    AntennaSide = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1)),
                    CompOffset = StructHelper.ReadAsLittleEndian<short>(span.Slice(1, 2), false)
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) =>
                GetAccessLevelsFor(componentState);

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) =>
                componentState switch
                {
                    ComponentState.FertigungsAnlage => TestDemodulator.AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => TestDemodulator.AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => TestDemodulator.AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState,
                        "Unknown Component State"),
                };
        }
    }
}
