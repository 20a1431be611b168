/*
 * Describes the door-state-detection block of the DeviceDataZylinder21 image, bytes 463 up to 495.
 * It holds a single 32-byte reserved field and the same access-level sets as the other sections.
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
    internal static class DoorStateDetectionConfig
    {
        /// <summary>
        /// Matches the default dataStartsAt, so GetReservedFrom slices [0..32] of a section-only
        /// span. 463 is WirelessConfig's _EndOffset.
        /// </summary>
        public const ushort _StartOffset = 463;
        /// <summary>
        /// Same six sets, with the same members, as in every other section of this class.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.Hersteller, AccessLevel.FertigungsAnlage, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.Hersteller, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.Hersteller, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];

        /// <summary>
        /// 0x1CF is 463, the section start, so this field covers the whole 32-byte section and its
        /// getter returns all of it as an Array32.
        /// </summary>
        public const ushort Reserved = 0x1CF;
        public const ushort Reserved_Length = 32;
        /// <summary>
        /// reserviert
        /// </summary>
        /// <returns>The raw value of Reserved</returns>
        public static Array32 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 463) => Array32.FromSpan(data[(Reserved - dataStartsAt) .. (Reserved - dataStartsAt + Reserved_Length)]);

        /// <summary>
        /// The minimum offset
        /// </summary>
        public const ushort _EndOffset = 495;

        /// <summary>
        /// the length if this struct in bytes
        /// </summary>
        public const ushort _Length = 32;
    }
}
