using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Progadapt;
using blueControlAPI.Resources.ApiStructs.Progadapt.Access;
using System.CodeDom.Compiler;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;

#pragma warning disable CS0219 // Variable is assigned but its value is never used

#nullable enable

namespace blueControlAPI.Resources.ApiStructs.Progadapt.CmdList
{
    /// <summary>
    /// Generated API structure for command ???&quot;LLMcu&quot;??? module (0x86).
    /// </summary>
    [GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class LLMcu
    {
        public const byte Id = 0x86;

        /// <summary>
        /// Generated API structure for command ???&quot;GetMcuInfos&quot;??? module.
        /// </summary>
        [GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class GetMcuInfos
        {
            public const byte Id = 0x01;
            public const ushort CmdCode = 0x8601;
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = ImmutableHashSet.Create(AccessLevel.Admin);

            /// <summary>
            /// Generated API structure for command ???&quot;GetMcuInfos&quot;??? data sended by host.
            /// </summary>
            [GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 0;

                private Type EqualityContract => typeof(CmdData);

                /// <summary>
                /// Returns command code (first two byte send by host)
                /// </summary>
                public ushort GetCmdCode()
                    => CmdCode;

                /// <summary>
                /// Returns length of binary message in bytes for given binary serializer
                /// </summary>
                public int GetBinaryLength()
                    => BinarySize;

                /// <summary>
                /// Converts data struct into byte array
                /// </summary>
                public void ToSpan(System.Span<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();
                }

                /// <summary>
                /// Creates and fills new instance with data from given byte array
                /// </summary>
                public static CmdData FromSpan(System.ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                        throw new ConvertErrorInStructHelper();

                    //	checksum calculation - no checksum

                    bytesRead = BinarySize;

                    return FromSpan(span[..BinarySize]);
                }

                /// <summary>
                /// Creates and fills new instance with data from given byte array
                /// </summary>
                public static CmdData FromSpan(System.ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();

                    //	checksum calculation - no checksum

                    var data = new CmdData()
                    {
                    };

                    return data;
                }

                /// <summary>
                /// Returns required access levels component state for Progadapt
                /// </summary>
                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState)
                    => GetAccessLevelsFor(componentState);

                /// <summary>
                /// Returns required access levels component state for Progadapt
                /// </summary>
                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                    => componentState switch
                    {
                        ComponentState.Online => AccessLevelsDefault,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                    };
            }

            /// <summary>
            /// Generated API structure for command ???&quot;GetMcuInfos&quot;??? response data.
            /// </summary>
            [GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 19;

                required public uint McuIdcode { get; init; }

                required public uint McuUid0 { get; init; }

                required public uint McuUid1 { get; init; }

                required public uint McuUid2 { get; init; }

                required public ushort McuFlashSize { get; init; }

                required public byte McuRdpByte { get; init; }

                private Type EqualityContract => typeof(RespData);

                /// <summary>
                /// Returns command code (first two byte send by host)
                /// </summary>
                public ushort GetCmdCode()
                    => CmdCode;

                /// <summary>
                /// Returns length of binary message in bytes for given binary serializer
                /// </summary>
                public int GetBinaryLength()
                    => BinarySize;

                /// <summary>
                /// Converts data struct into byte array
                /// </summary>
                public void ToSpan(System.Span<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();

                    StructHelper.WriteLittleEndian((uint)McuIdcode, span.Slice(0, 4));

                    StructHelper.WriteLittleEndian((uint)McuUid0, span.Slice(4, 4));

                    StructHelper.WriteLittleEndian((uint)McuUid1, span.Slice(8, 4));

                    StructHelper.WriteLittleEndian((uint)McuUid2, span.Slice(12, 4));

                    StructHelper.WriteLittleEndian((ushort)McuFlashSize, span.Slice(16, 2));

                    StructHelper.WriteLittleEndian((byte)McuRdpByte, span.Slice(18, 1));

                    //  checksum calulation
                    //  no calculation
                }

                /// <summary>
                /// Creates and fills new instance with data from given byte array
                /// </summary>
                public static RespData FromSpan(System.ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                        throw new ConvertErrorInStructHelper();

                    //  checksum check
                    //  no checksum
                    bytesRead = BinarySize;

                    return FromSpan(span[..BinarySize]);
                }

                /// <summary>
                /// Creates and fills new instance with data from given byte array
                /// </summary>
                public static RespData FromSpan(System.ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();

                    //  checksum calculation
                    //  no checksum

                    var data = new RespData()
                    {
                        McuIdcode = (uint)StructHelper.ReadAsLittleEndian<uint>(span.Slice(0, 4), isUnsigned: true),
                        McuUid0 = (uint)StructHelper.ReadAsLittleEndian<uint>(span.Slice(4, 4), isUnsigned: true),
                        McuUid1 = (uint)StructHelper.ReadAsLittleEndian<uint>(span.Slice(8, 4), isUnsigned: true),
                        McuUid2 = (uint)StructHelper.ReadAsLittleEndian<uint>(span.Slice(12, 4), isUnsigned: true),
                        McuFlashSize = (ushort)StructHelper.ReadAsLittleEndian<ushort>(span.Slice(16, 2), isUnsigned: true),
                        McuRdpByte = (byte)StructHelper.ReadAsLittleEndian<byte>(span.Slice(18, 1), isUnsigned: true),
                    };

                    return data;
                }
            }
        }

        /// <summary>
        /// Generated API structure for command ???&quot;EnableLsco&quot;??? module.
        /// </summary>
        [GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class EnableLsco
        {
            public const byte Id = 0x02;
            public const ushort CmdCode = 0x8602;
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = ImmutableHashSet.Create(AccessLevel.Admin);

            /// <summary>
            /// Generated API structure for command ???&quot;EnableLsco&quot;??? data sended by host.
            /// </summary>
            [GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 1;

                required public byte mode { get; init; }

                private Type EqualityContract => typeof(CmdData);

                /// <summary>
                /// Returns command code (first two byte send by host)
                /// </summary>
                public ushort GetCmdCode()
                    => CmdCode;

                /// <summary>
                /// Returns length of binary message in bytes for given binary serializer
                /// </summary>
                public int GetBinaryLength()
                    => BinarySize;

                /// <summary>
                /// Converts data struct into byte array
                /// </summary>
                public void ToSpan(System.Span<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();

                    StructHelper.WriteLittleEndian((byte)mode, span.Slice(0, 1));

                    //  checksum calulation
                    //  no calculation
                }

                /// <summary>
                /// Creates and fills new instance with data from given byte array
                /// </summary>
                public static CmdData FromSpan(System.ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                        throw new ConvertErrorInStructHelper();

                    //  checksum check
                    //  no checksum
                    bytesRead = BinarySize;

                    return FromSpan(span[..BinarySize]);
                }

                /// <summary>
                /// Creates and fills new instance with data from given byte array
                /// </summary>
                public static CmdData FromSpan(System.ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();

                    //  checksum calculation
                    //  no checksum

                    var data = new CmdData()
                    {
                        mode = (byte)StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), isUnsigned: true),
                    };

                    return data;
                }

                /// <summary>
                /// Returns required access levels component state for Progadapt
                /// </summary>
                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState)
                    => GetAccessLevelsFor(componentState);

                /// <summary>
                /// Returns required access levels component state for Progadapt
                /// </summary>
                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                    => componentState switch
                    {
                        ComponentState.Online => AccessLevelsDefault,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                    };
            }

            /// <summary>
            /// Generated API structure for command ???&quot;EnableLsco&quot;??? response data.
            /// </summary>
            [GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 0;

                private Type EqualityContract => typeof(RespData);

                /// <summary>
                /// Returns command code (first two byte send by host)
                /// </summary>
                public ushort GetCmdCode()
                    => CmdCode;

                /// <summary>
                /// Returns length of binary message in bytes for given binary serializer
                /// </summary>
                public int GetBinaryLength()
                    => BinarySize;

                /// <summary>
                /// Converts data struct into byte array
                /// </summary>
                public void ToSpan(System.Span<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();
                }

                /// <summary>
                /// Creates and fills new instance with data from given byte array
                /// </summary>
                public static RespData FromSpan(System.ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                        throw new ConvertErrorInStructHelper();

                    //	checksum calculation - no checksum

                    bytesRead = BinarySize;

                    return FromSpan(span[..BinarySize]);
                }

                /// <summary>
                /// Creates and fills new instance with data from given byte array
                /// </summary>
                public static RespData FromSpan(System.ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();

                    //	checksum calculation - no checksum

                    var data = new RespData()
                    {
                    };

                    return data;
                }
            }
        }

        /// <summary>
        /// Generated API structure for command ???&quot;MeasureTemperature&quot;??? module.
        /// </summary>
        [GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal static class MeasureTemperature
        {
            public const byte Id = 0x03;
            public const ushort CmdCode = 0x8603;
            public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = ImmutableHashSet.Create(AccessLevel.Admin);

            /// <summary>
            /// Generated API structure for command ???&quot;MeasureTemperature&quot;??? data sended by host.
            /// </summary>
            [GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
            {
                public const int BinarySize = 0;

                private Type EqualityContract => typeof(CmdData);

                /// <summary>
                /// Returns command code (first two byte send by host)
                /// </summary>
                public ushort GetCmdCode()
                    => CmdCode;

                /// <summary>
                /// Returns length of binary message in bytes for given binary serializer
                /// </summary>
                public int GetBinaryLength()
                    => BinarySize;

                /// <summary>
                /// Converts data struct into byte array
                /// </summary>
                public void ToSpan(System.Span<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();
                }

                /// <summary>
                /// Creates and fills new instance with data from given byte array
                /// </summary>
                public static CmdData FromSpan(System.ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                        throw new ConvertErrorInStructHelper();

                    //	checksum calculation - no checksum

                    bytesRead = BinarySize;

                    return FromSpan(span[..BinarySize]);
                }

                /// <summary>
                /// Creates and fills new instance with data from given byte array
                /// </summary>
                public static CmdData FromSpan(System.ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();

                    //	checksum calculation - no checksum

                    var data = new CmdData()
                    {
                    };

                    return data;
                }

                /// <summary>
                /// Returns required access levels component state for Progadapt
                /// </summary>
                IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState)
                    => GetAccessLevelsFor(componentState);

                /// <summary>
                /// Returns required access levels component state for Progadapt
                /// </summary>
                public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                    => componentState switch
                    {
                        ComponentState.Online => AccessLevelsDefault,
                        _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                    };
            }

            /// <summary>
            /// Generated API structure for command ???&quot;MeasureTemperature&quot;??? response data.
            /// </summary>
            [GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
            internal sealed record RespData : IApiProgadaptRespData<RespData>
            {
                public const int BinarySize = 1;

                required public sbyte temperatur { get; init; }

                private Type EqualityContract => typeof(RespData);

                /// <summary>
                /// Returns command code (first two byte send by host)
                /// </summary>
                public ushort GetCmdCode()
                    => CmdCode;

                /// <summary>
                /// Returns length of binary message in bytes for given binary serializer
                /// </summary>
                public int GetBinaryLength()
                    => BinarySize;

                /// <summary>
                /// Converts data struct into byte array
                /// </summary>
                public void ToSpan(System.Span<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();

                    StructHelper.WriteLittleEndian((sbyte)temperatur, span.Slice(0, 1));

                    //  checksum calulation
                    //  no calculation
                }

                /// <summary>
                /// Creates and fills new instance with data from given byte array
                /// </summary>
                public static RespData FromSpan(System.ReadOnlySpan<byte> span, out int bytesRead)
                {
                    if (span.Length < BinarySize)
                        throw new ConvertErrorInStructHelper();

                    //  checksum check
                    //  no checksum
                    bytesRead = BinarySize;

                    return FromSpan(span[..BinarySize]);
                }

                /// <summary>
                /// Creates and fills new instance with data from given byte array
                /// </summary>
                public static RespData FromSpan(System.ReadOnlySpan<byte> span)
                {
                    if (span.Length != BinarySize)
                        throw new ConvertErrorInStructHelper();

                    //  checksum calculation
                    //  no checksum

                    var data = new RespData()
                    {
                        temperatur = (sbyte)StructHelper.ReadAsLittleEndian<sbyte>(span.Slice(0, 1), isUnsigned: false),
                    };

                    return data;
                }
            }
        }
    }
}
