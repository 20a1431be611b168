/*
 * Describes the wireless block of the DeviceDataZylinder21 image, bytes 431 up to 463. It holds
 * one 32-byte reserved field and the same access-level sets as the other sections.
 */
using System.Collections.Immutable;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern;

internal static partial class DeviceDataZylinder21 
{
    /// <summary>
    /// Has no numeric fields, only the reserved block and the bounds constants.
    /// </summary>
    internal static class WirelessConfig
    {
        /// <summary>
        /// 431 is TransponderTestConfig's _EndOffset. DoorStateDetectionConfig starts at this
        /// section's end, 463.
        /// </summary>
        public const ushort _StartOffset = 431;
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.Hersteller, AccessLevel.FertigungsAnlage, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.Hersteller, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.Hersteller, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];

        /// <summary>
        /// 0x1AF is 431, so the reserved field spans the whole section. By default GetReservedFrom
        /// returns slice [0..32] as an Array32.
        /// </summary>
        public const ushort Reserved = 0x1AF;
        public const ushort Reserved_Length = 32;
        /// <summary>
        /// reserviert
        /// </summary>
        /// <returns>The raw value of Reserved</returns>
        public static Array32 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 431) => Array32.FromSpan(data[(Reserved - dataStartsAt) .. (Reserved - dataStartsAt + Reserved_Length)]);

        /// <summary>
        /// The minimum offset
        /// </summary>
        public const ushort _EndOffset = 463;

        /// <summary>
        /// the length if this struct in bytes
        /// </summary>
        public const ushort _Length = 32;
    }
}
