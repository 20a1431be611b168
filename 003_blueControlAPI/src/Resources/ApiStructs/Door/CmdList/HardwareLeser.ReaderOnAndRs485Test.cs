using System.CodeDom.Compiler;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class HardwareLeser
{
    internal static partial class ReaderTest
    {
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
        {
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

            private readonly byte mfcrValueQ;
            private readonly byte mfcrValueI;

            /// <summary>
            /// MFCR-Value der Hardware Leser_Q
            /// </summary>
            public required byte MfcrValueQ
            {
                get => mfcrValueQ;
                init => mfcrValueQ = value;
            }

            /// <summary>
            /// MFCR-Value der Hardware Leser_I
            /// </summary>
            public required byte MfcrValueI
            {
                get => mfcrValueI;
                init => mfcrValueI = value;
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

                StructHelper.WriteLittleEndian(mfcrValueQ, span.Slice(0, 1));
                StructHelper.WriteLittleEndian(mfcrValueI, span.Slice(1, 1));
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
                return new RespData()
                {
                    MfcrValueQ = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                    MfcrValueI = StructHelper.ReadAsLittleEndian<byte>(span.Slice(1, 1), true),
                };
            }
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReaderOn
    {
        public const byte Id = 0x11;
        public const ushort CmdCode = 0x8311;

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 3;

            private readonly ushort timeRfOnMs;
            private readonly Bool clkToTestpin;

            /// <summary>
            /// minimale Dauer des RF-Signals in Millisekunden
            /// </summary>
            public required ushort TimeRfOnMs
            {
                get => timeRfOnMs;
                init => timeRfOnMs = value;
            }

            /// <summary>
            /// Clock an Testpin richten toggeln
            /// </summary>
            public required Bool ClkToTestpin
            {
                get => clkToTestpin;
                init => clkToTestpin = value;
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

                StructHelper.WriteLittleEndian(timeRfOnMs, span.Slice(0, 2));
                StructHelper.WriteLittleEndian((byte)clkToTestpin, span.Slice(2, 1));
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
                return new CmdData()
                {
                    TimeRfOnMs = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2), true),
                    ClkToTestpin = (Bool)StructHelper.ReadAsLittleEndian<byte>(span.Slice(2, 1), true),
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
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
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
                return new RespData()
                {
                };
            }
        }

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = AccessLevel.All.ToImmutableHashSet();
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = AccessLevel.All.ToImmutableHashSet();
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = AccessLevel.All.ToImmutableHashSet();
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class Rs485Test
    {
        public const byte Id = 0x12;
        public const ushort CmdCode = 0x8312;

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 6;

            private readonly Bool reSlaveHigh;
            private readonly Bool txSlaveHigh;
            private readonly Bool reMasterHigh;
            private readonly Bool txMasterHigh;
            private readonly ushort timeMs;

            /// <summary>
            /// RE Slave (high)
            /// </summary>
            public required Bool ReSlaveHigh
            {
                get => reSlaveHigh;
                init => reSlaveHigh = value;
            }

            /// <summary>
            /// TXSlave (high)
            /// </summary>
            public required Bool TxSlaveHigh
            {
                get => txSlaveHigh;
                init => txSlaveHigh = value;
            }

            /// <summary>
            /// RE Master (high)
            /// </summary>
            public required Bool ReMasterHigh
            {
                get => reMasterHigh;
                init => reMasterHigh = value;
            }

            /// <summary>
            /// TX Master (high)
            /// </summary>
            public required Bool TxMasterHigh
            {
                get => txMasterHigh;
                init => txMasterHigh = value;
            }

            /// <summary>
            /// Zeit in Millisekunden (1..10000)
            /// </summary>
            public required ushort TimeMs
            {
                get => timeMs;
                init => timeMs = value;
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

                StructHelper.WriteLittleEndian((byte)reSlaveHigh, span.Slice(0, 1));
                StructHelper.WriteLittleEndian((byte)txSlaveHigh, span.Slice(1, 1));
                StructHelper.WriteLittleEndian((byte)reMasterHigh, span.Slice(2, 1));
                StructHelper.WriteLittleEndian((byte)txMasterHigh, span.Slice(3, 1));
                StructHelper.WriteLittleEndian(timeMs, span.Slice(4, 2));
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
                return new CmdData()
                {
                    ReSlaveHigh = (Bool)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                    TxSlaveHigh = (Bool)StructHelper.ReadAsLittleEndian<byte>(span.Slice(1, 1), true),
                    ReMasterHigh = (Bool)StructHelper.ReadAsLittleEndian<byte>(span.Slice(2, 1), true),
                    TxMasterHigh = (Bool)StructHelper.ReadAsLittleEndian<byte>(span.Slice(3, 1), true),
                    TimeMs = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(4, 2), true),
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
        internal sealed partial record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 2;

            private readonly byte rxSlaveHigh;
            private readonly byte rxMasterHigh;

            /// <summary>
            /// RX-Wert des Bussslaves
            /// </summary>
            public required byte RXSlaveHigh
            {
                get => rxSlaveHigh;
                init => rxSlaveHigh = value;
            }

            /// <summary>
            /// RX-Wert des Bussmasters
            /// </summary>
            public required byte RXMasterHigh
            {
                get => rxMasterHigh;
                init => rxMasterHigh = value;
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

                StructHelper.WriteLittleEndian(rxSlaveHigh, span.Slice(0, 1));
                StructHelper.WriteLittleEndian(rxMasterHigh, span.Slice(1, 1));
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
                return new RespData()
                {
                    RXSlaveHigh = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                    RXMasterHigh = StructHelper.ReadAsLittleEndian<byte>(span.Slice(1, 1), true),
                };
            }
        }

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = AccessLevel.All.ToImmutableHashSet();
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = AccessLevel.All.ToImmutableHashSet();
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = AccessLevel.All.ToImmutableHashSet();
    }
}
