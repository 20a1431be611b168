namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

using System.CodeDom.Compiler;
using System.Collections.Immutable;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using System.Runtime.CompilerServices;

internal static partial class HardwareLeser
{
    internal static partial class ReadRdpLevel
    {
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
        {
            public CmdData() { }

            private bool PrintMembers(System.Text.StringBuilder builder)
            {
                return false;
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 1;
            private readonly byte rdpLevel;

            public required byte RdpLevel
            {
                get => rdpLevel;
                init => rdpLevel = value;
            }

            public ushort GetCmdCode() => 33561;

            public int GetBinaryLength() => BinarySize;
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                StructHelper.WriteLittleEndian(RdpLevel, span[..1]);
            }
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;

                return FromSpan(span[..BinarySize]);
            }
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new RespData
                {
                    RdpLevel = span[..1].ReadAsLittleEndian<byte>(isUnsigned: true)
                };
            }
            public bool Equals(RespData? other)
            {
                if (other is null)
                    return false;

                if (ReferenceEquals(this, other))
                    return true;

                return RdpLevel == other.RdpLevel;
            }
            public override int GetHashCode()
            {
                HashCode hash = new();
                hash.Add(RdpLevel);
                return hash.ToHashCode();
            }
            public override string ToString()
            {
                var sb = new System.Text.StringBuilder();
                sb.Append("RespData");
                sb.Append(" { ");
                if (this.PrintMembers(sb))
                {
                    sb.Append(' ');
                }
                sb.Append('}');
                return sb.ToString();
            }
            private bool PrintMembers(System.Text.StringBuilder builder)
            {
                System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("RdpLevel = ");
                builder.Append(this.RdpLevel.ToString());
                return true;
            }
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReadTemperature
    {
        public const byte Id = 26;
        public const ushort CmdCode = 33562;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.BerechtigungLeserStufe0, AccessLevel.BerechtigungLeserStufe1, AccessLevel.BerechtigungLeserStufe2, AccessLevel.BerechtigungLeserStufe3, AccessLevel.BerechtigungLeserStufe4, AccessLevel.BerechtigungLeserStufe5, AccessLevel.BerechtigungLeserStufe6, AccessLevel.BerechtigungLeserStufe7];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.BerechtigungLeserStufe0, AccessLevel.BerechtigungLeserStufe1, AccessLevel.BerechtigungLeserStufe2, AccessLevel.BerechtigungLeserStufe3, AccessLevel.BerechtigungLeserStufe4, AccessLevel.BerechtigungLeserStufe5, AccessLevel.BerechtigungLeserStufe6, AccessLevel.BerechtigungLeserStufe7];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.BerechtigungLeserStufe0, AccessLevel.BerechtigungLeserStufe1, AccessLevel.BerechtigungLeserStufe2, AccessLevel.BerechtigungLeserStufe3, AccessLevel.BerechtigungLeserStufe4, AccessLevel.BerechtigungLeserStufe5, AccessLevel.BerechtigungLeserStufe6, AccessLevel.BerechtigungLeserStufe7];

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;
            public ushort GetCmdCode() => 33562;

            public int GetBinaryLength() => BinarySize;
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
            }
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;

                return FromSpan(span[..BinarySize]);
            }
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new CmdData
                {
                };
            }

            /// <inheritdoc />
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            /// <summary>
            /// Determine what <see cref="AccessLevel"/> is required for a given <see cref="ComponentState"/>.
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
                if (other is null)
                    return false;

                if (ReferenceEquals(this, other))
                    return true;

                return true;
            }
            public override int GetHashCode()
            {
                HashCode hash = new();
                return hash.ToHashCode();
            }
            public override string ToString()
            {
                var sb = new System.Text.StringBuilder();
                sb.Append("CmdData");
                sb.Append(" { ");
                if (this.PrintMembers(sb))
                {
                    sb.Append(' ');
                }
                sb.Append('}');
                return sb.ToString();
            }
            private bool PrintMembers(System.Text.StringBuilder builder)
            {
                return false;
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 1;
            private readonly sbyte temperatur;

            public required sbyte Temperatur
            {
                get => temperatur;
                init => temperatur = value;
            }

            public ushort GetCmdCode() => 33562;

            public int GetBinaryLength() => BinarySize;
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                StructHelper.WriteLittleEndian(Temperatur, span[..1]);
            }
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;

                return FromSpan(span[..BinarySize]);
            }
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new RespData
                {
                    Temperatur = span[..1].ReadAsLittleEndian<sbyte>(isUnsigned: false)
                };
            }
            public bool Equals(RespData? other)
            {
                if (other is null)
                    return false;

                if (ReferenceEquals(this, other))
                    return true;

                return Temperatur == other.Temperatur;
            }
            public override int GetHashCode()
            {
                HashCode hash = new();
                hash.Add(Temperatur);
                return hash.ToHashCode();
            }
            public override string ToString()
            {
                var sb = new System.Text.StringBuilder();
                sb.Append("RespData");
                sb.Append(" { ");
                if (this.PrintMembers(sb))
                {
                    sb.Append(' ');
                }
                sb.Append('}');
                return sb.ToString();
            }
            private bool PrintMembers(System.Text.StringBuilder builder)
            {
                System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("Temperatur = ");
                builder.Append(this.Temperatur.ToString());
                return true;
            }
        }
    }
}
