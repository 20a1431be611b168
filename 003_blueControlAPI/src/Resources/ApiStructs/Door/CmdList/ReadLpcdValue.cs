/*
 * Describes door command 33289, which sends no payload and receives a fixed 90-byte response
 * holding LPCD values and an MCU temperature. CmdData only checks that spans are empty. RespData
 * maps its four fields to fixed offsets in little-endian order, and ToSpan and FromSpan use the
 * same layout, so encoding and then decoding gives back equal values. The access level sets are
 * all empty, so GetAccessLevelsFor returns an empty set for each of the three known component
 * states.
 */
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

internal static partial class HardwareETB
{
    /// <summary>
    ///     Считывание агрегированных значений LPCD от дверного контроллера lock_manager.
    /// </summary>
    internal static class ReadLpcdValue
    {
        public const byte Id = 9;
        public const ushort CmdCode = 33289;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];

        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;

            public ushort GetCmdCode() => CmdCode;

            public int GetBinaryLength() => BinarySize;

            /// <summary>
            /// With an empty payload, the only check is that the target span is empty.
            /// </summary>
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            /// <summary>
            /// With BinarySize 0 the slice is empty and bytesRead is 0, so all input bytes stay
            /// unread.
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
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                return new CmdData();
            }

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

        /// <summary>
        ///     Ответ дверного контроллера с агрегированными значениями LPCD.
        /// </summary>
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            /// <summary>
            /// 90 = 2 (average) + 4 (temperature) + 64 + 20 bytes; BinarySize must change together
            /// with the offsets in ToSpan and FromSpan.
            /// </summary>
            public const int BinarySize = 90;

            public required ushort LpcdAverageWithoutTransponder { get; init; }

            public required int MCUTemperature { get; init; }

            /// <summary>
            /// Occupies bytes 6 to 69 of the payload.
            /// </summary>
            public required Array64 LpcdValueWithoutTransponder { get; init; }

            /// <summary>
            /// Occupies bytes 70 to 89, the last 20 bytes of the payload.
            /// </summary>
            public required Array20 LpcdValueWithTransponder { get; init; }

            public ushort GetCmdCode() => CmdCode;

            public int GetBinaryLength() => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                // Offsets follow field order with no padding (bytes 0-1, 2-5, 6-69 and 70-89) and
                // end exactly at BinarySize.
                StructHelper.WriteLittleEndian<ushort>(LpcdAverageWithoutTransponder, span.Slice(0, 2));
                StructHelper.WriteLittleEndian<int>(MCUTemperature, span.Slice(2, 4));
                LpcdValueWithoutTransponder.ToSpan(span.Slice(6, 64));
                LpcdValueWithTransponder.ToSpan(span.Slice(70, 20));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                // Longer input is allowed here: only the first 90 bytes are parsed and bytesRead
                // is 90, so callers advance by that amount.
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                // Unlike the overload above, this one demands exactly 90 bytes, so every slice
                // below stays in range.
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                // The reads mirror the writes in ToSpan field by field; StructHelper gets true as
                // its second argument for the ushort and false for the int.
                return new RespData
                {
                    LpcdAverageWithoutTransponder = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0, 2), true),
                    MCUTemperature = StructHelper.ReadAsLittleEndian<int>(span.Slice(2, 4), false),
                    LpcdValueWithoutTransponder = Array64.FromSpan(span.Slice(6, 64)),
                    LpcdValueWithTransponder = Array20.FromSpan(span.Slice(70, 20)),
                };
            }
        }
    }
}
