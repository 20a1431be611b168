using System;
using System.Buffers.Binary;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Numerics;
using System.Runtime.InteropServices;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Progadapt.Access;
using blueControlAPI.Resources.ApiStructs;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.Resources.ApiStructs.Progadapt.CmdList
{
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class LLRfFrontendToReader
    {
        public const byte Id = 131;

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class GetFrontendInfos
        {
            // Auswertung des aktuellen Statuswort sollte bevorzugt werden
            public const byte Id = 1;
            public const ushort CmdCode = 33537;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.L0_Smoke];
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 0;
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new CmdData
                    {
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.None => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(paramName: nameof(componentState), actualValue: componentState, message: $"Unknown Component State")

                };
            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 20;
                public required ReaderFrontendMode FrontendMode { get; init; }
                public required ReaderDataTransferMode DataTransferMode { get; init; }
                public required uint RfDriverVoltage { get; init; }
                public required uint RfDriverCurrentLimit { get; init; }
                public required Bool RfCarrierEnabled { get; init; }
                public required uint ModulationLevelVoltage { get; init; }
                public required uint CapacityC2 { get; init; }
                public required Bool CapacityC2Switch { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    StructHelper.WriteLittleEndian((byte)FrontendMode, span.Slice(0, 1));
                    StructHelper.WriteLittleEndian((byte)DataTransferMode, span.Slice(1, 1));
                    StructHelper.WriteLittleEndian(RfDriverVoltage, span.Slice(2, 4));
                    StructHelper.WriteLittleEndian(RfDriverCurrentLimit, span.Slice(6, 4));
                    StructHelper.WriteLittleEndian((byte)RfCarrierEnabled, span.Slice(10, 1));
                    StructHelper.WriteLittleEndian(ModulationLevelVoltage, span.Slice(11, 4));
                    StructHelper.WriteLittleEndian(CapacityC2, span.Slice(15, 4));
                    StructHelper.WriteLittleEndian((byte)CapacityC2Switch, span.Slice(19, 1));
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new RespData
                    {
                        FrontendMode = (ReaderFrontendMode)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                        DataTransferMode = (ReaderDataTransferMode)StructHelper.ReadAsLittleEndian<byte>(span.Slice(1, 1), true),
                        RfDriverVoltage = StructHelper.ReadAsLittleEndian<uint>(span.Slice(2, 4), true),
                        RfDriverCurrentLimit = StructHelper.ReadAsLittleEndian<uint>(span.Slice(6, 4), true),
                        RfCarrierEnabled = (Bool)StructHelper.ReadAsLittleEndian<byte>(span.Slice(10, 1), true),
                        ModulationLevelVoltage = StructHelper.ReadAsLittleEndian<uint>(span.Slice(11, 4), true),
                        CapacityC2 = StructHelper.ReadAsLittleEndian<uint>(span.Slice(15, 4), true),
                        CapacityC2Switch = (Bool)StructHelper.ReadAsLittleEndian<byte>(span.Slice(19, 1), true),
                    };
                }
            }
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class InitializeFrontendModeObsolet
        {
            // Wird nicht verwendet, alterbedingt gelassen
            public const byte Id = 2;
            public const ushort CmdCode = 33538;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.L0_Smoke];
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 1;
                public required ReaderFrontendMode FrontendMode { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    StructHelper.WriteLittleEndian((byte)FrontendMode, span.Slice(0, 1));
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new CmdData
                    {
                        FrontendMode = (ReaderFrontendMode)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.None => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(paramName: nameof(componentState), actualValue: componentState, message: $"Unknown Component State")

                };
            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 0;
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new RespData
                    {
                    };
                }
            }
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class SetDataTransferModeObsolet
        {
            public const byte Id = 3;
            public const ushort CmdCode = 33539;

            // Inbetriebnahme oder Test: Parameter DataTransferMode wird eingestellt
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.L0_Smoke];
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 1;
                public required ReaderDataTransferMode DataTransferMode { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    StructHelper.WriteLittleEndian((byte)DataTransferMode, span.Slice(0, 1));
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new CmdData
                    {
                        DataTransferMode = (ReaderDataTransferMode)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.None => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(paramName: nameof(componentState), actualValue: componentState, message: $"Unknown Component State")

                };
            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 0;
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new RespData
                    {
                    };
                }
            }
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class SetRfCarrierEnabledObsolet
        {
            // Aktivieren und deaktivieren des Sendesignals;
            public const byte Id = 4;
            public const ushort CmdCode = 33540;

            // Parameter CarrierEnabled wird entsprechend gesetzt
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.L0_Smoke];
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 1;
                public required Bool RfCarrierEnabled { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    StructHelper.WriteLittleEndian((byte)RfCarrierEnabled, span.Slice(0, 1));
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new CmdData
                    {
                        RfCarrierEnabled = (Bool)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.None => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(paramName: nameof(componentState), actualValue: componentState, message: $"Unknown Component State")

                };
            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 0;
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new RespData
                    {
                    };
                }
            }
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class SetRfDriverVoltageObsolet
        {
            // Einstellen der gewünschten Sende Leistung;
            public const byte Id = 5;
            public const ushort CmdCode = 33541;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.L0_Smoke];
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 4;
                public required uint RfDriverVoltage { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    StructHelper.WriteLittleEndian(RfDriverVoltage, span.Slice(0, 4));
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new CmdData
                    {
                        RfDriverVoltage = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true),
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.None => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(paramName: nameof(componentState), actualValue: componentState, message: $"Unknown Component State")

                };
            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 0;
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new RespData
                    {
                    };
                }
            }
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class SetRfDriverCurrentLimitObsolet
        {
            // Einstellen des gewünschten Stromlimit (nur für Antennenqualitätsmessung
            public const byte Id = 6;
            public const ushort CmdCode = 33542;

            // Parameter CurrentLimit wird entsprechend der gewünschten Antennenbelastung gesetzt
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.L0_Smoke];
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 4;
                public required uint RfDriverCurrentLimit { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    StructHelper.WriteLittleEndian(RfDriverCurrentLimit, span.Slice(0, 4));
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new CmdData
                    {
                        RfDriverCurrentLimit = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true),
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.None => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(paramName: nameof(componentState), actualValue: componentState, message: $"Unknown Component State")

                };
            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 0;
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new RespData
                    {
                    };
                }
            }
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class SetModulationLevelVoltageObsolet
        {
            // Einstellen der gewünschten Modulationstiefe
            public const byte Id = 7;
            public const ushort CmdCode = 33543;

            // Parameter ModulationLevelVoltage wird entsprechend gesetzt
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.L0_Smoke];
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 4;
                public required uint ModulationLevelVoltage { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    StructHelper.WriteLittleEndian(ModulationLevelVoltage, span.Slice(0, 4));
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new CmdData
                    {
                        ModulationLevelVoltage = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true),
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.None => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(paramName: nameof(componentState), actualValue: componentState, message: $"Unknown Component State")

                };
            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 0;
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new RespData
                    {
                    };
                }
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class SetCapacityC2Obsolet
        {
            // Einstellen der im Netzwerk einzustellenden Kapazitätsstufe
            public const byte Id = 10;
            public const ushort CmdCode = 33546;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.L0_Smoke];
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 4;
                public required uint CapacityC2 { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    StructHelper.WriteLittleEndian(CapacityC2, span.Slice(0, 4));
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new CmdData
                    {
                        CapacityC2 = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true),
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.None => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(paramName: nameof(componentState), actualValue: componentState, message: $"Unknown Component State")

                };
            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 0;
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new RespData
                    {
                    };
                }
            }
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class SetCapacityC2Switch1Obsolet
        {
            // Schalten des Relais im Antennennetzwerk (nur für Antennenqualitätsmessung)
            public const byte Id = 11;
            public const ushort CmdCode = 33547;

            // Parameter CapacityC2Enable wird entsprechend gesetzt 
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.L0_Smoke];
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 1;
                public required Bool CapacityC2Switch1 { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    StructHelper.WriteLittleEndian((byte)CapacityC2Switch1, span.Slice(0, 1));
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new CmdData
                    {
                        CapacityC2Switch1 = (Bool)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.None => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(paramName: nameof(componentState), actualValue: componentState, message: $"Unknown Component State")

                };
            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 0;
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new RespData
                    {
                    };
                }
            }
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class GetFrontendInfosNew
        {
            // Aktueller Status des Readers zu triggern
            public const byte Id = 12;
            public const ushort CmdCode = 33548;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.L0_Smoke];
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 0;
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new CmdData
                    {
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.None => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(paramName: nameof(componentState), actualValue: componentState, message: $"Unknown Component State")

                };
            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 21;
                public required ReaderFrontendMode FrontendMode { get; init; }
                public required ReaderDataTransferMode DataTransferMode { get; init; }
                public required uint RfDriverVoltage { get; init; }
                public required uint RfDriverCurrentLimit { get; init; }
                public required Bool RfCarrierEnabled { get; init; }
                public required uint ModulationLevelVoltage { get; init; }
                public required uint CapacityC2 { get; init; }
                public required Bool CapacityC2Switch1 { get; init; }
                public required Bool CapacityC2Switch2 { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    StructHelper.WriteLittleEndian((byte)FrontendMode, span.Slice(0, 1));
                    StructHelper.WriteLittleEndian((byte)DataTransferMode, span.Slice(1, 1));
                    StructHelper.WriteLittleEndian(RfDriverVoltage, span.Slice(2, 4));
                    StructHelper.WriteLittleEndian(RfDriverCurrentLimit, span.Slice(6, 4));
                    StructHelper.WriteLittleEndian((byte)RfCarrierEnabled, span.Slice(10, 1));
                    StructHelper.WriteLittleEndian(ModulationLevelVoltage, span.Slice(11, 4));
                    StructHelper.WriteLittleEndian(CapacityC2, span.Slice(15, 4));
                    StructHelper.WriteLittleEndian((byte)CapacityC2Switch1, span.Slice(19, 1));
                    StructHelper.WriteLittleEndian((byte)CapacityC2Switch2, span.Slice(20, 1));
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new RespData
                    {
                        FrontendMode = (ReaderFrontendMode)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                        DataTransferMode = (ReaderDataTransferMode)StructHelper.ReadAsLittleEndian<byte>(span.Slice(1, 1), true),
                        RfDriverVoltage = StructHelper.ReadAsLittleEndian<uint>(span.Slice(2, 4), true),
                        RfDriverCurrentLimit = StructHelper.ReadAsLittleEndian<uint>(span.Slice(6, 4), true),
                        RfCarrierEnabled = (Bool)StructHelper.ReadAsLittleEndian<byte>(span.Slice(10, 1), true),
                        ModulationLevelVoltage = StructHelper.ReadAsLittleEndian<uint>(span.Slice(11, 4), true),
                        CapacityC2 = StructHelper.ReadAsLittleEndian<uint>(span.Slice(15, 4), true),
                        CapacityC2Switch1 = (Bool)StructHelper.ReadAsLittleEndian<byte>(span.Slice(19, 1), true),
                        CapacityC2Switch2 = (Bool)StructHelper.ReadAsLittleEndian<byte>(span.Slice(20, 1), true),
                    };
                }
            }
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class SetCapacityC2Switch2Obsolet
        {
            // Schalten des Relais im Antennennetzwerk (nur für Antennenqualitätsmessung)
            public const byte Id = 13;
            public const ushort CmdCode = 33549;

            // Parameter CapacityC2Enable wird entsprechend gesetzt 
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.L0_Smoke];
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 1;
                public required Bool CapacityC2Switch2 { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    StructHelper.WriteLittleEndian((byte)CapacityC2Switch2, span.Slice(0, 1));
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new CmdData
                    {
                        CapacityC2Switch2 = (Bool)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.None => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(paramName: nameof(componentState), actualValue: componentState, message: $"Unknown Component State")

                };
            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 0;
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new RespData
                    {
                    };
                }
            }
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class MeasureAntennaVoltage
        {
            // Antennenspannung im Serienresonanzkreis messen
            public const byte Id = 16;
            public const ushort CmdCode = 33552;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.L0_Smoke];
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 0;
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new CmdData
                    {
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.None => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(paramName: nameof(componentState), actualValue: componentState, message: $"Unknown Component State")

                };
            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 4;
                public required uint AntennaVoltage { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    StructHelper.WriteLittleEndian(AntennaVoltage, span.Slice(0, 4));
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new RespData
                    {
                        AntennaVoltage = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true),
                    };
                }
            }
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class MeasureRfDriverCurrent
        {
            // RfDriver-Strom für den aktuellen Arbeitspunkt messen
            public const byte Id = 17;
            public const ushort CmdCode = 33553;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.L0_Smoke];
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 0;
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new CmdData
                    {
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.None => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(paramName: nameof(componentState), actualValue: componentState, message: $"Unknown Component State")

                };
            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 4;
                public required uint RfDriverCurrent { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    StructHelper.WriteLittleEndian(RfDriverCurrent, span.Slice(0, 4));
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new RespData
                    {
                        RfDriverCurrent = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true),
                    };
                }
            }
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class MeasureRfDriverVoltageLimited
        {
            // Max RfDriver-Spannung mit gewählter Leistung ermitteln und nullen
            public const byte Id = 18;
            public const ushort CmdCode = 33554;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.L0_Smoke];
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 0;
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new CmdData
                    {
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.None => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(paramName: nameof(componentState), actualValue: componentState, message: $"Unknown Component State")

                };
            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 4;
                public required uint RfDriverVoltageLimited { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    StructHelper.WriteLittleEndian(RfDriverVoltageLimited, span.Slice(0, 4));
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new RespData
                    {
                        RfDriverVoltageLimited = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true),
                    };
                }
            }
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class SweepFpgaFrequencyWhileMeasureAntennaVoltage
        {
            // Sweep Frequenz gemäß Trigger im internen Strom-Takt + Messung der Antennenspannung in Abhängigkeit aller aktuell am RF-Netzteil eingestellten Parameter
            public const byte Id = 32;
            public const ushort CmdCode = 33568;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.L0_Smoke];
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 0;
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new CmdData
                    {
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.None => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(paramName: nameof(componentState), actualValue: componentState, message: $"Unknown Component State")

                };
            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 0;
                /// <summary>
                /// Messung erfolgt am Control (Ethernet verfügbar); Messung erfolgt im Streaming-Modus, d.h. es wird mit 1260µs - ein Messwert benötig, wenn schneller ein neuer Messwert verfügbar ist, wird dessen Messwert überschrieben
                /// </summary>
                public required byte[] FrequenzmitzugehoerigerAntennenspannungen { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => FrequenzmitzugehoerigerAntennenspannungen.Length;

                public void ToSpan(Span<byte> span)
                {
                    int expectedLength = GetBinaryLength();
                    if(span.Length != expectedLength)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    FrequenzmitzugehoerigerAntennenspannungen.AsSpan().CopyTo(span[..]);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    const int expected = 0;
                    if(span.Length < expected)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = span.Length;
                    return FromSpan(span);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length < 0)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new RespData
                    {
                        FrequenzmitzugehoerigerAntennenspannungen = span[..].ToArray(),
                    };
                }
            }
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class SweepC1C2WhileMeasureAntennaVoltage
        {
            public const byte Id = 33;
            public const ushort CmdCode = 33569;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.L0_Smoke];
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 0;
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new CmdData
                    {
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.None => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(paramName: nameof(componentState), actualValue: componentState, message: $"Unknown Component State")

                };
            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 0;
                /// <summary>
                /// nur im Test mit fix eingestellte Frequenz, Streaming-Modus
                /// </summary>
                public required byte[] KapazitaetenmitzugehoerigerAntennenspannungen { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => KapazitaetenmitzugehoerigerAntennenspannungen.Length;

                public void ToSpan(Span<byte> span)
                {
                    int expectedLength = GetBinaryLength();
                    if(span.Length != expectedLength)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    KapazitaetenmitzugehoerigerAntennenspannungen.AsSpan().CopyTo(span[..]);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    const int expected = 0;
                    if(span.Length < expected)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = span.Length;
                    return FromSpan(span);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length < 0)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new RespData
                    {
                        KapazitaetenmitzugehoerigerAntennenspannungen = span[..].ToArray(),
                    };
                }
            }
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class TransmitTestDataObsolet
        {
            // Senden von bis zu 65000 Testdaten im gewünschten Betriebsmodus (Frequenz). Der Sendedriver bleibt ausgeschalten.
            public const byte Id = 34;
            public const ushort CmdCode = 33570;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [];
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 0;
                /// <summary>
                /// im CMD hands-0ver an den Datenstrom, im Streaming-Modus
                /// </summary>
                public required byte[] TxData { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => TxData.Length;

                public void ToSpan(Span<byte> span)
                {
                    int expectedLength = GetBinaryLength();
                    if(span.Length != expectedLength)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    TxData.AsSpan().CopyTo(span[..]);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    const int expected = 0;
                    if(span.Length < expected)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = span.Length;
                    return FromSpan(span);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length < 0)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new CmdData
                    {
                        TxData = span[..].ToArray(),
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.None => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(paramName: nameof(componentState), actualValue: componentState, message: $"Unknown Component State")

                };
            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 0;
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new RespData
                    {
                    };
                }
            }
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class SweepFpgaFrequencyWhileMeasureAntennaVoltageNew
        {
            public const byte Id = 35;
            public const ushort CmdCode = 33571;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.L0_Smoke];
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 15;
                public required byte SettlingDelayTime { get; init; }
                public required uint RfDriverCurrentLimit { get; init; }
                public required uint CapacityC2 { get; init; }
                public required byte CapacityC2Switch1 { get; init; }
                public required byte CapacityC2Switch2 { get; init; }
                public required uint RfDriverVoltage { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    StructHelper.WriteLittleEndian(SettlingDelayTime, span.Slice(0, 1));
                    StructHelper.WriteLittleEndian(RfDriverCurrentLimit, span.Slice(1, 4));
                    StructHelper.WriteLittleEndian(CapacityC2, span.Slice(5, 4));
                    StructHelper.WriteLittleEndian(CapacityC2Switch1, span.Slice(9, 1));
                    StructHelper.WriteLittleEndian(CapacityC2Switch2, span.Slice(10, 1));
                    StructHelper.WriteLittleEndian(RfDriverVoltage, span.Slice(11, 4));
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new CmdData
                    {
                        SettlingDelayTime = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                        RfDriverCurrentLimit = StructHelper.ReadAsLittleEndian<uint>(span.Slice(1, 4), true),
                        CapacityC2 = StructHelper.ReadAsLittleEndian<uint>(span.Slice(5, 4), true),
                        CapacityC2Switch1 = StructHelper.ReadAsLittleEndian<byte>(span.Slice(9, 1), true),
                        CapacityC2Switch2 = StructHelper.ReadAsLittleEndian<byte>(span.Slice(10, 1), true),
                        RfDriverVoltage = StructHelper.ReadAsLittleEndian<uint>(span.Slice(11, 4), true),
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.None => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(paramName: nameof(componentState), actualValue: componentState, message: $"Unknown Component State")

                };
            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 0;
                /// <summary>
                /// Messung erfolgt am Control (Ethernet verfügbar); Messung erfolgt im Streaming-Modus, d.h. es wird mit 1260µs - ein Messwert benötigt, wenn schneller ein neuer Messwert verfügbar ist, wird dessen Messwert überschrieben;
                /// </summary>
                public required byte[] FrequenzmitzugehoerigerAntennenspannungen { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => FrequenzmitzugehoerigerAntennenspannungen.Length;

                public void ToSpan(Span<byte> span)
                {
                    int expectedLength = GetBinaryLength();
                    if(span.Length != expectedLength)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    FrequenzmitzugehoerigerAntennenspannungen.AsSpan().CopyTo(span[..]);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    const int expected = 0;
                    if(span.Length < expected)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = span.Length;
                    return FromSpan(span);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length < 0)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new RespData
                    {
                        FrequenzmitzugehoerigerAntennenspannungen = span[..].ToArray(),
                    };
                }
            }
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class SweepFpgaFrequencyWhileMeasureAntennaVoltageShortPulsed
        {
            public const byte Id = 36;
            public const ushort CmdCode = 33572;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.L0_Smoke];
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 15;
                public required byte SettlingDelayTime { get; init; }
                public required uint RfDriverCurrentLimit { get; init; }
                public required uint CapacityC2 { get; init; }
                public required byte CapacityC2Switch1 { get; init; }
                public required byte CapacityC2Switch2 { get; init; }
                public required uint RfDriverVoltage { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    StructHelper.WriteLittleEndian(SettlingDelayTime, span.Slice(0, 1));
                    StructHelper.WriteLittleEndian(RfDriverCurrentLimit, span.Slice(1, 4));
                    StructHelper.WriteLittleEndian(CapacityC2, span.Slice(5, 4));
                    StructHelper.WriteLittleEndian(CapacityC2Switch1, span.Slice(9, 1));
                    StructHelper.WriteLittleEndian(CapacityC2Switch2, span.Slice(10, 1));
                    StructHelper.WriteLittleEndian(RfDriverVoltage, span.Slice(11, 4));
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new CmdData
                    {
                        SettlingDelayTime = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                        RfDriverCurrentLimit = StructHelper.ReadAsLittleEndian<uint>(span.Slice(1, 4), true),
                        CapacityC2 = StructHelper.ReadAsLittleEndian<uint>(span.Slice(5, 4), true),
                        CapacityC2Switch1 = StructHelper.ReadAsLittleEndian<byte>(span.Slice(9, 1), true),
                        CapacityC2Switch2 = StructHelper.ReadAsLittleEndian<byte>(span.Slice(10, 1), true),
                        RfDriverVoltage = StructHelper.ReadAsLittleEndian<uint>(span.Slice(11, 4), true),
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.None => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(paramName: nameof(componentState), actualValue: componentState, message: $"Unknown Component State")

                };
            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 0;
                /// <summary>
                /// Messung erfolgt am Control (Ethernet verfügbar); Messung erfolgt im Streaming-Modus, d.h. es wird mit 1260µs - ein Messwert benötigt, wenn schneller ein neuer Messwert verfügbar ist, wird dessen Messwert überschrieben
                /// </summary>
                public required byte[] FrequenzmitzugehoerigerAntennenspannungen { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => FrequenzmitzugehoerigerAntennenspannungen.Length;

                public void ToSpan(Span<byte> span)
                {
                    int expectedLength = GetBinaryLength();
                    if(span.Length != expectedLength)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    FrequenzmitzugehoerigerAntennenspannungen.AsSpan().CopyTo(span[..]);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    const int expected = 0;
                    if(span.Length < expected)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = span.Length;
                    return FromSpan(span);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length < 0)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new RespData
                    {
                        FrequenzmitzugehoerigerAntennenspannungen = span[..].ToArray(),
                    };
                }
            }
        }
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class MeasurePoweradapterDemodulatorVoltage
        {
            public const byte Id = 37;
            public const ushort CmdCode = 33573;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.L0_Smoke];
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 2;
                /// <summary>
                /// System-Timer wird jeweils auf 0 gesetzt und dann mit 10 kHz hochgezählt, solange, bis der Trigger eintrifft. Nach diesem Intervall kann der Control-Delay zusätzlich berücksichtigt werden, insgesamt kann dann bis zu 7s eine Pause zugelassen werden.
                /// </summary>
                public required ushort DelayBeforeWaitForTrigger { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    StructHelper.WriteLittleEndian(DelayBeforeWaitForTrigger, span.Slice(0, 2));
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    int binarySize = BinarySize;
                    if(span.Length < binarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = binarySize;
                    return FromSpan(span[..binarySize]);
                }
                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new CmdData
                    {
                        DelayBeforeWaitForTrigger = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2), true),
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.None => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(paramName: nameof(componentState), actualValue: componentState, message: $"Unknown Component State")

                };
            }
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 0;
                /// <summary>
                /// Spannungen zu den einzelnen DemodSamples,
                /// </summary>
                /// <remarks>
                /// Messung erfolgt am Control (Ethernet verfügbar); Samplingrate ~1,5625MHz.  
                /// </remarks>
                public required byte[] DemodVoltage { get; init; }
                public ushort GetCmdCode() => CmdCode;
                public int GetBinaryLength() => DemodVoltage.Length;

                public void ToSpan(Span<byte> span)
                {
                    int expectedLength = GetBinaryLength();
                    if(span.Length != expectedLength)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    DemodVoltage.AsSpan().CopyTo(span[..]);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    const int expected = 0;
                    if(span.Length < expected)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    bytesRead = span.Length;
                    return FromSpan(span);
                }
                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if(span.Length < 0)
                    {
                        throw new ConvertErrorInStructHelper();
                    }
                    return new RespData
                    {
                        DemodVoltage = span[..].ToArray(),
                    };
                }
            }
        }
    }
}
