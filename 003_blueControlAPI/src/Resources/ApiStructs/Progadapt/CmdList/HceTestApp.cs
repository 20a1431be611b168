#nullable enable
using System.Collections.Immutable;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Progadapt.Access;

namespace blueControlAPI.Resources.ApiStructs.Progadapt.CmdList;

/// <summary>
/// Commands for configuring the HCE-Test application that are available over Progadapt.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class HceTestApp
{
    /// <summary>
    /// The ID of this command group.
    /// </summary>
    public const byte Id = 0x22;
    
    /// <summary>
    /// Reads data from the loopback file, which can be configured using WriteLoopbackFile.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReadLoopbackFile
    {
        /// <summary>
        /// The command ID of the command.
        /// </summary>
        public  const byte Id = 0x01;
        /// <summary>
        /// The full command code of the command.
        /// </summary>
        public  const ushort CmdCode = 0x2201;
        
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = ImmutableHashSet.Create<AccessLevel>([
            AccessLevel.EditSystem
        ]);
        
        /// <summary>
        /// The data of the command with type information to identify it.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
        {
            /// <summary>
            /// The Offset of bytes to be read from the loopback file.
            /// </summary>
            public required UInt32 Offset { get; init; }
            /// <summary>
            /// The number of bytes to be read from the loopback file.
            /// </summary>
            public required UInt32 Length { get; init; }

            /// <summary>
            /// The size of the command data if serialized in little endian (without any headers).
            /// </summary>
            public const int BinarySize = 8;

            public ushort GetCmdCode() => CmdCode;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                StructHelper.WriteLittleEndian(Offset, span.Slice(0, 4));
                StructHelper.WriteLittleEndian(Length, span.Slice(4, 4));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                
                return new CmdData
                {
                    Offset = (UInt32)StructHelper.ReadAsLittleEndian<UInt32>(span.Slice(0, sizeof(UInt32)), true),
                    Length = (UInt32)StructHelper.ReadAsLittleEndian<UInt32>(span.Slice(4, sizeof(UInt32)), true)
                };
            }
            
            IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.Default => AccessLevelsDefault,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }
        }

        
        /// <summary>
        /// The data from the card to the PC.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiProgadaptRespData<RespData>
        {
            public required Byte[] Data { get; init; }

            //8 bit types are encoded in big-endian.
            /// <summary>
            /// The size of the command data if serialized in little endian (without any headers).
            /// </summary>
            public const int BinarySize = 0;

            public ushort GetCmdCode() => CmdCode;

            public int GetBinaryLength() => Data.Length;
            
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength())
                    throw new ConvertErrorInStructHelper();

                Data.AsSpan()
                    .CopyTo(span.Slice(0 * sizeof(Byte)));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = span.Length;
                return FromSpan(span);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new RespData
                {
                    Data = span.Slice(0).ToArray()
                };
            }

            public bool Equals(RespData? other)
            {
                return other is not null
                    && (ReferenceEquals(this, other) || Data.AsSpan().SequenceEqual(other.Data));
            }

            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.AddBytes(Data);
                return hash.ToHashCode();
            }
        }
    }
    
    /// <summary>
    /// Writes data to the loopback file.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class WriteLoopbackFile
    {
        /// <summary>
        /// The command ID of the command.
        /// </summary>
        public  const byte Id = 0x02;
        /// <summary>
        /// The full command code of the command.
        /// </summary>
        public  const ushort CmdCode = 0x2202;
        
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = ImmutableHashSet.Create<AccessLevel>([
            AccessLevel.EditSystem
        ]);
        
        /// <summary>
        /// The data of the command with type information to identify it.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
        {
            /// <summary>
            /// The offset of bytes where the data should be written in the loopback file.
            /// </summary>
            public required UInt32 Offset { get; init; }
            public required Byte[] Data { get; init; }

            //8 bit types are encoded in big-endian.
            /// <summary>
            /// The size of the command data if serialized in little endian (without any headers).
            /// </summary>
            public const int BinarySize = 4;

            public ushort GetCmdCode() => CmdCode;

            public int GetBinaryLength() => 4 + Data.Length;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength())
                    throw new ConvertErrorInStructHelper();

                StructHelper.WriteLittleEndian(Offset, span.Slice(0, 4));

                Data.AsSpan()
                    .CopyTo(span.Slice(4 + 0 * sizeof(Byte)));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = span.Length;
                return FromSpan(span);
            }
            
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new CmdData
                {
                    Offset = (UInt32)StructHelper.ReadAsLittleEndian<UInt32>(span.Slice(0, sizeof(UInt32)), true),
                    Data = span.Slice(4).ToArray()
                };
            }
            
            IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState) => GetAccessLevelsFor(componentState);
            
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
                    && (ReferenceEquals(this, other) || (Offset == other.Offset && Data.AsSpan().SequenceEqual(other.Data)));
            }

            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.Add(Offset);
                hash.AddBytes(Data);
                return hash.ToHashCode();
            }
        }

        
        [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiProgadaptRespData<RespData>
        {
            //8 bit types are encoded in big-endian.
            /// <summary>
            /// The size of the command data if serialized in little endian (without any headers).
            /// </summary>
            public const int BinarySize = 0;

            public ushort GetCmdCode() => CmdCode;

            public int GetBinaryLength() => 0;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 0)
                    throw new ConvertErrorInStructHelper();
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = 0;
                return FromSpan(span.Slice(0, 0));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new RespData
                {

                };
            }
        }
    }
}
