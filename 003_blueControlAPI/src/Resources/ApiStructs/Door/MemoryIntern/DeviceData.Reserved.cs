/*
 * Describes the last block of the DeviceDataZylinder21 image, bytes 495 up to 512, which is
 * reserved throughout. With it, the sections cover the 512-byte image from HardwareInfos at 0 up
 * to here.
 */
using System.Collections.Immutable;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern;

internal static partial class DeviceDataZylinder21 
{
    /// <summary>
    /// The class is named Reserved, and C# forbids a member with the same name as its enclosing
    /// type, so the field is called Reserved_ and its getter GetReserved_From.
    /// </summary>
    internal static class Reserved
    {
        /// <summary>
        /// The same value as DoorStateDetectionConfig's _EndOffset and the default dataStartsAt.
        /// </summary>
        public const ushort _StartOffset = 495;
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.Hersteller, AccessLevel.FertigungsAnlage, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.Hersteller, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.Hersteller, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];

        /// <summary>
        /// 0x1EF is 495, the section start, so the slice is [0..17] by default and ends at byte 512
        /// of the image.
        /// </summary>
        public const ushort Reserved_ = 0x1EF;
        public const ushort Reserved__Length = 17;
        /// <summary>
        /// reserviert
        /// </summary>
        /// <returns>The raw value of Reserved_</returns>
        public static Array17 GetReserved_From(ReadOnlySpan<byte> data, int dataStartsAt = 495) => Array17.FromSpan(data[(Reserved_ - dataStartsAt) .. (Reserved_ - dataStartsAt + Reserved__Length)]);

        /// <summary>
        /// The minimum offset
        /// </summary>
        public const ushort _EndOffset = 512;

        /// <summary>
        /// the length if this struct in bytes
        /// </summary>
        public const ushort _Length = 17;
    }
}
