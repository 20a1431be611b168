#pragma warning disable CS9113
#pragma warning disable CS8073
#pragma warning disable CS0182
#pragma warning disable CS0739

using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Security;
using System.Text.Json.Serialization;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
namespace blueControlAPI.Resources.ApiStructs.Door.CmdList
{
    internal static partial class HardwareZylinder21
    {
        /// <summary>
        /// 0x8114 to 0x8114 -> ReadRdpLevel
        /// </summary>
        internal static partial class ReadRdpLevel
        {
            /// <summary>
            /// Data type for request data
            /// </summary>
            internal sealed partial record CmdData : blueControlAPI.Resources.ApiStructs.Door.CmdList.IApiDoorCmdData<CmdData>
            {
                private CmdData(CmdData original)
                {
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    return false;
                }

                public CmdData()
                {
                }
            }

            /// <summary>
            /// Data type for response data
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : blueControlAPI.Resources.ApiStructs.Door.CmdList.IApiDoorRespData<RespData>
            {
                public const int BinarySize = 1;

                private readonly byte rdpLevel;

                public required byte RdpLevel
                {
                    get => rdpLevel;
                    init => rdpLevel = value;
                }

                public ushort GetCmdCode() => 33044;

                public int GetBinaryLength() => 1;

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != 1)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    blueControlAPI.Helper.StructHelper.WriteLittleEndian(RdpLevel, span.Slice(0, 1));
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < 1)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = 1;
                    return FromSpan(span[..1]);
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != 1)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new RespData() { RdpLevel = blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(span[..1]) };
                }

                public bool Equals(RespData? other)
                {
                    if (other is null)
                    {
                        return false;
                    }

                    if (ReferenceEquals(this, other))
                    {
                        return true;
                    }

                    return RdpLevel == other.RdpLevel;
                }

                public override int GetHashCode()
                {
                    var hash = new HashCode();
                    hash.Add(RdpLevel);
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
                    builder.Append("RdpLevel = ");
                    builder.Append(RdpLevel.ToString());
                    return true;
                }

                [SetsRequiredMembers]
                private RespData(RespData original)
                {
                    rdpLevel = original.rdpLevel;
                }

                public RespData()
                {
                }
            }
        }

        /// <summary>
        /// 0x8115 to 0x8115 -> FrequencySweepAntenna
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "the FrequencySweepAntenna is intentionally matched with the method names from the Embedded Firmware")]
        internal static class FrequencySweepAntenna
        {
            public const byte Id = 21;

            public const ushort CmdCode = 33045;

            public static readonly ImmutableHashSet<blueControlAPI.Resources.ApiStructs.Door.Access.AccessLevel> AccessLevelsFertigungsAnlage = [];

            public static readonly ImmutableHashSet<blueControlAPI.Resources.ApiStructs.Door.Access.AccessLevel> AccessLevelsRohlingAnlage = [];

            public static readonly ImmutableHashSet<blueControlAPI.Resources.ApiStructs.Door.Access.AccessLevel> AccessLevelsKundenAnlage = [];

            /// <summary>
            /// Data type for request data
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : blueControlAPI.Resources.ApiStructs.Door.CmdList.IApiDoorCmdData<CmdData>
            {
                public const int BinarySize = 3;

                private readonly byte antennaSide;

                public required byte AntennaSide
                {
                    get => antennaSide;
                    init => antennaSide = value;
                }

                private readonly ushort dacValueVcap;

                public required ushort DacValueVcap
                {
                    get => dacValueVcap;
                    init => dacValueVcap = value;
                }

                public ushort GetCmdCode() => 33045;

                public int GetBinaryLength() => 3;

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != 3)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    blueControlAPI.Helper.StructHelper.WriteLittleEndian(AntennaSide, span.Slice(0, 1));
                    blueControlAPI.Helper.StructHelper.WriteLittleEndian(DacValueVcap, span.Slice(1, 2));
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < 3)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = 3;
                    return FromSpan(span[..3]);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != 3)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new CmdData()
                    {
                        AntennaSide = blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(span[..1]),
                        DacValueVcap = blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(span[1..3]),
                    };
                }

                IReadOnlySet<blueControlAPI.Resources.ApiStructs.Door.Access.AccessLevel> blueControlAPI.Resources.ApiStructs.Door.CmdList.IApiDoorCmdData.GetAccessLevelsFor(blueControlAPI.Resources.ApiStructs.Door.Access.ComponentState componentState)
                {
                    return GetAccessLevelsFor(componentState);
                }

                public static IReadOnlySet<blueControlAPI.Resources.ApiStructs.Door.Access.AccessLevel> GetAccessLevelsFor(blueControlAPI.Resources.ApiStructs.Door.Access.ComponentState componentState)
                {
                    return componentState switch
                    {
                        blueControlAPI.Resources.ApiStructs.Door.Access.ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                        blueControlAPI.Resources.ApiStructs.Door.Access.ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                        blueControlAPI.Resources.ApiStructs.Door.Access.ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                        _ =>throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                    };
                }

                public bool Equals(CmdData? other)
                {
                    if (other is null)
                    {
                        return false;
                    }

                    if (ReferenceEquals(this, other))
                    {
                        return true;
                    }

                    return AntennaSide == other.AntennaSide && DacValueVcap == other.DacValueVcap;
                }

                public override int GetHashCode()
                {
                    var hash = new HashCode();
                    hash.Add(AntennaSide);
                    hash.Add(DacValueVcap);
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
                    builder.Append("AntennaSide = ");
                    builder.Append(AntennaSide.ToString());
                    builder.Append(", DacValueVcap = ");
                    builder.Append(DacValueVcap.ToString());
                    return true;
                }

                [SetsRequiredMembers]
                private CmdData(CmdData original)
                {
                    antennaSide = original.antennaSide;
                    dacValueVcap = original.dacValueVcap;
                }

                public CmdData()
                {
                }
            }

            /// <summary>
            /// Data type for response data
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : blueControlAPI.Resources.ApiStructs.Door.CmdList.IApiDoorRespData<RespData>
            {
                public const int BinarySize = 20;

                private readonly blueControlAPI.Resources.ApiStructs.Door.Types.Array20 antennaVoltageMv;

                public required blueControlAPI.Resources.ApiStructs.Door.Types.Array20 AntennaVoltageMv
                {
                    get => antennaVoltageMv;
                    init => antennaVoltageMv = value;
                }

                public ushort GetCmdCode() => 33045;

                public int GetBinaryLength() => BinarySize;

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    AntennaVoltageMv.ToSpan(span.Slice(0, BinarySize));
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    bytesRead = BinarySize;
                    return FromSpan(span[..BinarySize]);
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                    {
                        throw new ConvertErrorInStructHelper();
                    }

                    return new RespData() { AntennaVoltageMv = blueControlAPI.Resources.ApiStructs.Door.Types.Array20.FromSpan(span[..BinarySize]) };
                }

                public bool Equals(RespData? other)
                {
                    if (other is null)
                    {
                        return false;
                    }

                    if (ReferenceEquals(this, other))
                    {
                        return true;
                    }

                    return AntennaVoltageMv.Equals(other.AntennaVoltageMv);
                }

                public override int GetHashCode()
                {
                    var hash = new HashCode();
                    hash.Add(AntennaVoltageMv);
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
                    builder.Append("AntennaVoltageMv = ");
                    builder.Append(AntennaVoltageMv.ToString());
                    return true;
                }

                [SetsRequiredMembers]
                private RespData(RespData original)
                {
                    antennaVoltageMv = original.antennaVoltageMv;
                }

                public RespData()
                {
                }
            }
        }
    }
}
#pragma warning restore CS0739
#pragma warning restore CS0182
#pragma warning restore CS8073
#pragma warning restore CS9113
