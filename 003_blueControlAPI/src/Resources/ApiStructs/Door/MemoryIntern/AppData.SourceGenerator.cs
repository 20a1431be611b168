/*
 * Maps fixed byte offsets in a memory image to typed readers. Each nested static class holds the
 * absolute offset and length of its fields as constants, plus getters that slice a span passed in
 * by the caller. Every getter starts its slice at the field's absolute offset minus dataStartsAt.
 * The same method therefore works on the whole image when 0 is passed, or on a span that begins at
 * the section start, which is the default. Single values are read with
 * StructHelper.ReadAsLittleEndian, and multi-byte blocks go to fixed-size array types through
 * FromSpan.
 */
namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern;
using blueControlAPI.Helper;
using static blueControlAPI.Helper.WhCommHelper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;
using System.Collections.Immutable;

internal static partial class AppData
{
  internal static partial class ConstantSystemParameter
  {
    internal static partial class ChangeSystemInfos
    {
      /// <summary>
      /// The default dataStartsAt is 842 but this field sits at 847, so in a span that begins at
      /// 842 the five bytes are at indices 5 to 9. If dataStartsAt is above 847 the start is
      /// negative, and Slice throws ArgumentOutOfRangeException; it does the same if the span is
      /// shorter than 10 bytes.
      /// </summary>
      public static Array5 GetChangeSystemSystemNumberNewFrom(ReadOnlySpan<byte> data, int dataStartsAt = 842)
        => Array5.FromSpan(data.Slice(847 - dataStartsAt, 5));

      /// <summary>
      /// Reads a single byte, so the little-endian read cannot reorder anything. Each Old/New pair
      /// sits on adjacent bytes: 852 here, then 853.
      /// </summary>
      public static byte GetChangeSystemMainKeyStoreDivTkAOcKeyVersionOldFrom(ReadOnlySpan<byte> data, int dataStartsAt = 842)
        => StructHelper.ReadAsLittleEndian<byte>(data.Slice(852 - dataStartsAt, 1));

      /// <summary>
      /// Offset 853 gives index 11 in a span that starts at 842, right after the Old byte at index
      /// 10.
      /// </summary>
      public static byte GetChangeSystemMainKeyStoreDivTkAOcKeyVersionNewFrom(ReadOnlySpan<byte> data, int dataStartsAt = 842)
        => StructHelper.ReadAsLittleEndian<byte>(data.Slice(853 - dataStartsAt, 1));

      /// <summary>
      /// Offset 854 minus the default 842 gives index 12.
      /// </summary>
      public static byte GetChangeSystemMcuKeyStoreDivTkAMcuocKeyVersionOldFrom(ReadOnlySpan<byte> data, int dataStartsAt = 842)
        => StructHelper.ReadAsLittleEndian<byte>(data.Slice(854 - dataStartsAt, 1));

      /// <summary>
      /// Offset 855 gives index 13, the byte after its Old counterpart.
      /// </summary>
      public static byte GetChangeSystemMcuKeyStoreDivTkAMcuocKeyVersionNewFrom(ReadOnlySpan<byte> data, int dataStartsAt = 842)
        => StructHelper.ReadAsLittleEndian<byte>(data.Slice(855 - dataStartsAt, 1));

      /// <summary>
      /// Offset 856 gives index 14 relative to 842.
      /// </summary>
      public static byte GetChangeSystemMainKeyStoreDivTkAVsKeyVersionOldFrom(ReadOnlySpan<byte> data, int dataStartsAt = 842)
        => StructHelper.ReadAsLittleEndian<byte>(data.Slice(856 - dataStartsAt, 1));

      /// <summary>
      /// Offset 857 gives index 15, so a span that starts at 842 needs at least 16 bytes to serve
      /// all the getters in this class.
      /// </summary>
      public static byte GetChangeSystemMainKeyStoreDivTkAVsKeyVersionNewFrom(ReadOnlySpan<byte> data, int dataStartsAt = 842)
        => StructHelper.ReadAsLittleEndian<byte>(data.Slice(857 - dataStartsAt, 1));

    }

  }

  /// <summary>
  /// Covers absolute bytes 873 up to, but not including, 1087. Each field offset equals the
  /// previous offset plus its length: 873+1=874, +1=875, +3=878, +3=881, +3=884, +3=887, +72=959,
  /// +60=1019, +1=1020, +67=1087. This gives 214 bytes in total.
  /// </summary>
  internal static class SystemParameter
  {
    /// <summary>
    /// Equals the offset of the first field and the default dataStartsAt of every getter below. A
    /// span that starts here reads each field at its offset minus 873.
    /// </summary>
    public const ushort _StartOffset = 873;
    /// <summary>
    /// Six immutable sets of AccessLevel, in name pairs ending R and W. Because they are static
    /// readonly, they can only be assigned while the type is being initialized.
    /// </summary>
    public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR;
    public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW;
    public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR;
    public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW;
    public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR;
    public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW;
    /// <summary>
    /// Each field is described by two constants: its absolute offset, and the same name with
    /// _Length giving its byte count.
    /// </summary>
    public const ushort SecurityArea = 873;
    public const ushort SecurityArea_Length = 1;
    public const ushort SubSecurityArea = 874;
    public const ushort SubSecurityArea_Length = 1;
    public const ushort ComponentID = 875;
    public const ushort ComponentID_Length = 3;
    public const ushort ActuatorID1 = 878;
    public const ushort ActuatorID1_Length = 3;
    public const ushort ActuatorID2 = 881;
    public const ushort ActuatorID2_Length = 3;
    public const ushort Reserved2 = 884;
    public const ushort Reserved2_Length = 3;
    /// <summary>
    /// The widest field in this section, covering bytes 887 to 958. It is returned raw as Array72,
    /// not decoded.
    /// </summary>
    public const ushort ActuatorIdsRelayBoxes = 887;
    public const ushort ActuatorIdsRelayBoxes_Length = 72;
    /// <summary>
    /// Covers bytes 959 to 1018 and is returned as a 60-byte array, with no text decoding in this
    /// class.
    /// </summary>
    public const ushort ComponentName = 959;
    public const ushort ComponentName_Length = 60;
    public const ushort ComponentInDeliveryState = 1019;
    public const ushort ComponentInDeliveryState_Length = 1;
    /// <summary>
    /// Covers bytes 1020 to 1086. It fills the section exactly up to _EndOffset.
    /// </summary>
    public const ushort Reserved = 1020;
    public const ushort Reserved_Length = 67;
    /// <summary>
    /// _EndOffset is exclusive and equals _StartOffset + _Length (873 + 214). It is also the value
    /// of ListConfig._StartOffset, so the two sections touch with no gap.
    /// </summary>
    public const ushort _EndOffset = 1087;
    public const ushort _Length = 214;

    /// <summary>
    /// For a span that starts at 873 this reads index 0. For the whole image, pass dataStartsAt 0
    /// and it reads index 873.
    /// </summary>
    public static byte GetSecurityAreaFrom(ReadOnlySpan<byte> data, int dataStartsAt = 873)
      => StructHelper.ReadAsLittleEndian<byte>(data.Slice(873 - dataStartsAt, 1));

    /// <summary>
    /// Offset 874 minus 873 gives index 1 of the section span.
    /// </summary>
    public static byte GetSubSecurityAreaFrom(ReadOnlySpan<byte> data, int dataStartsAt = 873)
      => StructHelper.ReadAsLittleEndian<byte>(data.Slice(874 - dataStartsAt, 1));

    /// <summary>
    /// The three-byte identifiers are handed to CytaZa.FromSpan as raw bytes. The byte order is
    /// whatever that type applies, not StructHelper's little-endian read.
    /// </summary>
    public static CytaZa GetComponentIDFrom(ReadOnlySpan<byte> data, int dataStartsAt = 873)
      => CytaZa.FromSpan(data.Slice(875 - dataStartsAt, 3));

    /// <summary>
    /// Offset 878 minus 873 gives index 5, and three bytes are taken (indices 5 to 7).
    /// </summary>
    public static CytaZa GetActuatorID1From(ReadOnlySpan<byte> data, int dataStartsAt = 873)
      => CytaZa.FromSpan(data.Slice(878 - dataStartsAt, 3));

    /// <summary>
    /// Offset 881 gives indices 8 to 10 of a span that starts at 873.
    /// </summary>
    public static CytaZa GetActuatorID2From(ReadOnlySpan<byte> data, int dataStartsAt = 873)
      => CytaZa.FromSpan(data.Slice(881 - dataStartsAt, 3));

    /// <summary>
    /// Offset 884 gives indices 11 to 13. The bytes are returned as an Array3 with no
    /// interpretation.
    /// </summary>
    public static Array3 GetReserved2From(ReadOnlySpan<byte> data, int dataStartsAt = 873)
      => Array3.FromSpan(data.Slice(884 - dataStartsAt, 3));

    /// <summary>
    /// Offset 887 minus 873 gives index 14, and 72 bytes run through index 85.
    /// </summary>
    public static Array72 GetActuatorIdsRelayBoxesFrom(ReadOnlySpan<byte> data, int dataStartsAt = 873)
      => Array72.FromSpan(data.Slice(887 - dataStartsAt, 72));

    /// <summary>
    /// Offset 959 gives index 86, and 60 bytes run through index 145.
    /// </summary>
    public static Array60 GetComponentNameFrom(ReadOnlySpan<byte> data, int dataStartsAt = 873)
      => Array60.FromSpan(data.Slice(959 - dataStartsAt, 60));

    /// <summary>
    /// Offset 1019 gives index 146. This is a single byte, so byte order plays no part.
    /// </summary>
    public static byte GetComponentInDeliveryStateFrom(ReadOnlySpan<byte> data, int dataStartsAt = 873)
      => StructHelper.ReadAsLittleEndian<byte>(data.Slice(1019 - dataStartsAt, 1));

    /// <summary>
    /// Offset 1020 gives index 147, and 67 bytes end at index 213, the last byte of the 214-byte
    /// section. A section span must hold all 214 bytes or this Slice throws.
    /// </summary>
    public static Array67 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 873)
      => Array67.FromSpan(data.Slice(1020 - dataStartsAt, 67));

  }

  internal static partial class ListConfig
  {
    /// <summary>
    /// Spans absolute bytes 1087 to 1506, which is 420 bytes (1507 − 1087). It begins exactly where
    /// SystemParameter ends. Its nested classes are 12-byte descriptors laid end to end from this
    /// offset.
    /// </summary>
    public const ushort _StartOffset = 1087;
    public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR;
    public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW;
    public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR;
    public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW;
    public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR;
    public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW;
    /// <summary>
    /// 1471 + 36 = 1507, so this field closes the section at _EndOffset.
    /// </summary>
    public const ushort Reserved = 1471;
    public const ushort Reserved_Length = 36;
    public const ushort _EndOffset = 1507;
    public const ushort _Length = 420;

    /// <summary>
    /// With the default 1087 the slice starts at index 384 (1471 − 1087). The span must therefore
    /// be the full 420-byte section, or the image with dataStartsAt set to 0.
    /// </summary>
    public static Array36 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1087)
      => Array36.FromSpan(data.Slice(1471 - dataStartsAt, 36));

    /// <summary>
    /// First descriptor of the run. It holds three little-endian uint values in 12 bytes. Each
    /// later descriptor's _StartOffset equals the _EndOffset of the one before it.
    /// </summary>
    internal static class EventsAccess
    {
      /// <summary>
      /// Same value as ListConfig._StartOffset, because this descriptor is the first one in the
      /// section.
      /// </summary>
      public const ushort _StartOffset = 1087;
      public const ushort StartBlockIndexList = 1087;
      public const ushort StartBlockIndexList_Length = 4;
      public const ushort NumberOfHeaderBlocks = 1091;
      public const ushort NumberOfHeaderBlocks_Length = 4;
      public const ushort NumberOfDataBlocks = 1095;
      public const ushort NumberOfDataBlocks_Length = 4;
      public const ushort _EndOffset = 1099;
      /// <summary>
      /// 1099 − 1087 = 12, matching three four-byte fields.
      /// </summary>
      public const ushort _Length = 12;

      /// <summary>
      /// The four bytes are read least significant first, so 01 00 00 00 gives 1 and 00 01 00 00
      /// gives 256. With a span that starts at 1087 these are indices 0 to 3.
      /// </summary>
      public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1087)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1087 - dataStartsAt, 4));

      /// <summary>
      /// Offset 1091 minus 1087 gives indices 4 to 7.
      /// </summary>
      public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1087)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1091 - dataStartsAt, 4));

      /// <summary>
      /// Offset 1095 gives indices 8 to 11, the last bytes of this 12-byte descriptor.
      /// </summary>
      public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1087)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1095 - dataStartsAt, 4));

    }

    /// <summary>
    /// Second descriptor: 1087 + 1×12 = 1099. When reading from a span of the whole ListConfig
    /// section, pass dataStartsAt 1087 so the getters here slice from index 12.
    /// </summary>
    internal static class EventsTime
    {
      public const ushort _StartOffset = 1099;
      public const ushort StartBlockIndexList = 1099;
      public const ushort StartBlockIndexList_Length = 4;
      public const ushort NumberOfHeaderBlocks = 1103;
      public const ushort NumberOfHeaderBlocks_Length = 4;
      public const ushort NumberOfDataBlocks = 1107;
      public const ushort NumberOfDataBlocks_Length = 4;
      public const ushort _EndOffset = 1111;
      public const ushort _Length = 12;

      /// <summary>
      /// With the default, a 12-byte span that starts at 1099 is read from index 0. Passing 0
      /// instead reads absolute bytes 1099 to 1102 of the image.
      /// </summary>
      public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1099)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1099 - dataStartsAt, 4));

      public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1099)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1103 - dataStartsAt, 4));

      /// <summary>
      /// Offset 1107 minus 1099 gives index 8. A span shorter than 12 bytes makes Slice throw.
      /// </summary>
      public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1099)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1107 - dataStartsAt, 4));

    }

    /// <summary>
    /// Third descriptor: 1087 + 2×12 = 1111.
    /// </summary>
    internal static class EventsMemory
    {
      public const ushort _StartOffset = 1111;
      public const ushort StartBlockIndexList = 1111;
      public const ushort StartBlockIndexList_Length = 4;
      public const ushort NumberOfHeaderBlocks = 1115;
      public const ushort NumberOfHeaderBlocks_Length = 4;
      public const ushort NumberOfDataBlocks = 1119;
      public const ushort NumberOfDataBlocks_Length = 4;
      public const ushort _EndOffset = 1123;
      public const ushort _Length = 12;

      public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1111)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1111 - dataStartsAt, 4));

      public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1111)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1115 - dataStartsAt, 4));

      /// <summary>
      /// Offset 1119 gives index 8 with the default. From the whole image with dataStartsAt 0, it
      /// reads bytes 1119 to 1122.
      /// </summary>
      public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1111)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1119 - dataStartsAt, 4));

    }

    /// <summary>
    /// Fourth descriptor: 1087 + 3×12 = 1123.
    /// </summary>
    internal static class EventsHardware
    {
      public const ushort _StartOffset = 1123;
      public const ushort StartBlockIndexList = 1123;
      public const ushort StartBlockIndexList_Length = 4;
      public const ushort NumberOfHeaderBlocks = 1127;
      public const ushort NumberOfHeaderBlocks_Length = 4;
      public const ushort NumberOfDataBlocks = 1131;
      public const ushort NumberOfDataBlocks_Length = 4;
      public const ushort _EndOffset = 1135;
      public const ushort _Length = 12;

      public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1123)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1123 - dataStartsAt, 4));

      public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1123)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1127 - dataStartsAt, 4));

      /// <summary>
      /// For example, with dataStartsAt 1087 (the ListConfig span) the slice starts at 1131 − 1087
      /// = 44.
      /// </summary>
      public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1123)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1131 - dataStartsAt, 4));

    }

    /// <summary>
    /// Fifth descriptor: 1087 + 4×12 = 1135.
    /// </summary>
    internal static class EventsPower
    {
      public const ushort _StartOffset = 1135;
      public const ushort StartBlockIndexList = 1135;
      public const ushort StartBlockIndexList_Length = 4;
      public const ushort NumberOfHeaderBlocks = 1139;
      public const ushort NumberOfHeaderBlocks_Length = 4;
      public const ushort NumberOfDataBlocks = 1143;
      public const ushort NumberOfDataBlocks_Length = 4;
      public const ushort _EndOffset = 1147;
      public const ushort _Length = 12;

      public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1135)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1135 - dataStartsAt, 4));

      public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1135)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1139 - dataStartsAt, 4));

      public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1135)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1143 - dataStartsAt, 4));

    }

    /// <summary>
    /// Sixth descriptor: 1087 + 5×12 = 1147.
    /// </summary>
    internal static class EventsProgramming
    {
      public const ushort _StartOffset = 1147;
      public const ushort StartBlockIndexList = 1147;
      public const ushort StartBlockIndexList_Length = 4;
      public const ushort NumberOfHeaderBlocks = 1151;
      public const ushort NumberOfHeaderBlocks_Length = 4;
      public const ushort NumberOfDataBlocks = 1155;
      public const ushort NumberOfDataBlocks_Length = 4;
      public const ushort _EndOffset = 1159;
      public const ushort _Length = 12;

      public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1147)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1147 - dataStartsAt, 4));

      public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1147)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1151 - dataStartsAt, 4));

      public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1147)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1155 - dataStartsAt, 4));

    }

    /// <summary>
    /// Seventh descriptor: 1087 + 6×12 = 1159.
    /// </summary>
    internal static class EventsReset
    {
      public const ushort _StartOffset = 1159;
      public const ushort StartBlockIndexList = 1159;
      public const ushort StartBlockIndexList_Length = 4;
      public const ushort NumberOfHeaderBlocks = 1163;
      public const ushort NumberOfHeaderBlocks_Length = 4;
      public const ushort NumberOfDataBlocks = 1167;
      public const ushort NumberOfDataBlocks_Length = 4;
      public const ushort _EndOffset = 1171;
      public const ushort _Length = 12;

      public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1159)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1159 - dataStartsAt, 4));

      public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1159)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1163 - dataStartsAt, 4));

      public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1159)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1167 - dataStartsAt, 4));

    }

    /// <summary>
    /// Eighth descriptor: 1087 + 7×12 = 1171.
    /// </summary>
    internal static class EventsUpdate
    {
      public const ushort _StartOffset = 1171;
      public const ushort StartBlockIndexList = 1171;
      public const ushort StartBlockIndexList_Length = 4;
      public const ushort NumberOfHeaderBlocks = 1175;
      public const ushort NumberOfHeaderBlocks_Length = 4;
      public const ushort NumberOfDataBlocks = 1179;
      public const ushort NumberOfDataBlocks_Length = 4;
      public const ushort _EndOffset = 1183;
      public const ushort _Length = 12;

      public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1171)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1171 - dataStartsAt, 4));

      public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1171)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1175 - dataStartsAt, 4));

      public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1171)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1179 - dataStartsAt, 4));

    }

    /// <summary>
    /// Ninth descriptor: 1087 + 8×12 = 1183.
    /// </summary>
    internal static class EventsOther
    {
      public const ushort _StartOffset = 1183;
      public const ushort StartBlockIndexList = 1183;
      public const ushort StartBlockIndexList_Length = 4;
      public const ushort NumberOfHeaderBlocks = 1187;
      public const ushort NumberOfHeaderBlocks_Length = 4;
      public const ushort NumberOfDataBlocks = 1191;
      public const ushort NumberOfDataBlocks_Length = 4;
      public const ushort _EndOffset = 1195;
      public const ushort _Length = 12;

      public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1183)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1183 - dataStartsAt, 4));

      public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1183)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1187 - dataStartsAt, 4));

      public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1183)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1191 - dataStartsAt, 4));

    }

    /// <summary>
    /// Tenth descriptor: 1087 + 9×12 = 1195.
    /// </summary>
    internal static class EventsDevelopment
    {
      public const ushort _StartOffset = 1195;
      public const ushort StartBlockIndexList = 1195;
      public const ushort StartBlockIndexList_Length = 4;
      public const ushort NumberOfHeaderBlocks = 1199;
      public const ushort NumberOfHeaderBlocks_Length = 4;
      public const ushort NumberOfDataBlocks = 1203;
      public const ushort NumberOfDataBlocks_Length = 4;
      public const ushort _EndOffset = 1207;
      public const ushort _Length = 12;

      public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1195)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1195 - dataStartsAt, 4));

      public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1195)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1199 - dataStartsAt, 4));

      public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1195)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1203 - dataStartsAt, 4));

    }

    /// <summary>
    /// Eleventh descriptor: 1087 + 10×12 = 1207. It has the same three-uint layout as the event
    /// descriptors.
    /// </summary>
    internal static class DSTIntervals
    {
      public const ushort _StartOffset = 1207;
      public const ushort StartBlockIndexList = 1207;
      public const ushort StartBlockIndexList_Length = 4;
      public const ushort NumberOfHeaderBlocks = 1211;
      public const ushort NumberOfHeaderBlocks_Length = 4;
      public const ushort NumberOfDataBlocks = 1215;
      public const ushort NumberOfDataBlocks_Length = 4;
      public const ushort _EndOffset = 1219;
      public const ushort _Length = 12;

      public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1207)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1207 - dataStartsAt, 4));

      public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1207)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1211 - dataStartsAt, 4));

      public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1207)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1215 - dataStartsAt, 4));

    }

    /// <summary>
    /// Twelfth descriptor: 1087 + 11×12 = 1219.
    /// </summary>
    internal static class UpdateContinuationData
    {
      public const ushort _StartOffset = 1219;
      public const ushort StartBlockIndexList = 1219;
      public const ushort StartBlockIndexList_Length = 4;
      public const ushort NumberOfHeaderBlocks = 1223;
      public const ushort NumberOfHeaderBlocks_Length = 4;
      public const ushort NumberOfDataBlocks = 1227;
      public const ushort NumberOfDataBlocks_Length = 4;
      public const ushort _EndOffset = 1231;
      public const ushort _Length = 12;

      public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1219)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1219 - dataStartsAt, 4));

      public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1219)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1223 - dataStartsAt, 4));

      public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1219)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1227 - dataStartsAt, 4));

    }

    /// <summary>
    /// Thirteenth descriptor: 1087 + 12×12 = 1231.
    /// </summary>
    internal static class LockingUnlocking
    {
      public const ushort _StartOffset = 1231;
      public const ushort StartBlockIndexList = 1231;
      public const ushort StartBlockIndexList_Length = 4;
      public const ushort NumberOfHeaderBlocks = 1235;
      public const ushort NumberOfHeaderBlocks_Length = 4;
      public const ushort NumberOfDataBlocks = 1239;
      public const ushort NumberOfDataBlocks_Length = 4;
      public const ushort _EndOffset = 1243;
      public const ushort _Length = 12;

      public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1231)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1231 - dataStartsAt, 4));

      public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1231)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1235 - dataStartsAt, 4));

      public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1231)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1239 - dataStartsAt, 4));

    }

    /// <summary>
    /// Fourteenth descriptor: 1087 + 13×12 = 1243.
    /// </summary>
    internal static class FreeChoiceOfLocker
    {
      public const ushort _StartOffset = 1243;
      public const ushort StartBlockIndexList = 1243;
      public const ushort StartBlockIndexList_Length = 4;
      public const ushort NumberOfHeaderBlocks = 1247;
      public const ushort NumberOfHeaderBlocks_Length = 4;
      public const ushort NumberOfDataBlocks = 1251;
      public const ushort NumberOfDataBlocks_Length = 4;
      public const ushort _EndOffset = 1255;
      public const ushort _Length = 12;

      public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1243)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1243 - dataStartsAt, 4));

      public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1243)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1247 - dataStartsAt, 4));

      public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1243)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1251 - dataStartsAt, 4));

    }

    /// <summary>
    /// Fifteenth descriptor: 1087 + 14×12 = 1255.
    /// </summary>
    internal static class Pins
    {
      public const ushort _StartOffset = 1255;
      public const ushort StartBlockIndexList = 1255;
      public const ushort StartBlockIndexList_Length = 4;
      public const ushort NumberOfHeaderBlocks = 1259;
      public const ushort NumberOfHeaderBlocks_Length = 4;
      public const ushort NumberOfDataBlocks = 1263;
      public const ushort NumberOfDataBlocks_Length = 4;
      public const ushort _EndOffset = 1267;
      public const ushort _Length = 12;

      public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1255)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1255 - dataStartsAt, 4));

      public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1255)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1259 - dataStartsAt, 4));

      public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1255)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1263 - dataStartsAt, 4));

    }

    /// <summary>
    /// Sixteenth descriptor: 1087 + 15×12 = 1267.
    /// </summary>
    internal static class DayChangingIndex
    {
      public const ushort _StartOffset = 1267;
      public const ushort StartBlockIndexList = 1267;
      public const ushort StartBlockIndexList_Length = 4;
      public const ushort NumberOfHeaderBlocks = 1271;
      public const ushort NumberOfHeaderBlocks_Length = 4;
      public const ushort NumberOfDataBlocks = 1275;
      public const ushort NumberOfDataBlocks_Length = 4;
      public const ushort _EndOffset = 1279;
      public const ushort _Length = 12;

      public static uint GetStartBlockIndexListFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1267)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1267 - dataStartsAt, 4));

      public static uint GetNumberOfHeaderBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1267)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1271 - dataStartsAt, 4));

      public static uint GetNumberOfDataBlocksFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1267)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(1275 - dataStartsAt, 4));

    }

    internal static partial class PermissionUID
    {
      /// <summary>
      /// Seventeenth descriptor: 1087 + 16×12 = 1279. It ends at 1291, and its three fields follow
      /// the same 4-byte spacing as the others.
      /// </summary>
      public const ushort _StartOffset = 1279;
      public const ushort StartBlockIndexList = 1279;
      public const ushort StartBlockIndexList_Length = 4;
      public const ushort NumberOfHeaderBlocks = 1283;
      public const ushort NumberOfHeaderBlocks_Length = 4;
      public const ushort NumberOfDataBlocks = 1287;
      public const ushort NumberOfDataBlocks_Length = 4;
      public const ushort _EndOffset = 1291;
      public const ushort _Length = 12;
    }
  }
}
