/*
 * Describes door command 33287, which sends a 4-byte payload of two little-endian ushort values
 * and receives an empty response. CmdData writes TestCounter and then AdditionalFlags in ToSpan
 * and reads them back from the same offsets in FromSpan, while RespData only checks that spans are
 * empty. All three access level sets are empty, so GetAccessLevelsFor returns an empty set for
 * each known component state and throws for any other value.
 */
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class HardwareETB
{
    /// <summary>
    ///     Импульсные тестовые испытания высота /напряжение
    /// </summary>
    internal static class RfTestVnNew
    {
        public const byte Id = 7;
        public const ushort CmdCode = 33287;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];

        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            /// <summary>
            /// Two ushort fields of 2 bytes each, packed with no padding.
            /// </summary>
            public const int BinarySize = 4;

            public required ushort TestCounter { get; init; }

            public required ushort AdditionalFlags { get; init; }

            public ushort GetCmdCode() => CmdCode;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                // Example: TestCounter 5 and AdditionalFlags 0x0102 are written as the bytes 05 00
                // 02 01.
                StructHelper.WriteLittleEndian<ushort>(TestCounter, span.Slice(0, 2));
                StructHelper.WriteLittleEndian<ushort>(AdditionalFlags, span.Slice(2, 2));
            }

            /// <summary>
            /// Accepts a longer buffer, parses its first 4 bytes and reports 4 consumed, so the
            /// caller can continue after them.
            /// </summary>
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                // Exactly 4 bytes are required here, so both 2-byte slices stay in range.
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                // The field offsets mirror ToSpan, so encoding and then decoding gives back equal
                // values.
                return new CmdData
                {
                    TestCounter = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2), true),
                    AdditionalFlags = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(2, 2), true),
                };
            }

            /// <summary>
            /// The interface call forwards to the static method, so per-instance and per-type
            /// lookups agree.
            /// </summary>
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState) =>
                GetAccessLevelsFor(componentState);

            /// <inheritdoc />
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) =>
                componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };
        }

        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            /// <summary>
            /// The response has no payload, so its encoding and decoding only check for an empty
            /// span.
            /// </summary>
            public const int BinarySize = 0;

            public ushort GetCmdCode() => CmdCode;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            /// <summary>
            /// Reports 0 bytes read; any input beyond that stays unread.
            /// </summary>
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new RespData();
            }
        }
    }
}
