using System.CodeDom.Compiler;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class MemoryExtern
{
    internal static partial class GroupAccessListWriteFlag
    {
        internal sealed partial record RespData : IApiDoorRespData<RespData>
        {
            private Type EqualityContract => typeof(RespData);

            public ushort GetCmdCode() => 780;

            public int GetBinaryLength() => 0;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if ((span.Length < 0))
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = 0;
                return FromSpan(span[..0]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if ((span.Length != 0))
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData()
                {
                };
            }

            public bool Equals(RespData? other)
            {
                return (other is not null);
            }

            public override int GetHashCode()
            {
                var hash = new HashCode();
                return hash.ToHashCode();
            }

            public override string ToString()
            {
                var sb = new System.Text.StringBuilder();
                sb.Append("RespData");
                sb.Append(" { ");
                if (PrintMembers(sb))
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

            private RespData(RespData original)
            {
            }

            public RespData()
            {
            }
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class VariableSystemDataInitialize
    {
        public const byte Id = 13;
        public const ushort CmdCode = 781;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
        [
            AccessLevel.ReadAccess,
            AccessLevel.WriteAccess,
            AccessLevel.ExecuteFunctionAccess,
            AccessLevel.SpecialAccess,
        ];

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
        [
            AccessLevel.ReadAccess,
            AccessLevel.WriteAccess,
            AccessLevel.ExecuteFunctionAccess,
            AccessLevel.SpecialAccess,
        ];

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
        [
        ];

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;

            private Type EqualityContract => typeof(CmdData);

            public ushort GetCmdCode() => 781;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if ((span.Length < BinarySize))
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if ((span.Length != BinarySize))
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData()
                {
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                var accessLevels = componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
                return accessLevels;
            }

            public bool Equals(CmdData? other)
            {
                return (other is not null);
            }

            public override int GetHashCode()
            {
                var hash = new HashCode();
                return hash.ToHashCode();
            }

            public override string ToString()
            {
                var sb = new System.Text.StringBuilder();
                sb.Append("CmdData");
                sb.Append(" { ");
                if (PrintMembers(sb))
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

            private CmdData(CmdData original)
            {
            }

            public CmdData()
            {
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;

            private Type EqualityContract => typeof(RespData);

            public ushort GetCmdCode() => 781;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if ((span.Length < BinarySize))
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if ((span.Length != BinarySize))
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData()
                {
                };
            }

            public bool Equals(RespData? other)
            {
                return (other is not null);
            }

            public override int GetHashCode()
            {
                var hash = new HashCode();
                return hash.ToHashCode();
            }

            public override string ToString()
            {
                var sb = new System.Text.StringBuilder();
                sb.Append("RespData");
                sb.Append(" { ");
                if (PrintMembers(sb))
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

            private RespData(RespData original)
            {
            }

            public RespData()
            {
            }
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class VariableSystemDataWrite
    {
        public const byte Id = 14;
        public const ushort CmdCode = 782;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
        [
            AccessLevel.ReadAccess,
            AccessLevel.WriteAccess,
            AccessLevel.ExecuteFunctionAccess,
            AccessLevel.SpecialAccess,
        ];

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
        [
            AccessLevel.ReadAccess,
            AccessLevel.WriteAccess,
            AccessLevel.ExecuteFunctionAccess,
            AccessLevel.SpecialAccess,
        ];

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
        [
        ];

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 5;

            private Type EqualityContract => typeof(CmdData);

            public required VariableSystemData Parameter { get; init; }

            public required uint Data { get; init; }

            public ushort GetCmdCode() => 782;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 5)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian((byte)Parameter, span[0..1]);
                StructHelper.WriteLittleEndian(Data, span[1..5]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if ((span.Length < BinarySize))
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if ((span.Length != BinarySize))
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData()
                {
                    Parameter = (VariableSystemData)StructHelper.ReadAsLittleEndian<byte>(span[0..1]),
                    Data = StructHelper.ReadAsLittleEndian<uint>(span[1..5]),
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                var accessLevels = componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
                return accessLevels;
            }

            public bool Equals(CmdData? other)
            {
                return (other is not null) && ((ReferenceEquals(this, other)) || (Parameter == other.Parameter && Data == other.Data));
            }

            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.Add(Parameter);
                hash.Add(Data);
                return hash.ToHashCode();
            }

            public override string ToString()
            {
                var sb = new System.Text.StringBuilder();
                sb.Append("CmdData");
                sb.Append(" { ");
                if (PrintMembers(sb))
                {
                    sb.Append(' ');
                }
                sb.Append('}');
                return sb.ToString();
            }

            private bool PrintMembers(System.Text.StringBuilder builder)
            {
                RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("Parameter = ");
                builder.Append((Parameter).ToString());
                builder.Append(", Data = ");
                builder.Append((Data).ToString());
                return true;
            }

            [SetsRequiredMembers]
            private CmdData(CmdData original)
            {
                Parameter = original.Parameter;
                Data = original.Data;
            }

            public CmdData()
            {
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;

            private Type EqualityContract => typeof(RespData);

            public ushort GetCmdCode() => 782;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if ((span.Length < BinarySize))
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if ((span.Length != BinarySize))
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData()
                {
                };
            }

            public bool Equals(RespData? other)
            {
                return (other is not null);
            }

            public override int GetHashCode()
            {
                var hash = new HashCode();
                return hash.ToHashCode();
            }

            public override string ToString()
            {
                var sb = new System.Text.StringBuilder();
                sb.Append("RespData");
                sb.Append(" { ");
                if (PrintMembers(sb))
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

            private RespData(RespData original)
            {
            }

            public RespData()
            {
            }
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class VariableSystemDataRead
    {
        public const byte Id = 15;
        public const ushort CmdCode = 783;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage =
        [
            AccessLevel.ReadAccess,
            AccessLevel.WriteAccess,
            AccessLevel.ExecuteFunctionAccess,
            AccessLevel.SpecialAccess,
        ];

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage =
        [
            AccessLevel.ReadAccess,
            AccessLevel.WriteAccess,
            AccessLevel.ExecuteFunctionAccess,
            AccessLevel.SpecialAccess,
        ];

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage =
        [
        ];

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 1;

            private Type EqualityContract => typeof(CmdData);

            public required VariableSystemData Parameter { get; init; }

            public ushort GetCmdCode() => 783;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 1)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian((byte)Parameter, span[0..1]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if ((span.Length < BinarySize))
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if ((span.Length != BinarySize))
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData()
                {
                    Parameter = (VariableSystemData)StructHelper.ReadAsLittleEndian<byte>(span[0..1]),
                };
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                var accessLevels = componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
                return accessLevels;
            }

            public bool Equals(CmdData? other)
            {
                return (other is not null) && ((ReferenceEquals(this, other)) || (Parameter == other.Parameter));
            }

            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.Add(Parameter);
                return hash.ToHashCode();
            }

            public override string ToString()
            {
                var sb = new System.Text.StringBuilder();
                sb.Append("CmdData");
                sb.Append(" { ");
                if (PrintMembers(sb))
                {
                    sb.Append(' ');
                }
                sb.Append('}');
                return sb.ToString();
            }

            private bool PrintMembers(System.Text.StringBuilder builder)
            {
                RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("Parameter = ");
                builder.Append((Parameter).ToString());
                return true;
            }

            [SetsRequiredMembers]
            private CmdData(CmdData original)
            {
                Parameter = original.Parameter;
            }

            public CmdData()
            {
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 4;

            private Type EqualityContract => typeof(RespData);

            public required uint Data { get; init; }

            public ushort GetCmdCode() => 783;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 4)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(Data, span[0..4]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if ((span.Length < BinarySize))
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if ((span.Length != BinarySize))
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData()
                {
                    Data = StructHelper.ReadAsLittleEndian<uint>(span[0..4]),
                };
            }

            public bool Equals(RespData? other)
            {
                return (other is not null) && ((ReferenceEquals(this, other)) || (Data == other.Data));
            }

            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.Add(Data);
                return hash.ToHashCode();
            }

            public override string ToString()
            {
                var sb = new System.Text.StringBuilder();
                sb.Append("RespData");
                sb.Append(" { ");
                if (PrintMembers(sb))
                {
                    sb.Append(' ');
                }
                sb.Append('}');
                return sb.ToString();
            }

            private bool PrintMembers(System.Text.StringBuilder builder)
            {
                RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("Data = ");
                builder.Append((Data).ToString());
                return true;
            }

            [SetsRequiredMembers]
            private RespData(RespData original)
            {
                Data = original.Data;
            }

            public RespData()
            {
            }
        }
    }
}
