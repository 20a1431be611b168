namespace blueControlAPI.Resources.ApiStructs.Progadapt.CmdList;

#nullable enable

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;

using blueControlAPI.Resources.ApiStructs.Progadapt.Access;
using blueControlAPI.Resources.ApiStructs.Progadapt.Types;
using blueControlAPI.Helper;

[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class LLFpga
{
    public const byte Id = 130;

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class FirmwareVersionlesen
    {
        public const byte Id = 1;
        public const ushort CmdCode = 33281;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = ImmutableHashSet.Create<AccessLevel>(AccessLevel.__5,AccessLevel.__10,AccessLevel.__50,AccessLevel.__55,AccessLevel.__58,AccessLevel.__60,AccessLevel.__100);

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
        {
            public const int BinarySize = 0;

            private Type EqualityContract => typeof(CmdData);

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
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if(span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                var result = new CmdData();

                return result;
            }

            IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.__0 => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };
            }

            
            public bool Equals(CmdData? other) => other is not null;

            
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                return hashCode.ToHashCode();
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
                return false;
            }

            
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiProgadaptRespData<RespData>
        {
            public const int BinarySize = 7;

            private Type EqualityContract => typeof(RespData);

            public required byte FPGAFWVersionMAJOR { get; init; }
            public required byte FPGAFWVersionMINOR { get; init; }
            public required byte FPGAFWVersionPATCH { get; init; }
            public required uint FPGACreationTimestamp { get; init; }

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
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(FPGAFWVersionMAJOR, span.Slice(0, 1));
                StructHelper.WriteLittleEndian(FPGAFWVersionMINOR, span.Slice(1, 1));
                StructHelper.WriteLittleEndian(FPGAFWVersionPATCH, span.Slice(2, 1));
                StructHelper.WriteLittleEndian(FPGACreationTimestamp, span.Slice(3, 4));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if(span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                var result = new RespData
                {
                    FPGAFWVersionMAJOR = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                    FPGAFWVersionMINOR = StructHelper.ReadAsLittleEndian<byte>(span.Slice(1, 1), true),
                    FPGAFWVersionPATCH = StructHelper.ReadAsLittleEndian<byte>(span.Slice(2, 1), true),
                    FPGACreationTimestamp = StructHelper.ReadAsLittleEndian<uint>(span.Slice(3, 4), true),
                };

                return result;
            }

            
            public bool Equals(RespData? other)
            {
                return other is not null &&
                       (ReferenceEquals(this, other) ||
                        FPGAFWVersionMAJOR == other.FPGAFWVersionMAJOR &&
                        FPGAFWVersionMINOR == other.FPGAFWVersionMINOR &&
                        FPGAFWVersionPATCH == other.FPGAFWVersionPATCH &&
                        FPGACreationTimestamp == other.FPGACreationTimestamp);
            }

            
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                hashCode.Add(FPGAFWVersionMAJOR);
                hashCode.Add(FPGAFWVersionMINOR);
                hashCode.Add(FPGAFWVersionPATCH);
                hashCode.Add(FPGACreationTimestamp);
                return hashCode.ToHashCode();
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
                builder.Append("FPGAFWVersionMAJOR = ");
                builder.Append(FPGAFWVersionMAJOR.ToString());
                builder.Append(", FPGAFWVersionMINOR = ");
                builder.Append(FPGAFWVersionMINOR.ToString());
                builder.Append(", FPGAFWVersionPATCH = ");
                builder.Append(FPGAFWVersionPATCH.ToString());
                builder.Append(", FPGACreationTimestamp = ");
                builder.Append(FPGACreationTimestamp.ToString());
                return true;
            }

            
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class Registerlesen
    {
        public const byte Id = 2;
        public const ushort CmdCode = 33282;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = ImmutableHashSet.Create<AccessLevel>(AccessLevel.__5,AccessLevel.__10,AccessLevel.__50,AccessLevel.__55,AccessLevel.__58,AccessLevel.__60,AccessLevel.__100);

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
        {
            public const int BinarySize = 1;

            private Type EqualityContract => typeof(CmdData);

            public required byte RegisterAdresse { get; init; }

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
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(RegisterAdresse, span.Slice(0, 1));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if(span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                var result = new CmdData
                {
                    RegisterAdresse = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                };

                return result;
            }

            IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.__0 => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };
            }

            
            public bool Equals(CmdData? other)
            {
                return other is not null && (ReferenceEquals(this, other) || RegisterAdresse == other.RegisterAdresse);
            }

            
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                hashCode.Add(RegisterAdresse);
                return hashCode.ToHashCode();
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
                builder.Append("RegisterAdresse = ");
                builder.Append(RegisterAdresse.ToString());
                return true;
            }

            
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiProgadaptRespData<RespData>
        {
            public const int BinarySize = 1;

            private Type EqualityContract => typeof(RespData);

            public required byte RegisterDaten { get; init; }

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
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(RegisterDaten, span.Slice(0, 1));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if(span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                var result = new RespData
                {
                    RegisterDaten = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                };

                return result;
            }

            
            public bool Equals(RespData? other)
            {
                return other is not null && (ReferenceEquals(this, other) || RegisterDaten == other.RegisterDaten);
            }

            
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                hashCode.Add(RegisterDaten);
                return hashCode.ToHashCode();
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
                builder.Append("RegisterDaten = ");
                builder.Append(RegisterDaten.ToString());
                return true;
            }

            
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class Registerschreiben
    {
        public const byte Id = 3;
        public const ushort CmdCode = 33283;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = ImmutableHashSet.Create<AccessLevel>(AccessLevel.__5,AccessLevel.__10,AccessLevel.__50,AccessLevel.__55,AccessLevel.__58,AccessLevel.__60,AccessLevel.__100);

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
        {
            public const int BinarySize = 2;

            private Type EqualityContract => typeof(CmdData);

            public required byte RegisterAdresse { get; init; }
            public required byte RegisterDaten { get; init; }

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
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(RegisterAdresse, span.Slice(0, 1));
                StructHelper.WriteLittleEndian(RegisterDaten, span.Slice(1, 1));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if(span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                var result = new CmdData
                {
                    RegisterAdresse = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                    RegisterDaten = StructHelper.ReadAsLittleEndian<byte>(span.Slice(1, 1), true),
                };

                return result;
            }

            IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.__0 => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };
            }

            
            public bool Equals(CmdData? other)
            {
                return other is not null &&
                       (ReferenceEquals(this, other) ||
                        RegisterAdresse == other.RegisterAdresse &&
                        RegisterDaten == other.RegisterDaten);
            }

            
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                hashCode.Add(RegisterAdresse);
                hashCode.Add(RegisterDaten);
                return hashCode.ToHashCode();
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
                builder.Append("RegisterAdresse = ");
                builder.Append(RegisterAdresse.ToString());
                builder.Append(", RegisterDaten = ");
                builder.Append(RegisterDaten.ToString());
                return true;
            }

            
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiProgadaptRespData<RespData>
        {
            public const int BinarySize = 0;

            private Type EqualityContract => typeof(RespData);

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
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if(span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                var result = new RespData();

                return result;
            }

            
            public bool Equals(RespData? other) => other is not null;

            
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                return hashCode.ToHashCode();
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

            
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class FirmwareUpdateschreiben
    {
        public const byte Id = 4;
        public const ushort CmdCode = 33284;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = ImmutableHashSet.Create<AccessLevel>(AccessLevel.__5,AccessLevel.__10,AccessLevel.__50,AccessLevel.__55,AccessLevel.__58,AccessLevel.__60,AccessLevel.__100);

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
        {
            public const int BinarySize = 0;

            private Type EqualityContract => typeof(CmdData);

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
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if(span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                var result = new CmdData();

                return result;
            }

            IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.__0 => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };
            }

            
            public bool Equals(CmdData? other) => other is not null;

            
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                return hashCode.ToHashCode();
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
                return false;
            }

            
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiProgadaptRespData<RespData>
        {
            public const int BinarySize = 0;

            private Type EqualityContract => typeof(RespData);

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
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if(span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                var result = new RespData();

                return result;
            }

            
            public bool Equals(RespData? other) => other is not null;

            
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                return hashCode.ToHashCode();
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

            
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class SetFpgaFrequency
    {
        public const byte Id = 17;
        public const ushort CmdCode = 33297;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = ImmutableHashSet.Create<AccessLevel>(AccessLevel.__5,AccessLevel.__10,AccessLevel.__50,AccessLevel.__55,AccessLevel.__58,AccessLevel.__60,AccessLevel.__100);

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
        {
            public const int BinarySize = 4;

            private Type EqualityContract => typeof(CmdData);

            public required uint Frequency { get; init; }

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
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(Frequency, span.Slice(0, 4));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if(span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                var result = new CmdData
                {
                    Frequency = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true),
                };

                return result;
            }

            IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.__0 => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };
            }

            
            public bool Equals(CmdData? other)
            {
                return other is not null && (ReferenceEquals(this, other) || Frequency == other.Frequency);
            }

            
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                hashCode.Add(Frequency);
                return hashCode.ToHashCode();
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
                builder.Append("Frequency = ");
                builder.Append(Frequency.ToString());
                return true;
            }

            
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiProgadaptRespData<RespData>
        {
            public const int BinarySize = 4;

            private Type EqualityContract => typeof(RespData);

            public required uint Frequency { get; init; }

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
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(Frequency, span.Slice(0, 4));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if(span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                var result = new RespData
                {
                    Frequency = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true),
                };

                return result;
            }

            
            public bool Equals(RespData? other)
            {
                return other is not null && (ReferenceEquals(this, other) || Frequency == other.Frequency);
            }

            
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                hashCode.Add(Frequency);
                return hashCode.ToHashCode();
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
                builder.Append("Frequency = ");
                builder.Append(Frequency.ToString());
                return true;
            }

            
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class GetFpgaFrequency
    {
        public const byte Id = 18;
        public const ushort CmdCode = 33298;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = ImmutableHashSet.Create<AccessLevel>(AccessLevel.__5,AccessLevel.__10,AccessLevel.__50,AccessLevel.__55,AccessLevel.__58,AccessLevel.__60,AccessLevel.__100);

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
        {
            public const int BinarySize = 0;

            private Type EqualityContract => typeof(CmdData);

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
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if(span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                var result = new CmdData();

                return result;
            }

            IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.__0 => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };
            }

            
            public bool Equals(CmdData? other) => other is not null;

            
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                return hashCode.ToHashCode();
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
                return false;
            }

            
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiProgadaptRespData<RespData>
        {
            public const int BinarySize = 4;

            private Type EqualityContract => typeof(RespData);

            public required uint Frequency { get; init; }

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
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                StructHelper.WriteLittleEndian(Frequency, span.Slice(0, 4));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if(span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                var result = new RespData
                {
                    Frequency = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), true),
                };

                return result;
            }

            
            public bool Equals(RespData? other)
            {
                return other is not null && (ReferenceEquals(this, other) || Frequency == other.Frequency);
            }

            
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                hashCode.Add(Frequency);
                return hashCode.ToHashCode();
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
                builder.Append("Frequency = ");
                builder.Append(Frequency.ToString());
                return true;
            }

            
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ConfigureTestpins
    {
        public const byte Id = 19;
        public const ushort CmdCode = 33299;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = ImmutableHashSet.Create<AccessLevel>(AccessLevel.__5,AccessLevel.__10,AccessLevel.__50,AccessLevel.__55,AccessLevel.__58,AccessLevel.__60,AccessLevel.__100);

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
        {
            public const int BinarySize = 0;

            private Type EqualityContract => typeof(CmdData);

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
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if(span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                var result = new CmdData();

                return result;
            }

            IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.__0 => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };
            }

            
            public bool Equals(CmdData? other) => other is not null;

            
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                return hashCode.ToHashCode();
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
                return false;
            }

            
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiProgadaptRespData<RespData>
        {
            public const int BinarySize = 0;

            private Type EqualityContract => typeof(RespData);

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
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if(span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                var result = new RespData();

                return result;
            }

            
            public bool Equals(RespData? other) => other is not null;

            
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                return hashCode.ToHashCode();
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

            
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReadIdCodeAndTraceId
    {
        public const byte Id = 20;
        public const ushort CmdCode = 33300;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = ImmutableHashSet.Create<AccessLevel>(AccessLevel.__5,AccessLevel.__10,AccessLevel.__50,AccessLevel.__55,AccessLevel.__58,AccessLevel.__60,AccessLevel.__100);

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
        {
            public const int BinarySize = 0;

            private Type EqualityContract => typeof(CmdData);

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
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if(span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                var result = new CmdData();

                return result;
            }

            IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.__0 => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };
            }

            
            public bool Equals(CmdData? other) => other is not null;

            
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                return hashCode.ToHashCode();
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
                return false;
            }

            
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiProgadaptRespData<RespData>
        {
            public const int BinarySize = 4 + 8;

            private Type EqualityContract => typeof(RespData);

            public required Array4 IdCode { get; init; }
            public required Array8 TraceId { get; init; }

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
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                IdCode.ToSpan(span.Slice(0, 4));
                TraceId.ToSpan(span.Slice(4, 8));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if(span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                var result = new RespData
                {
                    IdCode = Array4.FromSpan(span.Slice(0, 4)),
                    TraceId = Array8.FromSpan(span.Slice(4, 8)),
                };

                return result;
            }

            
            public bool Equals(RespData? other)
            {
                return other is not null &&
                       (ReferenceEquals(this, other) ||
                        IdCode.Equals(other.IdCode) &&
                        TraceId.Equals(other.TraceId));
            }

            
            public override int GetHashCode()
            {
                var hashCode = new HashCode();
                hashCode.Add(IdCode);
                hashCode.Add(TraceId);
                return hashCode.ToHashCode();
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
                builder.Append("IdCode = ");
                builder.Append(IdCode.ToString());
                builder.Append(", TraceId = ");
                builder.Append(TraceId.ToString());
                return true;
            }

            
        }
    }
}
