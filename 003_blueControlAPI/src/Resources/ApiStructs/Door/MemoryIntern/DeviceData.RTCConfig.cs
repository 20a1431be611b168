/*
 * Describes the RTC block of the DeviceDataZylinder21 image, bytes 327 up to 363: one two-byte
 * interrupt time followed by 34 reserved bytes. Each getter slices the caller's span at the
 * field's absolute offset minus dataStartsAt.
 */
using System.Collections.Immutable;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern;

internal static partial class DeviceDataZylinder21 
{
    /// <summary>
    /// Sits between RFConfig and SIOConfig in the image layout.
    /// </summary>
    internal static class RTCConfig
    {
        /// <summary>
        /// 327 is RFConfig's _EndOffset and the default dataStartsAt. A span of the full image
        /// needs dataStartsAt = 0 instead.
        /// </summary>
        public const ushort _StartOffset = 327;
        /// <summary>
        /// The access-level sets are identical to those of the other sections.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.Hersteller, AccessLevel.FertigungsAnlage, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.Hersteller, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.Hersteller, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];

        /// <summary>
        /// 0x147 is 327, so InterruptTime is slice [0..2] by default. As a raw ushort the interval
        /// is at most 65535 seconds.
        /// </summary>
        public const ushort InterruptTime = 0x147;
        public const ushort InterruptTime_Length = 2;
        /// <summary>
        /// Interruptzeit des RTC in Sekunden. Zeit in der bei Batteriebetreb der RTC läuft (Low Power mode)
        /// </summary>
        /// <returns>The raw value of InterruptTime</returns>
        public static ushort GetInterruptTimeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 327) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(InterruptTime - dataStartsAt) .. (InterruptTime - dataStartsAt + InterruptTime_Length)], true);

        /// <summary>
        /// 0x149 is 329, and 329 + 34 = 363, the section's _EndOffset. That gives _Length 36 = 2 +
        /// 34.
        /// </summary>
        public const ushort Reserved = 0x149;
        public const ushort Reserved_Length = 34;
        /// <summary>
        /// reserviert
        /// </summary>
        /// <returns>The raw value of Reserved</returns>
        public static Array34 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 327) => Array34.FromSpan(data[(Reserved - dataStartsAt) .. (Reserved - dataStartsAt + Reserved_Length)]);

        /// <summary>
        /// The minimum offset
        /// </summary>
        public const ushort _EndOffset = 363;

        /// <summary>
        /// the length if this struct in bytes
        /// </summary>
        public const ushort _Length = 36;
    }
}
