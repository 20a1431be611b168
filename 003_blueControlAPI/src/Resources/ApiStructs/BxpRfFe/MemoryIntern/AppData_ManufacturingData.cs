using System.CodeDom.Compiler;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Types;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.MemoryIntern;

[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static partial class AppData
{
    internal static class ManufacturingData
    {
        public const ushort _StartOffset = 0;
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public const ushort Reserved1 = 0;
        public const ushort Reserved1_Length = 356;
        public const ushort ProductName = 356;
        public const ushort ProductName_Length = 64;
        public const ushort Reserved2 = 420;
        public const ushort Reserved2_Length = 3;
        public const ushort LANBENEX = 423;
        public const ushort LANBENEX_Length = 4;
        public const ushort Reserved3 = 427;
        public const ushort Reserved3_Length = 6;
        public const ushort ProgTimeUtc = 433;
        public const ushort ProgTimeUtc_Length = 12;
        public const ushort ProgSoftwareVersion = 445;
        public const ushort ProgSoftwareVersion_Length = 3;
        public const ushort ProgSoftwareAdditionalInfos = 448;
        public const ushort ProgSoftwareAdditionalInfos_Length = 3;
        public const ushort ProgSoftwareFlag = 451;
        public const ushort ProgSoftwareFlag_Length = 1;
        public const ushort Reserved4 = 452;
        public const ushort Reserved4_Length = 57;
        public const ushort _EndOffset = 509;
        public const ushort _Length = 509;
        public static Array356 GetReserved1From(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array356.FromSpan(data.Slice(Reserved1 - dataStartsAt, Reserved1_Length));
        public static Array64 GetProductNameFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array64.FromSpan(data.Slice(ProductName - dataStartsAt, ProductName_Length));
        public static Array3 GetReserved2From(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array3.FromSpan(data.Slice(Reserved2 - dataStartsAt, Reserved2_Length));
        public static uint GetLANBENEXFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(LANBENEX - dataStartsAt, LANBENEX_Length));
        public static Array6 GetReserved3From(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array6.FromSpan(data.Slice(Reserved3 - dataStartsAt, Reserved3_Length));
        public static Array12 GetProgTimeUtcFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array12.FromSpan(data.Slice(ProgTimeUtc - dataStartsAt, ProgTimeUtc_Length));
        public static Array3 GetProgSoftwareVersionFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array3.FromSpan(data.Slice(ProgSoftwareVersion - dataStartsAt, ProgSoftwareVersion_Length));
        public static Array3 GetProgSoftwareAdditionalInfosFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array3.FromSpan(data.Slice(ProgSoftwareAdditionalInfos - dataStartsAt, ProgSoftwareAdditionalInfos_Length));
        public static byte GetProgSoftwareFlagFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => StructHelper.ReadAsLittleEndian<byte>(data.Slice(ProgSoftwareFlag - dataStartsAt, ProgSoftwareFlag_Length));
        public static Array57 GetReserved4From(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array57.FromSpan(data.Slice(Reserved4 - dataStartsAt, Reserved4_Length));
    }
}
