using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using System.Collections.Immutable;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList {


#nullable enable

    internal static partial class HardwareBE80
    {
        internal static partial class LedTest
        {
            /// <summary>
            /// CmdData
            /// </summary>
            internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
            {
                public required byte PwmBlue
                {
                    get => pwmBlue;

                    init => pwmBlue = value;
                }

                public required ushort TimeMs
                {
                    get => timeMs;

                    init => timeMs = value;
                }


                public ushort GetCmdCode()
                {
                    return 34073;
                }

                public int GetBinaryLength()
                {
                    return 5;
                }

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != 5)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    StructHelper.WriteLittleEndian(this.PwmRed, span.Slice(0, 1));
                    StructHelper.WriteLittleEndian(this.PwmGreen, span.Slice(1, 1));
                    StructHelper.WriteLittleEndian(this.PwmBlue, span.Slice(2, 1));
                    StructHelper.WriteLittleEndian(this.TimeMs, span.Slice(3, 2));
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < 5)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = 5;
                    return FromSpan(span[..5]);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != 5)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new CmdData
                    {
                        PwmRed = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                        PwmGreen = StructHelper.ReadAsLittleEndian<byte>(span.Slice(1, 1), true),
                        PwmBlue = StructHelper.ReadAsLittleEndian<byte>(span.Slice(2, 1), true),
                        TimeMs = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(3, 2), true)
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

                public bool Equals(CmdData? other)
                {
                    return other is not null &&
                           (ReferenceEquals(this, other) ||
                           this.PwmRed == other.PwmRed &&
                           this.PwmGreen == other.PwmGreen &&
                           this.PwmBlue == other.PwmBlue &&
                           this.TimeMs == other.TimeMs);
                }

                public override int GetHashCode()
                {
                    var hash = new HashCode();
                    hash.Add(PwmRed);
                    hash.Add(PwmGreen);
                    hash.Add(PwmBlue);
                    hash.Add(TimeMs);
                    return hash.ToHashCode();
                }

                public override string ToString()
                {
                    var builder = new StringBuilder();
                    builder.Append("CmdData");
                    builder.Append(" { ");
                    if (PrintMembers(builder))
                    {
                        builder.Append(' ');
                    }
                    builder.Append('}');
                    return builder.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    RuntimeHelpers.EnsureSufficientExecutionStack();
                    builder.Append("PwmRed = ");
                    builder.Append(this.PwmRed.ToString());
                    builder.Append(", PwmGreen = ");
                    builder.Append(this.PwmGreen.ToString());
                    builder.Append(", PwmBlue = ");
                    builder.Append(this.PwmBlue.ToString());
                    builder.Append(", TimeMs = ");
                    builder.Append(this.TimeMs.ToString());
                    return true;
                }

                [SetsRequiredMembers]
                private CmdData(CmdData original)
                {
                    this.pwmRed = original.pwmRed;
                    this.pwmGreen = original.pwmGreen;
                    this.pwmBlue = original.pwmBlue;
                    this.timeMs = original.timeMs;
                }

                public CmdData()
                {
                }
            }

            /// <summary>
            /// RespData
            /// </summary>
            [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiDoorRespData<RespData>
            {
                public const int BinarySize = 0;

                private Type EqualityContract => typeof(RespData);


                public ushort GetCmdCode()
                {
                    return 34073;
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
                    return FromSpan(span[..0]);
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

                public bool Equals(RespData? other)
                {
                    return other is not null;
                }

                public override int GetHashCode()
                {
                    var hash = new HashCode();
                    return hash.ToHashCode();
                }

                public override string ToString()
                {
                    var builder = new StringBuilder();
                    builder.Append("RespData");
                    builder.Append(" { ");
                    if (PrintMembers(builder))
                    {
                        builder.Append(' ');
                    }
                    builder.Append('}');
                    return builder.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    return false;
                }

                private RespData(RespData original)
                {
                }

                public RespData()
                {
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class ReadRtcRegister
        {
            public const byte Id = 26;
            public const ushort CmdCode = 34074;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.Admin, AccessLevel.Manufacturer, AccessLevel.User);
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.Admin, AccessLevel.Manufacturer, AccessLevel.User);
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.Admin, AccessLevel.Manufacturer, AccessLevel.User);

            /// <summary>
            /// CmdData
            /// </summary>
            [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiDoorCmdData<CmdData>
            {
                public const int BinarySize = 4;
                private readonly ushort offsetRegister;
                private readonly ushort numberofRegisters;

                private Type EqualityContract => typeof(CmdData);

                public required ushort OffsetRegister
                {
                    get => offsetRegister;

                    init => offsetRegister = value;
                }

                public required ushort NumberofRegisters
                {
                    get => numberofRegisters;

                    init => numberofRegisters = value;
                }


                public ushort GetCmdCode()
                {
                    return 34074;
                }

                public int GetBinaryLength()
                {
                    return 4;
                }

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != 4)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    StructHelper.WriteLittleEndian(this.OffsetRegister, span.Slice(0, 2));
                    StructHelper.WriteLittleEndian(this.NumberofRegisters, span.Slice(2, 2));
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < 4)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = 4;
                    return FromSpan(span[..4]);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != 4)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new CmdData
                    {
                        OffsetRegister = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2), true),
                        NumberofRegisters = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(2, 2), true)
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

                public bool Equals(CmdData? other)
                {
                    return other is not null &&
                           (ReferenceEquals(this, other) ||
                           this.OffsetRegister == other.OffsetRegister &&
                           this.NumberofRegisters == other.NumberofRegisters);
                }

                public override int GetHashCode()
                {
                    var hash = new HashCode();
                    hash.Add(OffsetRegister);
                    hash.Add(NumberofRegisters);
                    return hash.ToHashCode();
                }

                public override string ToString()
                {
                    var builder = new StringBuilder();
                    builder.Append("CmdData");
                    builder.Append(" { ");
                    if (PrintMembers(builder))
                    {
                        builder.Append(' ');
                    }
                    builder.Append('}');
                    return builder.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    RuntimeHelpers.EnsureSufficientExecutionStack();
                    builder.Append("OffsetRegister = ");
                    builder.Append(this.OffsetRegister.ToString());
                    builder.Append(", NumberofRegisters = ");
                    builder.Append(this.NumberofRegisters.ToString());
                    return true;
                }

                [SetsRequiredMembers]
                private CmdData(CmdData original)
                {
                    this.offsetRegister = original.offsetRegister;
                    this.numberofRegisters = original.numberofRegisters;
                }

                public CmdData()
                {
                }
            }

            /// <summary>
            /// RespData
            /// </summary>
            [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiDoorRespData<RespData>
            {
                public const int BinarySize = 0;
                private readonly byte[] rtcRegister;

                private Type EqualityContract => typeof(RespData);

                public required byte[] RtcRegister
                {
                    get => rtcRegister;

                    init => rtcRegister = value;
                }


                public ushort GetCmdCode()
                {
                    return 34074;
                }

                public int GetBinaryLength()
                {
                    return this.RtcRegister.Length;
                }

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != GetBinaryLength())
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    new Span<byte>(this.RtcRegister).CopyTo(span.Slice(0));
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < 0)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = span.Length;
                    return FromSpan(span);
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length < 0)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new RespData
                    {
                        RtcRegister = span[..].ToArray()
                    };
                }

                public bool Equals(RespData? other)
                {
                    return other is not null &&
                           (ReferenceEquals(this, other) ||
                           this.RtcRegister.SequenceEqual(other.RtcRegister));
                }

                public override int GetHashCode()
                {
                    var hash = new HashCode();
                    hash.AddBytes(RtcRegister);
                    return hash.ToHashCode();
                }

                public override string ToString()
                {
                    var builder = new StringBuilder();
                    builder.Append("RespData");
                    builder.Append(" { ");
                    if (PrintMembers(builder))
                    {
                        builder.Append(' ');
                    }
                    builder.Append('}');
                    return builder.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    RuntimeHelpers.EnsureSufficientExecutionStack();
                    builder.Append("RtcRegister = ");
                    builder.Append(this.RtcRegister);
                    return true;
                }

                [SetsRequiredMembers]
                private RespData(RespData original)
                {
                    this.rtcRegister = original.rtcRegister;
                }

                public RespData()
                {
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class WriteRtcRegister
        {
            public const byte Id = 27;
            public const ushort CmdCode = 34075;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create(AccessLevel.Admin, AccessLevel.Manufacturer, AccessLevel.User);
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create(AccessLevel.Admin, AccessLevel.Manufacturer, AccessLevel.User);
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create(AccessLevel.Admin, AccessLevel.Manufacturer, AccessLevel.User);

            /// <summary>
            /// CmdData
            /// </summary>
            [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiDoorCmdData<CmdData>
            {
                public const int BinarySize = 4;
                private readonly ushort offsetRegister;
                private readonly ushort numberofRegisters;
                private readonly byte[] rtcRegister;

                private Type EqualityContract => typeof(CmdData);

                public required ushort OffsetRegister
                {
                    get => offsetRegister;

                    init => offsetRegister = value;
                }

                public required ushort NumberofRegisters
                {
                    get => numberofRegisters;

                    init => numberofRegisters = value;
                }

                public required byte[] RtcRegister
                {
                    get => rtcRegister;

                    init => rtcRegister = value;
                }


                public ushort GetCmdCode()
                {
                    return 34075;
                }

                public int GetBinaryLength()
                {
                    return (4 + this.RtcRegister.Length);
                }

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != GetBinaryLength())
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    StructHelper.WriteLittleEndian(this.OffsetRegister, span.Slice(0, 2));
                    StructHelper.WriteLittleEndian(this.NumberofRegisters, span.Slice(2, 2));
                    new Span<byte>(this.RtcRegister).CopyTo(span.Slice(4));
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < 4)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = span.Length;
                    return FromSpan(span);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length < 4)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new CmdData
                    {
                        OffsetRegister = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2), true),
                        NumberofRegisters = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(2, 2), true),
                        RtcRegister = span[4..].ToArray()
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

                public bool Equals(CmdData? other)
                {
                    return other is not null &&
                           (ReferenceEquals(this, other) ||
                           this.OffsetRegister == other.OffsetRegister &&
                           this.NumberofRegisters == other.NumberofRegisters &&
                           this.RtcRegister.SequenceEqual(other.RtcRegister));
                }

                public override int GetHashCode()
                {
                    var hash = new HashCode();
                    hash.Add(OffsetRegister);
                    hash.Add(NumberofRegisters);
                    hash.AddBytes(RtcRegister);
                    return hash.ToHashCode();
                }

                public override string ToString()
                {
                    var builder = new StringBuilder();
                    builder.Append("CmdData");
                    builder.Append(" { ");
                    if (PrintMembers(builder))
                    {
                        builder.Append(' ');
                    }
                    builder.Append('}');
                    return builder.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    RuntimeHelpers.EnsureSufficientExecutionStack();
                    builder.Append("OffsetRegister = ");
                    builder.Append(this.OffsetRegister.ToString());
                    builder.Append(", NumberofRegisters = ");
                    builder.Append(this.NumberofRegisters.ToString());
                    builder.Append(", RtcRegister = ");
                    builder.Append(this.RtcRegister);
                    return true;
                }

                [SetsRequiredMembers]
                private CmdData(CmdData original)
                {
                    this.offsetRegister = original.offsetRegister;
                    this.numberofRegisters = original.numberofRegisters;
                    this.rtcRegister = original.rtcRegister;
                }

                public CmdData()
                {
                }
            }

            /// <summary>
            /// RespData
            /// </summary>
            [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiDoorRespData<RespData>
            {
                public const int BinarySize = 0;

                private Type EqualityContract => typeof(RespData);


                public ushort GetCmdCode()
                {
                    return 34075;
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
                    return FromSpan(span[..0]);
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

                public bool Equals(RespData? other)
                {
                    return other is not null;
                }

                public override int GetHashCode()
                {
                    var hash = new HashCode();
                    return hash.ToHashCode();
                }

                public override string ToString()
                {
                    var builder = new StringBuilder();
                    builder.Append("RespData");
                    builder.Append(" { ");
                    if (PrintMembers(builder))
                    {
                        builder.Append(' ');
                    }
                    builder.Append('}');
                    return builder.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    return false;
                }

                private RespData(RespData original)
                {
                }

                public RespData()
                {
                }
            }
        }
    }
}
