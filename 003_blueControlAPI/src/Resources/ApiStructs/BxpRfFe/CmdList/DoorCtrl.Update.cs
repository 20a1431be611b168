#pragma warning disable CS0219 // Variable is assigned but its value is never used
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

using System;
using System.Text;
using System.Linq;
using System.Buffers;
using System.Collections.Immutable;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.CmdList
{
    internal static partial class DoorCtrl
    {
        internal static partial class WriteUpdateBytes
        {
            internal sealed partial record CmdData
                    : IApiBxpRfFeCmdData<CmdData>
            {



                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,

                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };



                public bool Equals(CmdData? other)
                {
                    return other is not null
                        && (ReferenceEquals(this, other)
                        || (
                            ByteCount == other.ByteCount
                            && DataBytes.SequenceEqual(other.DataBytes)
                        )
                    );
                }



                public override int GetHashCode()
                {
                    var hash = new HashCode();

                    hash.Add(ByteCount);
                    hash.AddBytes(DataBytes);

                    return hash.ToHashCode();
                }

                public override string ToString()
                {
                    var stringBuilder = new StringBuilder();

                    stringBuilder.Append("CmdData");
                    stringBuilder.Append(" { ");

                    if (PrintMembers(stringBuilder)) {
                        stringBuilder.Append(' ');
                    }

                    stringBuilder.Append('}');

                    return stringBuilder.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();

                    builder.Append("ByteCount = ");
                    builder.Append(this.ByteCount.ToString());
                    builder.Append(", DataBytes = ");
                    builder.Append(DataBytes);

                    return true;
                }

                [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
                private CmdData(CmdData original)
                {
                    this.ByteCount = original.ByteCount;
                    this.DataBytes = original.DataBytes;
                }
            }
            [System.CodeDom.Compiler.GeneratedCode(
                "blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
                "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411"
            )]
            internal sealed record RespData
                    : IApiBxpRfFeRespData<RespData>
            {


                public const int BinarySize = 0;
                private Type EqualityContract => typeof(RespData);



                public UInt16 GetCmdCode() => 0x0340;



                public int GetBinaryLength() => RespData.BinarySize;



                public void ToSpan(Span<byte> span)
                {
                    if (span.Length is not RespData.BinarySize)
                        throw new ConvertErrorInStructHelper();
                }



                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < RespData.BinarySize)
                        throw new ConvertErrorInStructHelper();

                    bytesRead = RespData.BinarySize;
                    return FromSpan(span[..RespData.BinarySize]);
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length is not RespData.BinarySize)
                        throw new ConvertErrorInStructHelper();

                    return new RespData
                    {
                    };
                }



                public bool Equals(RespData? other)
                {
                    return other is not null
                        && (ReferenceEquals(this, other)
                        || (
                            true
                        )
                    );
                }



                public override int GetHashCode()
                {
                    var hash = new HashCode();

                    return hash.ToHashCode();
                }

                public override string ToString()
                {
                    var stringBuilder = new StringBuilder();

                    stringBuilder.Append("RespData");
                    stringBuilder.Append(" { ");

                    if (PrintMembers(stringBuilder)) {
                        stringBuilder.Append(' ');
                    }

                    stringBuilder.Append('}');

                    return stringBuilder.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    return false;
                }

                private RespData(RespData original)
                {
                }
            }
        }
        [System.CodeDom.Compiler.GeneratedCode(
            "blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
            "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411"
        )]
        internal static class VerifyAndExecuteUpdate
        {
            public const byte Id = 0x41;
            public const UInt16 CmdCode = 0x0341;
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];

            [System.CodeDom.Compiler.GeneratedCode(
                "blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
                "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411"
            )]
            internal sealed record CmdData
                    : IApiBxpRfFeCmdData<CmdData>
            {


                public const int BinarySize = 4;
                private Type EqualityContract => typeof(CmdData);

                public required UInt32 AutoStopConnectionTimeout { get; init; }



                public UInt16 GetCmdCode() => 0x0341;



                public int GetBinaryLength() => CmdData.BinarySize;



                public void ToSpan(Span<byte> span)
                {
                    if (span.Length is not CmdData.BinarySize)
                        throw new ConvertErrorInStructHelper();

                    StructHelper.WriteLittleEndian<UInt32>(this.AutoStopConnectionTimeout, span[00..04]);
                }



                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < CmdData.BinarySize)
                        throw new ConvertErrorInStructHelper();

                    bytesRead = CmdData.BinarySize;
                    return FromSpan(span[..CmdData.BinarySize]);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length is not CmdData.BinarySize)
                        throw new ConvertErrorInStructHelper();

                    return new CmdData
                    {
                        AutoStopConnectionTimeout = StructHelper.ReadAsLittleEndian<UInt32>(span[00..04])
                    };
                }



                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                    => GetAccessLevelsFor(componentState);

                /// <summary>
                /// <inheritdoc cref="IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState)" path="/summary[1]"/>
                /// </summary>
                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,

                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };



                public bool Equals(CmdData? other)
                {
                    return other is not null
                        && (ReferenceEquals(this, other)
                        || (
                            AutoStopConnectionTimeout == other.AutoStopConnectionTimeout
                        )
                    );
                }



                public override int GetHashCode()
                {
                    var hash = new HashCode();

                    hash.Add(AutoStopConnectionTimeout);

                    return hash.ToHashCode();
                }

                public override string ToString()
                {
                    var stringBuilder = new StringBuilder();

                    stringBuilder.Append("CmdData");
                    stringBuilder.Append(" { ");

                    if (PrintMembers(stringBuilder)) {
                        stringBuilder.Append(' ');
                    }

                    stringBuilder.Append('}');

                    return stringBuilder.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();

                    builder.Append("AutoStopConnectionTimeout = ");
                    builder.Append(this.AutoStopConnectionTimeout.ToString());

                    return true;
                }

                [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
                private CmdData(CmdData original)
                {
                    this.AutoStopConnectionTimeout = original.AutoStopConnectionTimeout;
                }
            }
            [System.CodeDom.Compiler.GeneratedCode(
                "blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
                "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411"
            )]
            internal sealed record RespData
                    : IApiBxpRfFeRespData<RespData>
            {


                public const int BinarySize = 0;
                private Type EqualityContract => typeof(RespData);



                public UInt16 GetCmdCode() => 0x0341;



                public int GetBinaryLength() => RespData.BinarySize;



                public void ToSpan(Span<byte> span)
                {
                    if (span.Length is not RespData.BinarySize)
                        throw new ConvertErrorInStructHelper();
                }



                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < RespData.BinarySize)
                        throw new ConvertErrorInStructHelper();

                    bytesRead = RespData.BinarySize;
                    return FromSpan(span[..RespData.BinarySize]);
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length is not RespData.BinarySize)
                        throw new ConvertErrorInStructHelper();

                    return new RespData
                    {
                    };
                }



                public bool Equals(RespData? other)
                {
                    return other is not null
                        && (ReferenceEquals(this, other)
                        || (
                            true
                        )
                    );
                }



                public override int GetHashCode()
                {
                    var hash = new HashCode();

                    return hash.ToHashCode();
                }

                public override string ToString()
                {
                    var stringBuilder = new StringBuilder();

                    stringBuilder.Append("RespData");
                    stringBuilder.Append(" { ");

                    if (PrintMembers(stringBuilder)) {
                        stringBuilder.Append(' ');
                    }

                    stringBuilder.Append('}');

                    return stringBuilder.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    return false;
                }

                private RespData(RespData original)
                {
                }
            }
        }
        [System.CodeDom.Compiler.GeneratedCode(
            "blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
            "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411"
        )]
        internal static class AbortUpdate
        {
            public const byte Id = 0x42;
            public const UInt16 CmdCode = 0x0342;
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];

            [System.CodeDom.Compiler.GeneratedCode(
                "blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
                "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411"
            )]
            internal sealed record CmdData
                    : IApiBxpRfFeCmdData<CmdData>
            {


                public const int BinarySize = 0;
                private Type EqualityContract => typeof(CmdData);



                public UInt16 GetCmdCode() => 0x0342;



                public int GetBinaryLength() => CmdData.BinarySize;



                public void ToSpan(Span<byte> span)
                {
                    if (span.Length is not CmdData.BinarySize)
                        throw new ConvertErrorInStructHelper();
                }



                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < CmdData.BinarySize)
                        throw new ConvertErrorInStructHelper();

                    bytesRead = CmdData.BinarySize;
                    return FromSpan(span[..CmdData.BinarySize]);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length is not CmdData.BinarySize)
                        throw new ConvertErrorInStructHelper();

                    return new CmdData
                    {
                    };
                }



                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                    => GetAccessLevelsFor(componentState);

                /// <summary>
                /// <inheritdoc cref="IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState)" path="/summary[1]"/>
                /// </summary>
                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,

                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };



                public bool Equals(CmdData? other)
                {
                    return other is not null
                        && (ReferenceEquals(this, other)
                        || (
                            true
                        )
                    );
                }



                public override int GetHashCode()
                {
                    var hash = new HashCode();

                    return hash.ToHashCode();
                }

                public override string ToString()
                {
                    var stringBuilder = new StringBuilder();

                    stringBuilder.Append("CmdData");
                    stringBuilder.Append(" { ");

                    if (PrintMembers(stringBuilder)) {
                        stringBuilder.Append(' ');
                    }

                    stringBuilder.Append('}');

                    return stringBuilder.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    return false;
                }

                private CmdData(CmdData original)
                {
                }
            }
            [System.CodeDom.Compiler.GeneratedCode(
                "blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
                "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411"
            )]
            internal sealed record RespData
                    : IApiBxpRfFeRespData<RespData>
            {


                public const int BinarySize = 0;
                private Type EqualityContract => typeof(RespData);



                public UInt16 GetCmdCode() => 0x0342;



                public int GetBinaryLength() => RespData.BinarySize;



                public void ToSpan(Span<byte> span)
                {
                    if (span.Length is not RespData.BinarySize)
                        throw new ConvertErrorInStructHelper();
                }



                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < RespData.BinarySize)
                        throw new ConvertErrorInStructHelper();

                    bytesRead = RespData.BinarySize;
                    return FromSpan(span[..RespData.BinarySize]);
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length is not RespData.BinarySize)
                        throw new ConvertErrorInStructHelper();

                    return new RespData
                    {
                    };
                }



                public bool Equals(RespData? other)
                {
                    return other is not null
                        && (ReferenceEquals(this, other)
                        || (
                            true
                        )
                    );
                }



                public override int GetHashCode()
                {
                    var hash = new HashCode();

                    return hash.ToHashCode();
                }

                public override string ToString()
                {
                    var stringBuilder = new StringBuilder();

                    stringBuilder.Append("RespData");
                    stringBuilder.Append(" { ");

                    if (PrintMembers(stringBuilder)) {
                        stringBuilder.Append(' ');
                    }

                    stringBuilder.Append('}');

                    return stringBuilder.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    return false;
                }

                private RespData(RespData original)
                {
                }
            }
        }
        [System.CodeDom.Compiler.GeneratedCode(
            "blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
            "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411"
        )]
        internal static partial class ReadUpdateStatus
        {
            public const byte Id = 0x43;
            public const UInt16 CmdCode = 0x0343;
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];

            [System.CodeDom.Compiler.GeneratedCode(
                "blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
                "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411"
            )]
            internal sealed record CmdData
                    : IApiBxpRfFeCmdData<CmdData>
            {


                public const int BinarySize = 0;
                private Type EqualityContract => typeof(CmdData);



                public UInt16 GetCmdCode() => 0x0343;



                public int GetBinaryLength() => CmdData.BinarySize;



                public void ToSpan(Span<byte> span)
                {
                    if (span.Length is not CmdData.BinarySize)
                        throw new ConvertErrorInStructHelper();
                }



                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < CmdData.BinarySize)
                        throw new ConvertErrorInStructHelper();

                    bytesRead = CmdData.BinarySize;
                    return FromSpan(span[..CmdData.BinarySize]);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length is not CmdData.BinarySize)
                        throw new ConvertErrorInStructHelper();

                    return new CmdData
                    {
                    };
                }



                IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
                    => GetAccessLevelsFor(componentState);

                /// <summary>
                /// <inheritdoc cref="IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState)" path="/summary[1]"/>
                /// </summary>
                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,

                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };



                public bool Equals(CmdData? other)
                {
                    return other is not null
                        && (ReferenceEquals(this, other)
                        || (
                            true
                        )
                    );
                }



                public override int GetHashCode()
                {
                    var hash = new HashCode();

                    return hash.ToHashCode();
                }

                public override string ToString()
                {
                    var stringBuilder = new StringBuilder();

                    stringBuilder.Append("CmdData");
                    stringBuilder.Append(" { ");

                    if (PrintMembers(stringBuilder)) {
                        stringBuilder.Append(' ');
                    }

                    stringBuilder.Append('}');

                    return stringBuilder.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    return false;
                }

                private CmdData(CmdData original)
                {
                }
            }
            [System.CodeDom.Compiler.GeneratedCode(
                "blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
                "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411"
            )]
            internal sealed partial record RespData
                    : IApiBxpRfFeRespData<RespData>
            {


                public const int BinarySize = 5;
                private Type EqualityContract => typeof(RespData);

                public required FirmwareUpdateStatus FirmwareUpdateStatus
                {
                    get => firmwareUpdateStatus;
                    init => firmwareUpdateStatus = value;
                }

                private readonly FirmwareUpdateStatus firmwareUpdateStatus;
                private readonly UInt32 safeAddress;
            }
        }
    }
}
