#nullable enable

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.CmdList;

[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class MemoryIntern
{
    public const byte Id = 6;
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class WriteAppData
    {
        public const byte Id = 0;
        public const ushort CmdCode = 0x0600;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create<AccessLevel>(
            AccessLevel.Blaulicht,
            AccessLevel.Backup);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create<AccessLevel>();
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create<AccessLevel>();


        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>
        {
            public const int BinarySize = 0x2;

            /// <summary>Offset</summary>
            public required ushort ByteOffset { get; init; }

            /// <summary>Memory Data</summary>
            public required byte[] Data { get; init; }

            public ushort GetCmdCode()
            {
                return MemoryIntern.WriteAppData.CmdCode;
            }

            public int GetBinaryLength()
            {
                int sizeOfStruct = 0x0;
                sizeOfStruct += 2; // for ByteOffset
                sizeOfStruct += this.Data.Length; // for Data
                return sizeOfStruct;
            }

            public void ToSpan(Span<byte> span)
            {
                int sizeOfStruct = this.GetBinaryLength();
                if (span.Length != sizeOfStruct)
                    throw new ConvertErrorInStructHelper();
                int binaryOffset = 0x0;
                StructHelper.WriteLittleEndian(this.ByteOffset, span[(0 + binaryOffset)..(2 + binaryOffset)]);
                binaryOffset += 2;
                this.Data.AsSpan().CopyTo(span[(0 + binaryOffset)..]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                int messageLen = span.Length;
                if (messageLen < 0x2)
                    throw new ConvertErrorInStructHelper();
                bytesRead = messageLen;
                return CmdData.FromSpan(span);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                int myMessageLen = span.Length;
                if (myMessageLen < 0x2)
                    throw new ConvertErrorInStructHelper();
                int binaryOffset = 0x0;
                CmdData cmdData = new CmdData
                {
                    ByteOffset = StructHelper.ReadAsLittleEndian<ushort>(span[(0 + binaryOffset)..(2 + binaryOffset)], true),
                    Data = span[(2 + binaryOffset)..].ToArray()
                };
                return cmdData;
            }

            IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return CmdData.GetAccessLevelsFor(componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => WriteAppData.AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => WriteAppData.AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => WriteAppData.AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(
                        nameof(componentState),
                        componentState,
                        "Unknown Component State")
                };
            }

            public bool Equals(CmdData? other)
            {
                return other is not null
                    && (ReferenceEquals(this, other)
                        || this.ByteOffset == other.ByteOffset && this.Data.AsSpan().SequenceEqual(other.Data));
            }

            public override int GetHashCode()
            {
                HashCode hashCode = new HashCode();
                hashCode.Add(this.ByteOffset);
                hashCode.AddBytes(this.Data);
                return hashCode.ToHashCode();
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData() : IApiBxpRfFeRespData<RespData>
        {
            public const int BinarySize = 0x0;
            public ushort GetCmdCode()
            {
                return MemoryIntern.WriteAppData.CmdCode;
            }

            public int GetBinaryLength()
            {
                int sizeOfStruct = 0x0;
                return sizeOfStruct;
            }

            public void ToSpan(Span<byte> span)
            {
                int sizeOfStruct = this.GetBinaryLength();
                if (span.Length != sizeOfStruct)
                    throw new ConvertErrorInStructHelper();
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                int messageLen = span.Length;
                if (messageLen < 0x0)
                    throw new ConvertErrorInStructHelper();
                bytesRead = 0x0;
                return RespData.FromSpan(span[..0]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                int myMessageLen = span.Length;
                if (myMessageLen != 0x0)
                    throw new ConvertErrorInStructHelper();
                RespData respData = new RespData();
                return respData;
            }

        }
    }
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReadAppData
    {
        public const byte Id = 2;
        public const ushort CmdCode = 0x0602;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create<AccessLevel>(
            AccessLevel.Blaulicht,
            AccessLevel.Backup);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create<AccessLevel>();
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create<AccessLevel>();


        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>
        {
            public const int BinarySize = 0x4;

            /// <summary>Offset</summary>
            public required ushort ByteOffset { get; init; }

            /// <summary>Number of Bytes to read</summary>
            public required ushort NumberOfBytes { get; init; }

            public ushort GetCmdCode()
            {
                return MemoryIntern.ReadAppData.CmdCode;
            }

            public int GetBinaryLength()
            {
                int sizeOfStruct = 0x4;
                return sizeOfStruct;
            }

            public void ToSpan(Span<byte> span)
            {
                int sizeOfStruct = this.GetBinaryLength();
                if (span.Length != sizeOfStruct)
                    throw new ConvertErrorInStructHelper();
                int binaryOffset = 0x0;
                StructHelper.WriteLittleEndian(this.ByteOffset, span[(0 + binaryOffset)..(2 + binaryOffset)]);
                binaryOffset += 2;
                StructHelper.WriteLittleEndian(this.NumberOfBytes, span[(0 + binaryOffset)..(2 + binaryOffset)]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                int messageLen = span.Length;
                if (messageLen < 0x4)
                    throw new ConvertErrorInStructHelper();
                bytesRead = 0x4;
                return CmdData.FromSpan(span[..0x4]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                int myMessageLen = span.Length;
                if (myMessageLen != 0x4)
                    throw new ConvertErrorInStructHelper();
                int binaryOffset = 0x0;
                CmdData cmdData = new CmdData
                {
                    ByteOffset = StructHelper.ReadAsLittleEndian<ushort>(span[(0 + binaryOffset)..(2 + binaryOffset)], true),
                    NumberOfBytes = StructHelper.ReadAsLittleEndian<ushort>(span[(2 + binaryOffset)..(4 + binaryOffset)], true)
                };
                return cmdData;
            }

            IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return CmdData.GetAccessLevelsFor(componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => ReadAppData.AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => ReadAppData.AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => ReadAppData.AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(
                        nameof(componentState),
                        componentState,
                        "Unknown Component State")
                };
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiBxpRfFeRespData<RespData>
        {
            public const int BinarySize = 0x0;

            /// <summary>Memory Data</summary>
            public required byte[] Data { get; init; }

            public ushort GetCmdCode()
            {
                return MemoryIntern.ReadAppData.CmdCode;
            }

            public int GetBinaryLength()
            {
                int sizeOfStruct = 0x0;
                sizeOfStruct += this.Data.Length; // for Data
                return sizeOfStruct;
            }

            public void ToSpan(Span<byte> span)
            {
                int sizeOfStruct = this.GetBinaryLength();
                if (span.Length != sizeOfStruct)
                    throw new ConvertErrorInStructHelper();
                int binaryOffset = 0x0;
                this.Data.AsSpan().CopyTo(span[(0 + binaryOffset)..]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                int messageLen = span.Length;
                if (messageLen < 0x0)
                    throw new ConvertErrorInStructHelper();
                bytesRead = messageLen;
                return RespData.FromSpan(span);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                int myMessageLen = span.Length;
                if (myMessageLen < 0x0)
                    throw new ConvertErrorInStructHelper();
                RespData respData = new RespData
                {
                    Data = span[(0)..].ToArray()
                };
                return respData;
            }

            public bool Equals(RespData? other)
            {
                return other is not null
                    && (ReferenceEquals(this, other) || this.Data.AsSpan().SequenceEqual(other.Data));
            }

            public override int GetHashCode()
            {
                HashCode hashCode = new HashCode();
                hashCode.AddBytes(this.Data);
                return hashCode.ToHashCode();
            }
        }
    }
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class InitializeWithDefaultData
    {
        public const byte Id = 3;
        public const ushort CmdCode = 0x0603;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = ImmutableHashSet.Create<AccessLevel>(
            AccessLevel.Blaulicht,
            AccessLevel.Backup);
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = ImmutableHashSet.Create<AccessLevel>();
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = ImmutableHashSet.Create<AccessLevel>();


        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData() : IApiBxpRfFeCmdData<CmdData>
        {
            public const int BinarySize = 0x0;
            public ushort GetCmdCode()
            {
                return MemoryIntern.InitializeWithDefaultData.CmdCode;
            }

            public int GetBinaryLength()
            {
                int sizeOfStruct = 0x0;
                return sizeOfStruct;
            }

            public void ToSpan(Span<byte> span)
            {
                int sizeOfStruct = this.GetBinaryLength();
                if (span.Length != sizeOfStruct)
                    throw new ConvertErrorInStructHelper();
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                int messageLen = span.Length;
                if (messageLen < 0x0)
                    throw new ConvertErrorInStructHelper();
                bytesRead = 0x0;
                return CmdData.FromSpan(span[..0]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                int myMessageLen = span.Length;
                if (myMessageLen != 0x0)
                    throw new ConvertErrorInStructHelper();
                CmdData cmdData = new CmdData();
                return cmdData;
            }

            IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return CmdData.GetAccessLevelsFor(componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => InitializeWithDefaultData.AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => InitializeWithDefaultData.AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => InitializeWithDefaultData.AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(
                        nameof(componentState),
                        componentState,
                        "Unknown Component State")
                };
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData() : IApiBxpRfFeRespData<RespData>
        {
            public const int BinarySize = 0x0;
            public ushort GetCmdCode()
            {
                return MemoryIntern.InitializeWithDefaultData.CmdCode;
            }

            public int GetBinaryLength()
            {
                int sizeOfStruct = 0x0;
                return sizeOfStruct;
            }

            public void ToSpan(Span<byte> span)
            {
                int sizeOfStruct = this.GetBinaryLength();
                if (span.Length != sizeOfStruct)
                    throw new ConvertErrorInStructHelper();
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                int messageLen = span.Length;
                if (messageLen < 0x0)
                    throw new ConvertErrorInStructHelper();
                bytesRead = 0x0;
                return RespData.FromSpan(span[..0]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                int myMessageLen = span.Length;
                if (myMessageLen != 0x0)
                    throw new ConvertErrorInStructHelper();
                RespData respData = new RespData();
                return respData;
            }

        }
    }
}
