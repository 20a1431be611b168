using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs;
using blueControlAPI.Resources.ApiStructs.Door;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.CmdList;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Text;

#nullable enable
#pragma warning disable

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList
{
    internal static partial class HardwareLeser
    {
        internal static partial class Reset
        {
            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiDoorCmdData<CmdData>
            {
                public const int BinarySize = 0;

                public ushort GetCmdCode() => 33558;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != 0) throw new ConvertErrorInStructHelper();
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < 0) throw new ConvertErrorInStructHelper();

                    bytesRead = 0;
                    return FromSpan(span[..0]);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != 0) throw new ConvertErrorInStructHelper();

                    return new CmdData()
                    {
                    };
                }

                IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
                    => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                    => componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState,
                            "Unknown Component State")
                    };

                #region Equals & ToString
                public bool Equals(CmdData? other)
                {
                    return other is not null;
                }

                public override int GetHashCode()
                {
                    HashCode hash = default;
                    return hash.ToHashCode();
                }

                public override string ToString()
                {
                    StringBuilder builder = new StringBuilder();
                    builder.Append("CmdData");
                    builder.Append(" { ");
                    if (PrintMembers(builder))
                        builder.Append(' ');

                    builder.Append('}');
                    return builder.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    return false;
                }

                private CmdData(CmdData original)
                {
                }

                public CmdData()
                {
                }
                #endregion
            }

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiDoorRespData<RespData>
            {
                public const int BinarySize = 0;

                public ushort GetCmdCode() => 33558;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != 0) throw new ConvertErrorInStructHelper();
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < 0) throw new ConvertErrorInStructHelper();

                    bytesRead = 0;
                    return FromSpan(span[..0]);
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != 0) throw new ConvertErrorInStructHelper();

                    return new RespData()
                    {
                    };
                }

                #region Equals & ToString
                public bool Equals(RespData? other)
                {
                    return other is not null;
                }

                public override int GetHashCode()
                {
                    HashCode hash = default;
                    return hash.ToHashCode();
                }

                public override string ToString()
                {
                    StringBuilder builder = new StringBuilder();
                    builder.Append("RespData");
                    builder.Append(" { ");
                    if (PrintMembers(builder))
                        builder.Append(' ');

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
                #endregion
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class LedHwTest
        {
            public const byte Id = 23;
            public const ushort CmdCode = 33559;
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Wartung, AccessLevel.WeiteresRecht_37];
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Wartung, AccessLevel.WeiteresRecht_37];
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Wartung, AccessLevel.WeiteresRecht_37];

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiDoorCmdData<CmdData>
            {
                public const int BinarySize = 5;

                public required byte InterExtern { get; init; }

                public required byte LedsIntern { get; init; }

                public required byte LedsExtern { get; init; }

                public required ushort TimeMs { get; init; }

                public ushort GetCmdCode() => 33559;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != 5) throw new ConvertErrorInStructHelper();
                    StructHelper.WriteLittleEndian(InterExtern, span[..1]);
                    StructHelper.WriteLittleEndian(LedsIntern, span[1..2]);
                    StructHelper.WriteLittleEndian(LedsExtern, span[2..3]);
                    StructHelper.WriteLittleEndian(TimeMs, span[3..5]);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < 5) throw new ConvertErrorInStructHelper();

                    bytesRead = 5;
                    return FromSpan(span[..5]);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != 5) throw new ConvertErrorInStructHelper();

                    return new CmdData()
                    {
                        InterExtern = StructHelper.ReadAsLittleEndian<byte>(span[..1]),
                        LedsIntern = StructHelper.ReadAsLittleEndian<byte>(span[1..2]),
                        LedsExtern = StructHelper.ReadAsLittleEndian<byte>(span[2..3]),
                        TimeMs = StructHelper.ReadAsLittleEndian<ushort>(span[3..5])
                    };
                }

                IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
                    => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                    => componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState,
                            "Unknown Component State")
                    };

                #region Equals & ToString
                public bool Equals(CmdData? other)
                {
                    return other is not null &&
                            InterExtern == other.InterExtern &&
                            LedsIntern == other.LedsIntern &&
                            LedsExtern == other.LedsExtern &&
                            TimeMs == other.TimeMs
                        ;
                }

                public override int GetHashCode()
                {
                    HashCode hash = default;
                    hash.Add(InterExtern);
                    hash.Add(LedsIntern);
                    hash.Add(LedsExtern);
                    hash.Add(TimeMs);
                    return hash.ToHashCode();
                }

                public override string ToString()
                {
                    StringBuilder builder = new StringBuilder();
                    builder.Append("CmdData");
                    builder.Append(" { ");
                    if (PrintMembers(builder))
                        builder.Append(' ');

                    builder.Append('}');
                    return builder.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    RuntimeHelpers.EnsureSufficientExecutionStack();

                    builder.Append("InterExtern = ");
                    builder.Append(InterExtern.ToString());
                    builder.Append(", LedsIntern = ");
                    builder.Append(LedsIntern.ToString());
                    builder.Append(", LedsExtern = ");
                    builder.Append(LedsExtern.ToString());
                    builder.Append(", TimeMs = ");
                    builder.Append(TimeMs.ToString());
                    return true;
                }

                [SetsRequiredMembers]
                private CmdData(CmdData original)
                {
                    InterExtern = original.InterExtern;
                    LedsIntern = original.LedsIntern;
                    LedsExtern = original.LedsExtern;
                    TimeMs = original.TimeMs;
                }

                public CmdData()
                {
                }
                #endregion
            }

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiDoorRespData<RespData>
            {
                public const int BinarySize = 0;

                public ushort GetCmdCode() => 33559;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != 0) throw new ConvertErrorInStructHelper();
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < 0) throw new ConvertErrorInStructHelper();

                    bytesRead = 0;
                    return FromSpan(span[..0]);
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != 0) throw new ConvertErrorInStructHelper();

                    return new RespData()
                    {
                    };
                }

                #region Equals & ToString
                public bool Equals(RespData? other)
                {
                    return other is not null;
                }

                public override int GetHashCode()
                {
                    HashCode hash = default;
                    return hash.ToHashCode();
                }

                public override string ToString()
                {
                    StringBuilder builder = new StringBuilder();
                    builder.Append("RespData");
                    builder.Append(" { ");
                    if (PrintMembers(builder))
                        builder.Append(' ');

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
                #endregion
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class ActivateRdpLevel2
        {
            public const byte Id = 24;
            public const ushort CmdCode = 33560;
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Wartung, AccessLevel.WeiteresRecht_37];
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Wartung, AccessLevel.WeiteresRecht_37];
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Wartung, AccessLevel.WeiteresRecht_37];

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiDoorCmdData<CmdData>
            {
                public const int BinarySize = 0;

                public ushort GetCmdCode() => 33560;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != 0) throw new ConvertErrorInStructHelper();
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < 0) throw new ConvertErrorInStructHelper();

                    bytesRead = 0;
                    return FromSpan(span[..0]);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != 0) throw new ConvertErrorInStructHelper();

                    return new CmdData()
                    {
                    };
                }

                IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
                    => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                    => componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState,
                            "Unknown Component State")
                    };

                #region Equals & ToString
                public bool Equals(CmdData? other)
                {
                    return other is not null;
                }

                public override int GetHashCode()
                {
                    HashCode hash = default;
                    return hash.ToHashCode();
                }

                public override string ToString()
                {
                    StringBuilder builder = new StringBuilder();
                    builder.Append("CmdData");
                    builder.Append(" { ");
                    if (PrintMembers(builder))
                        builder.Append(' ');

                    builder.Append('}');
                    return builder.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    return false;
                }

                private CmdData(CmdData original)
                {
                }

                public CmdData()
                {
                }
                #endregion
            }

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiDoorRespData<RespData>
            {
                public const int BinarySize = 0;

                public ushort GetCmdCode() => 33560;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != 0) throw new ConvertErrorInStructHelper();
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < 0) throw new ConvertErrorInStructHelper();

                    bytesRead = 0;
                    return FromSpan(span[..0]);
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != 0) throw new ConvertErrorInStructHelper();

                    return new RespData()
                    {
                    };
                }

                #region Equals & ToString
                public bool Equals(RespData? other)
                {
                    return other is not null;
                }

                public override int GetHashCode()
                {
                    HashCode hash = default;
                    return hash.ToHashCode();
                }

                public override string ToString()
                {
                    StringBuilder builder = new StringBuilder();
                    builder.Append("RespData");
                    builder.Append(" { ");
                    if (PrintMembers(builder))
                        builder.Append(' ');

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
                #endregion
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static partial class ReadRdpLevel
        {
            public const byte Id = 25;
            public const ushort CmdCode = 33561;
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.Wartung, AccessLevel.WeiteresRecht_37];
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.Wartung, AccessLevel.WeiteresRecht_37];
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.Wartung, AccessLevel.WeiteresRecht_37];

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
            {
                public const int BinarySize = 0;

                public ushort GetCmdCode() => 33561;
                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != 0) throw new ConvertErrorInStructHelper();
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < 0) throw new ConvertErrorInStructHelper();

                    bytesRead = 0;
                    return FromSpan(span[..0]);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != 0) throw new ConvertErrorInStructHelper();

                    return new CmdData()
                    {
                    };
                }

                IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
                    => GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                    => componentState switch
                    {
                        ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState,
                            "Unknown Component State")
                    };

                #region Equals & ToString
                public bool Equals(CmdData? other)
                {
                    return other is not null;
                }

                public override int GetHashCode()
                {
                    HashCode hash = default;
                    return hash.ToHashCode();
                }

                public override string ToString()
                {
                    StringBuilder builder = new StringBuilder();
                    builder.Append("CmdData");
                    builder.Append(" { ");
                    if (PrintMembers(builder))
                        builder.Append(' ');

                    builder.Append('}');
                    return builder.ToString();
                }
                #endregion
            }
        }
    }
}
