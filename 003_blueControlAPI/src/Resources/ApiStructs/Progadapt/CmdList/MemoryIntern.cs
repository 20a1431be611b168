#pragma warning disable CS8955, CS9057

using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Progadapt.Access;
using System.Buffers.Binary;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Numerics;
using System.Text;
using ArrayList = System.Collections.ArrayList;
using BitArray = System.Collections.BitArray;
using Hashtable = System.Collections.Hashtable;
using Queue = System.Collections.Queue;
using SortedList = System.Collections.SortedList;
using Stack = System.Collections.Stack;

namespace blueControlAPI.Resources.ApiStructs.Progadapt.CmdList
{
    /// <summary>
    /// This is a generated file, please don't edit me!
    /// </summary>
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class MemoryIntern
    {
        public const byte Id = 2;

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class WriteAppData
        {
            /// <see cref="GetCmdCode"/>
            public const byte Id = 0;
            /// <see cref="GetCmdCode"/>
            public const ushort CmdCode = 0x0200;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = ImmutableHashSet.Create(
                AccessLevel.Anyone, AccessLevel.AccessService);

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 2;
                public required ushort ByteOffset { get; init; }
                public required byte[] Data { get; init; }

                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                public int GetBinaryLength()
                {
                    return BinarySize
                                   + this.Data.Length;
                }

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
                    StructHelper.WriteLittleEndian(this.ByteOffset, span.Slice(0, 2));
                    this.Data.AsSpan().CopyTo(span.Slice(2));
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                    bytesRead = span.Length;
                    return CmdData.FromSpan(span);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                    return new CmdData
                    {
                        ByteOffset = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2), true),
                        Data = span.Slice(2).ToArray(),
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) =>
                    CmdData.GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.Default => AccessLevelsDefault,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                    };
                }

                public bool Equals(CmdData? other)
                {
                    return other is not null
                           && (ReferenceEquals(this, other)
                               || (this.ByteOffset == other.ByteOffset
                                   && this.Data.SequenceEqual(other.Data)
                                  )
                              );
                }

                public override int GetHashCode()
                {
                    var hashCode = new HashCode();
                    hashCode.Add(this.ByteOffset);
                    hashCode.AddBytes(this.Data);
                    return hashCode.ToHashCode();
                }

                public override string ToString()
                {
                    var sb = new StringBuilder();
                    sb.Append("CmdData");
                    sb.Append(" { ");
                    if (PrintMembers(sb))
                    {
                        sb.Append(' ');
                    }

                    sb.Append('}');
                    return sb.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
                    builder.Append("ByteOffset = ");
                    builder.Append(this.ByteOffset.ToString());
                    builder.Append(", Data = ");
                    builder.Append(this.Data);
                    return true;
                }

                [SetsRequiredMembers]
                private CmdData(CmdData original)
                {
                    this.ByteOffset = original.ByteOffset;
                    this.Data = original.Data;
                }
            }

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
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
                    if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                    bytesRead = BinarySize;
                    return RespData.FromSpan(span.Slice(0, BinarySize));
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                    return new RespData
                    {
                    };
                }

                public bool Equals(RespData? other)
                {
                    return other is not null
                           && (ReferenceEquals(this, other)
                               || (true
                                  )
                              );
                }

                public override int GetHashCode()
                {
                    var hashCode = new HashCode();
                    return hashCode.ToHashCode();
                }

                public override string ToString()
                {
                    var sb = new StringBuilder();
                    sb.Append("RespData");
                    sb.Append(" { ");
                    if (PrintMembers(sb))
                    {
                        sb.Append(' ');
                    }

                    sb.Append('}');
                    return sb.ToString();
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

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class WriteDeviceData
        {
            /// <see cref="GetCmdCode"/>
            public const byte Id = 1;
            /// <see cref="GetCmdCode"/>
            public const ushort CmdCode = 0x0201;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = ImmutableHashSet.Create(
                AccessLevel.Anyone, AccessLevel.AccessService);

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 2;
                public required ushort ByteOffset { get; init; }
                public required byte[] Data { get; init; }

                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                public int GetBinaryLength()
                {
                    return BinarySize
                                   + this.Data.Length;
                }

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
                    StructHelper.WriteLittleEndian(this.ByteOffset, span.Slice(0, 2));
                    this.Data.AsSpan().CopyTo(span.Slice(2));
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                    bytesRead = span.Length;
                    return CmdData.FromSpan(span);
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                    return new CmdData
                    {
                        ByteOffset = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2), true),
                        Data = span.Slice(2).ToArray(),
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) =>
                    CmdData.GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.Default => AccessLevelsDefault,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                    };
                }

                public bool Equals(CmdData? other)
                {
                    return other is not null
                           && (ReferenceEquals(this, other)
                               || (this.ByteOffset == other.ByteOffset
                                   && this.Data.SequenceEqual(other.Data)
                                  )
                              );
                }

                public override int GetHashCode()
                {
                    var hashCode = new HashCode();
                    hashCode.Add(this.ByteOffset);
                    hashCode.AddBytes(this.Data);
                    return hashCode.ToHashCode();
                }

                public override string ToString()
                {
                    var sb = new StringBuilder();
                    sb.Append("CmdData");
                    sb.Append(" { ");
                    if (PrintMembers(sb))
                    {
                        sb.Append(' ');
                    }

                    sb.Append('}');
                    return sb.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
                    builder.Append("ByteOffset = ");
                    builder.Append(this.ByteOffset.ToString());
                    builder.Append(", Data = ");
                    builder.Append(this.Data);
                    return true;
                }

                [SetsRequiredMembers]
                private CmdData(CmdData original)
                {
                    this.ByteOffset = original.ByteOffset;
                    this.Data = original.Data;
                }
            }

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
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
                    if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                    bytesRead = BinarySize;
                    return RespData.FromSpan(span.Slice(0, BinarySize));
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                    return new RespData
                    {
                    };
                }

                public bool Equals(RespData? other)
                {
                    return other is not null
                           && (ReferenceEquals(this, other)
                               || (true
                                  )
                              );
                }

                public override int GetHashCode()
                {
                    var hashCode = new HashCode();
                    return hashCode.ToHashCode();
                }

                public override string ToString()
                {
                    var sb = new StringBuilder();
                    sb.Append("RespData");
                    sb.Append(" { ");
                    if (PrintMembers(sb))
                    {
                        sb.Append(' ');
                    }

                    sb.Append('}');
                    return sb.ToString();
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

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class ReadAppData
        {
            /// <see cref="GetCmdCode"/>
            public const byte Id = 2;
            /// <see cref="GetCmdCode"/>
            public const ushort CmdCode = 0x0202;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = ImmutableHashSet.Create(
                AccessLevel.Anyone, AccessLevel.AccessService);

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 4;
                public required ushort ByteOffset { get; init; }
                public required ushort NumberOfBytes { get; init; }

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
                    if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
                    StructHelper.WriteLittleEndian(this.ByteOffset, span.Slice(0, 2));
                    StructHelper.WriteLittleEndian(this.NumberOfBytes, span.Slice(2, 2));
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                    bytesRead = BinarySize;
                    return CmdData.FromSpan(span.Slice(0, BinarySize));
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                    return new CmdData
                    {
                        ByteOffset = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2), true),
                        NumberOfBytes = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(2, 2), true),
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) =>
                    CmdData.GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.Default => AccessLevelsDefault,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                    };
                }

                public bool Equals(CmdData? other)
                {
                    return other is not null
                           && (ReferenceEquals(this, other)
                               || (this.ByteOffset == other.ByteOffset
                                   && this.NumberOfBytes == other.NumberOfBytes
                                  )
                              );
                }

                public override int GetHashCode()
                {
                    var hashCode = new HashCode();
                    hashCode.Add(this.ByteOffset);
                    hashCode.Add(this.NumberOfBytes);
                    return hashCode.ToHashCode();
                }

                public override string ToString()
                {
                    var sb = new StringBuilder();
                    sb.Append("CmdData");
                    sb.Append(" { ");
                    if (PrintMembers(sb))
                    {
                        sb.Append(' ');
                    }

                    sb.Append('}');
                    return sb.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
                    builder.Append("ByteOffset = ");
                    builder.Append(this.ByteOffset.ToString());
                    builder.Append(", NumberOfBytes = ");
                    builder.Append(this.NumberOfBytes.ToString());
                    return true;
                }

                [SetsRequiredMembers]
                private CmdData(CmdData original)
                {
                    this.ByteOffset = original.ByteOffset;
                    this.NumberOfBytes = original.NumberOfBytes;
                }
            }

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 0;
                public required byte[] Data { get; init; }

                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                public int GetBinaryLength()
                {
                    return this.Data.Length;
                }

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
                    this.Data.AsSpan().CopyTo(span.Slice(0, span.Length - 0));
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                    bytesRead = span.Length;
                    return RespData.FromSpan(span);
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                    return new RespData
                    {
                        Data = span.Slice(0, span.Length - 0).ToArray(),
                    };
                }

                public bool Equals(RespData? other)
                {
                    return other is not null
                           && (ReferenceEquals(this, other)
                               || (this.Data.SequenceEqual(other.Data)
                                  )
                              );
                }

                public override int GetHashCode()
                {
                    var hashCode = new HashCode();
                    hashCode.AddBytes(this.Data);
                    return hashCode.ToHashCode();
                }

                public override string ToString()
                {
                    var sb = new StringBuilder();
                    sb.Append("RespData");
                    sb.Append(" { ");
                    if (PrintMembers(sb))
                    {
                        sb.Append(' ');
                    }

                    sb.Append('}');
                    return sb.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
                    builder.Append("Data = ");
                    builder.Append(this.Data);
                    return true;
                }

                [SetsRequiredMembers]
                private RespData(RespData original)
                {
                    this.Data = original.Data;
                }
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class ReadDeviceData
        {
            /// <see cref="GetCmdCode"/>
            public const byte Id = 3;
            /// <see cref="GetCmdCode"/>
            public const ushort CmdCode = 0x0203;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = ImmutableHashSet.Create(
                AccessLevel.Anyone, AccessLevel.AccessService);

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 4;
                public required ushort ByteOffset { get; init; }
                public required ushort NumberOfBytes { get; init; }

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
                    if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
                    StructHelper.WriteLittleEndian(this.ByteOffset, span.Slice(0, 2));
                    StructHelper.WriteLittleEndian(this.NumberOfBytes, span.Slice(2, 2));
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                    bytesRead = BinarySize;
                    return CmdData.FromSpan(span.Slice(0, BinarySize));
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                    return new CmdData
                    {
                        ByteOffset = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2), true),
                        NumberOfBytes = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(2, 2), true),
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) =>
                    CmdData.GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.Default => AccessLevelsDefault,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                    };
                }

                public bool Equals(CmdData? other)
                {
                    return other is not null
                           && (ReferenceEquals(this, other)
                               || (this.ByteOffset == other.ByteOffset
                                   && this.NumberOfBytes == other.NumberOfBytes
                                  )
                              );
                }

                public override int GetHashCode()
                {
                    var hashCode = new HashCode();
                    hashCode.Add(this.ByteOffset);
                    hashCode.Add(this.NumberOfBytes);
                    return hashCode.ToHashCode();
                }

                public override string ToString()
                {
                    var sb = new StringBuilder();
                    sb.Append("CmdData");
                    sb.Append(" { ");
                    if (PrintMembers(sb))
                    {
                        sb.Append(' ');
                    }

                    sb.Append('}');
                    return sb.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
                    builder.Append("ByteOffset = ");
                    builder.Append(this.ByteOffset.ToString());
                    builder.Append(", NumberOfBytes = ");
                    builder.Append(this.NumberOfBytes.ToString());
                    return true;
                }

                [SetsRequiredMembers]
                private CmdData(CmdData original)
                {
                    this.ByteOffset = original.ByteOffset;
                    this.NumberOfBytes = original.NumberOfBytes;
                }
            }

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 0;
                public required byte[] Data { get; init; }

                public ushort GetCmdCode()
                {
                    return CmdCode;
                }

                public int GetBinaryLength()
                {
                    return this.Data.Length;
                }

                public void ToSpan(Span<byte> span)
                {
                    if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
                    this.Data.AsSpan().CopyTo(span.Slice(0, span.Length - 0));
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                    bytesRead = span.Length;
                    return RespData.FromSpan(span);
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                    return new RespData
                    {
                        Data = span.Slice(0, span.Length - 0).ToArray(),
                    };
                }

                public bool Equals(RespData? other)
                {
                    return other is not null
                           && (ReferenceEquals(this, other)
                               || (this.Data.SequenceEqual(other.Data)
                                  )
                              );
                }

                public override int GetHashCode()
                {
                    var hashCode = new HashCode();
                    hashCode.AddBytes(this.Data);
                    return hashCode.ToHashCode();
                }

                public override string ToString()
                {
                    var sb = new StringBuilder();
                    sb.Append("RespData");
                    sb.Append(" { ");
                    if (PrintMembers(sb))
                    {
                        sb.Append(' ');
                    }

                    sb.Append('}');
                    return sb.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                    System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
                    builder.Append("Data = ");
                    builder.Append(this.Data);
                    return true;
                }

                [SetsRequiredMembers]
                private RespData(RespData original)
                {
                    this.Data = original.Data;
                }
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class InitializeWithDefaultData
        {
            /// <see cref="GetCmdCode"/>
            public const byte Id = 4;
            /// <see cref="GetCmdCode"/>
            public const ushort CmdCode = 0x0204;

            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = ImmutableHashSet.Create(
                AccessLevel.Anyone, AccessLevel.AccessService);

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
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
                    if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                    bytesRead = BinarySize;
                    return CmdData.FromSpan(span.Slice(0, BinarySize));
                }

                public static CmdData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                    return new CmdData
                    {
                    };
                }

                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) =>
                    CmdData.GetAccessLevelsFor(componentState);

                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                {
                    return componentState switch
                    {
                        ComponentState.Default => AccessLevelsDefault,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                    };
                }

                public bool Equals(CmdData? other)
                {
                    return other is not null
                           && (ReferenceEquals(this, other)
                               || (true
                                  )
                              );
                }

                public override int GetHashCode()
                {
                    var hashCode = new HashCode();
                    return hashCode.ToHashCode();
                }

                public override string ToString()
                {
                    var sb = new StringBuilder();
                    sb.Append("CmdData");
                    sb.Append(" { ");
                    if (PrintMembers(sb))
                    {
                        sb.Append(' ');
                    }

                    sb.Append('}');
                    return sb.ToString();
                }

                private bool PrintMembers(StringBuilder builder)
                {
                	return false;
                }

                private CmdData(CmdData original)
                {
                }
            }

            [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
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
                    if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                    bytesRead = BinarySize;
                    return RespData.FromSpan(span.Slice(0, BinarySize));
                }

                public static RespData FromSpan(ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                    return new RespData
                    {
                    };
                }

                public bool Equals(RespData? other)
                {
                    return other is not null
                           && (ReferenceEquals(this, other)
                               || (true
                                  )
                              );
                }

                public override int GetHashCode()
                {
                    var hashCode = new HashCode();
                    return hashCode.ToHashCode();
                }

                public override string ToString()
                {
                    var sb = new StringBuilder();
                    sb.Append("RespData");
                    sb.Append(" { ");
                    if (PrintMembers(sb))
                    {
                        sb.Append(' ');
                    }

                    sb.Append('}');
                    return sb.ToString();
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
    }
}
