/*
 * Maps fixed byte ranges of a door memory image to named constants and reads those ranges out of a
 * byte span. Three consecutive blocks are described, each with an absolute _StartOffset, an
 * absolute address and _Length pair per field, and an exclusive _EndOffset; each block begins
 * exactly where the previous one ends (0x0655, 0x07A5, 0x099D). Every getter takes a buffer plus
 * the absolute address its first byte stands for, subtracts that from the field address, and
 * slices the field's length, so one getter works on a whole image or on a block-sized buffer. Each
 * block's access-level sets are derived from KeyStoreMain's sets when the type is initialized.
 */
using blueControlAPI.Resources.ApiStructs.Door.Access;
using System.Collections.Immutable;

namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern;

internal static partial class AppData
{
    /// <summary>
    /// Eighteen 16-byte fields followed by one 48-byte Reserved field fill this block: 18 × 16 + 48
    /// = 336 = 0x150, which is _Length, and 0x0655 + 0x150 = 0x07A5 is _EndOffset. The trailing
    /// comments on the address constants give each field's inclusive byte range relative to
    /// _StartOffset.
    /// </summary>
    internal static class KeyStoreMain
    {
        /// <summary>
        /// _StartOffset equals the first field's address and is the default dataStartsAt of every
        /// getter in this class, so a buffer holding just this block reads DivTKAOCKey from index
        /// 0.
        /// </summary>
        public const ushort _StartOffset = 0x0655;

        /// <summary>
        /// Each field address is absolute in the memory image, and the next field's address is this
        /// one plus its length (0x0655 + 0x10 = 0x0665). Changing a length therefore means shifting
        /// every following address, the literals in the getters, _EndOffset and the start of the
        /// next block.
        /// </summary>
        public const ushort DivTKAOCKey = 0x0655; // 0 - 15
        public const ushort DivTKAOCKey_Length = 0x10;
        public const ushort TRATKXAKeyA = 0x0665; // 16 - 31
        public const ushort TRATKXAKeyA_Length = 0x10;
        public const ushort TRATKXAKeyB = 0x0675; // 32 - 47
        public const ushort TRATKXAKeyB_Length = 0x10;
        public const ushort TRATKXAKeyC = 0x0685; // 48 - 63
        public const ushort TRATKXAKeyC_Length = 0x10;
        public const ushort DivTKABXPKey = 0x0695; // 64 - 79
        public const ushort DivTKABXPKey_Length = 0x10;
        public const ushort DivTKABEAKey = 0x06A5; // 80 - 95
        public const ushort DivTKABEAKey_Length = 0x10;
        public const ushort DivTKAVSKey = 0x06B5; // 96 - 111
        public const ushort DivTKAVSKey_Length = 0x10;
        public const ushort DivTKAVSPROGKey = 0x06C5; // 112 - 127
        public const ushort DivTKAVSPROGKey_Length = 0x10;
        public const ushort DivTKAVSVNKey = 0x06D5; // 128 - 143
        public const ushort DivTKAVSVNKey_Length = 0x10;
        public const ushort DivTKAServiceKey = 0x06E5; // 144 - 159
        public const ushort DivTKAServiceKey_Length = 0x10;
        public const ushort DivSEATKKey = 0x06F5; // 160 - 175
        public const ushort DivSEATKKey_Length = 0x10;
        public const ushort DivTKAVSKeyWssp = 0x0705; // 176 - 191
        public const ushort DivTKAVSKeyWssp_Length = 0x10;
        public const ushort DivTKAServiceKeyWssp = 0x0715; // 192 - 207
        public const ushort DivTKAServiceKeyWssp_Length = 0x10;
        /// <summary>
        /// Reserve1 sits between the keys and has its own getter, so it occupies 16 bytes like its
        /// neighbours and keeps the following addresses in place.
        /// </summary>
        public const ushort Reserve1 = 0x0725; // 208 - 223
        public const ushort Reserve1_Length = 0x10;
        public const ushort DivPinATkKey = 0x0735; // 224 - 239
        public const ushort DivPinATkKey_Length = 0x10;
        public const ushort DivRelaisATkKey_RelaisBox1 = 0x0745; // 240 - 255
        public const ushort DivRelaisATkKey_RelaisBox1_Length = 0x10;
        public const ushort DivRelaisATkKey_RelaisBox2 = 0x0755; // 256 - 271
        public const ushort DivRelaisATkKey_RelaisBox2_Length = 0x10;
        public const ushort DivRelaisATkKey_RelaisBox3 = 0x0765; // 272 - 287
        public const ushort DivRelaisATkKey_RelaisBox3_Length = 0x10;
        /// <summary>
        /// Reserved is the only 48-byte field here, which is why its getter returns Array48 instead
        /// of Array16; it runs to 0x07A4, the last byte before _EndOffset.
        /// </summary>
        public const ushort Reserved = 0x0775; // 288 - 335
        public const ushort Reserved_Length = 0x30;

        /// <summary>
        /// _EndOffset is exclusive: it is the first byte after the block and equals
        /// ManufacturingDataExtern._StartOffset.
        /// </summary>
        public const ushort _EndOffset = 0x07A5;
        public const ushort _Length = 0x0150;
        /// <summary>
        /// Slices 16 bytes starting at 0x0655 - dataStartsAt. With the default the slice starts at
        /// 0; with a full image and dataStartsAt 0 it starts at 0x0655 = 1621. A dataStartsAt above
        /// 0x0655 gives a negative start, and a buffer shorter than the slice end makes Slice throw
        /// ArgumentOutOfRangeException. The literal 0x0655 repeats DivTKAOCKey, so both must change
        /// together.
        /// </summary>
        public static Resources.ApiStructs.Door.Types.Array16 GetDivTKAOCKeyFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x0655)
            => Resources.ApiStructs.Door.Types.Array16.FromSpan(data.Slice(0x0655 - dataStartsAt, 0x10));

        /// <summary>
        /// With a block-sized buffer and the default dataStartsAt, the slice starts at 0x0665 -
        /// 0x0655 = 16 and covers indices 16 to 31, matching the range noted on TRATKXAKeyA.
        /// </summary>
        public static Resources.ApiStructs.Door.Types.Array16 GetTRATKXAKeyAFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x0655)
            => Resources.ApiStructs.Door.Types.Array16.FromSpan(data.Slice(0x0665 - dataStartsAt, 0x10));

        public static Resources.ApiStructs.Door.Types.Array16 GetTRATKXAKeyBFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x0655)
            => Resources.ApiStructs.Door.Types.Array16.FromSpan(data.Slice(0x0675 - dataStartsAt, 0x10));

        /// <summary>
        /// Starts at index 0x0685 - 0x0655 = 48 in a block buffer, so the buffer must hold at least
        /// 64 bytes for this read.
        /// </summary>
        public static Resources.ApiStructs.Door.Types.Array16 GetTRATKXAKeyCFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x0655)
            => Resources.ApiStructs.Door.Types.Array16.FromSpan(data.Slice(0x0685 - dataStartsAt, 0x10));

        public static Resources.ApiStructs.Door.Types.Array16 GetDivTKABXPKeyFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x0655)
            => Resources.ApiStructs.Door.Types.Array16.FromSpan(data.Slice(0x0695 - dataStartsAt, 0x10));

        public static Resources.ApiStructs.Door.Types.Array16 GetDivTKABEAKeyFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x0655)
            => Resources.ApiStructs.Door.Types.Array16.FromSpan(data.Slice(0x06A5 - dataStartsAt, 0x10));

        public static Resources.ApiStructs.Door.Types.Array16 GetDivTKAVSKeyFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x0655)
            => Resources.ApiStructs.Door.Types.Array16.FromSpan(data.Slice(0x06B5 - dataStartsAt, 0x10));

        /// <summary>
        /// Passing dataStartsAt 0x06C5 with a buffer that begins at this key reads it from index 0,
        /// so a caller holding only one 16-byte key can still use the getter.
        /// </summary>
        public static Resources.ApiStructs.Door.Types.Array16 GetDivTKAVSPROGKeyFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x0655)
            => Resources.ApiStructs.Door.Types.Array16.FromSpan(data.Slice(0x06C5 - dataStartsAt, 0x10));

        public static Resources.ApiStructs.Door.Types.Array16 GetDivTKAVSVNKeyFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x0655)
            => Resources.ApiStructs.Door.Types.Array16.FromSpan(data.Slice(0x06D5 - dataStartsAt, 0x10));

        public static Resources.ApiStructs.Door.Types.Array16 GetDivTKAServiceKeyFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x0655)
            => Resources.ApiStructs.Door.Types.Array16.FromSpan(data.Slice(0x06E5 - dataStartsAt, 0x10));

        public static Resources.ApiStructs.Door.Types.Array16 GetDivSEATKKeyFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x0655)
            => Resources.ApiStructs.Door.Types.Array16.FromSpan(data.Slice(0x06F5 - dataStartsAt, 0x10));

        /// <summary>
        /// Starts at 0x0705 - 0x0655 = 176 in a block buffer.
        /// </summary>
        public static Resources.ApiStructs.Door.Types.Array16 GetDivTKAVSKeyWsspFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x0655)
            => Resources.ApiStructs.Door.Types.Array16.FromSpan(data.Slice(0x0705 - dataStartsAt, 0x10));

        public static Resources.ApiStructs.Door.Types.Array16 GetDivTKAServiceKeyWsspFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x0655)
            => Resources.ApiStructs.Door.Types.Array16.FromSpan(data.Slice(0x0715 - dataStartsAt, 0x10));

        /// <summary>
        /// Reserve1 is returned as a plain 16-byte Array16, the same way as the keys around it.
        /// </summary>
        public static Resources.ApiStructs.Door.Types.Array16 GetReserve1From(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x0655)
            => Resources.ApiStructs.Door.Types.Array16.FromSpan(data.Slice(0x0725 - dataStartsAt, 0x10));

        public static Resources.ApiStructs.Door.Types.Array16 GetDivPinATkKeyFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x0655)
            => Resources.ApiStructs.Door.Types.Array16.FromSpan(data.Slice(0x0735 - dataStartsAt, 0x10));

        /// <summary>
        /// The three RelaisBox keys are consecutive at 0x0745, 0x0755 and 0x0765, which are block
        /// indices 240, 256 and 272.
        /// </summary>
        public static Resources.ApiStructs.Door.Types.Array16 GetDivRelaisATkKey_RelaisBox1From(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x0655)
            => Resources.ApiStructs.Door.Types.Array16.FromSpan(data.Slice(0x0745 - dataStartsAt, 0x10));

        public static Resources.ApiStructs.Door.Types.Array16 GetDivRelaisATkKey_RelaisBox2From(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x0655)
            => Resources.ApiStructs.Door.Types.Array16.FromSpan(data.Slice(0x0755 - dataStartsAt, 0x10));

        /// <summary>
        /// The last 16-byte field; its slice ends at 0x0775, where Reserved begins.
        /// </summary>
        public static Resources.ApiStructs.Door.Types.Array16 GetDivRelaisATkKey_RelaisBox3From(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x0655)
            => Resources.ApiStructs.Door.Types.Array16.FromSpan(data.Slice(0x0765 - dataStartsAt, 0x10));

        /// <summary>
        /// Starts at 0x0775 - 0x0655 = 288 in a block buffer, and 288 + 48 = 336 reaches exactly
        /// the end of the block, so this read needs the full _Length bytes.
        /// </summary>
        public static Resources.ApiStructs.Door.Types.Array48 GetReservedFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x0655)
            => Resources.ApiStructs.Door.Types.Array48.FromSpan(data.Slice(0x0775 - dataStartsAt, 0x30));


        /// <summary>
        /// Each set is the Union of an empty collection onto the empty set, so all six sets here
        /// are empty. ManufacturingDataExtern and KeyStoreMcuMetaInfo build their sets from these,
        /// so anything added to these initializers also appears in theirs.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = ImmutableHashSet<AccessLevel>.Empty.Union([]);
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = ImmutableHashSet<AccessLevel>.Empty.Union([]);
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = ImmutableHashSet<AccessLevel>.Empty.Union([]);
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = ImmutableHashSet<AccessLevel>.Empty.Union([]);
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = ImmutableHashSet<AccessLevel>.Empty.Union([]);
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = ImmutableHashSet<AccessLevel>.Empty.Union([]);
    }

    /// <summary>
    /// This block runs from 0x07A5 to an exclusive 0x099D (_Length 0x1F8 = 504) and holds fields of
    /// 7, 10, 4 and 20 bytes, then a 100-byte Reserve and a 256-byte Fertigungsmesswerte area. Its
    /// trailing range comments are relative to 0x07A5.
    /// </summary>
    internal static class ManufacturingDataExtern
    {
        /// <summary>
        /// Equals KeyStoreMain._EndOffset, so the two blocks are adjacent; a buffer covering both
        /// can be read by either class's getters with dataStartsAt 0x0655, e.g. SapMaterialNummer
        /// then starts at index 336.
        /// </summary>
        public const ushort _StartOffset = 0x07A5;
        /// <summary>
        /// Each set is the union of the empty set with the matching KeyStoreMain set, so it holds
        /// the same members. Reading KeyStoreMain's static fields here runs KeyStoreMain's static
        /// initialization first, so those fields are already assigned when these are built.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = ImmutableHashSet<AccessLevel>.Empty.Union(KeyStoreMain._AccessLevelsFertigungsAnlageR);
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = ImmutableHashSet<AccessLevel>.Empty.Union(KeyStoreMain._AccessLevelsFertigungsAnlageW);
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = ImmutableHashSet<AccessLevel>.Empty.Union(KeyStoreMain._AccessLevelsRohlingAnlageR);
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = ImmutableHashSet<AccessLevel>.Empty.Union(KeyStoreMain._AccessLevelsRohlingAnlageW);
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = ImmutableHashSet<AccessLevel>.Empty.Union(KeyStoreMain._AccessLevelsKundenAnlageR);
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = ImmutableHashSet<AccessLevel>.Empty.Union(KeyStoreMain._AccessLevelsKundenAnlageW);
        /// <summary>
        /// The first field's address equals _StartOffset, and each following field starts where the
        /// previous one ends: 0x07A5 + 7 = 0x07AC, 0x07AC + 7 = 0x07B3, 0x07B3 + 10 = 0x07BD.
        /// </summary>
        public const ushort SapMaterialNummer = 0x07A5; // 0 - 6
        public const ushort SapMaterialNummer_Length = 0x07;
        public const ushort SapLieferantenNummer = 0x07AC; // 7 - 13
        public const ushort SapLieferantenNummer_Length = 0x07;
        public const ushort FertigerSerienNummer = 0x07B3; // 14 - 23
        public const ushort FertigerSerienNummer_Length = 0x0A;
        public const ushort Fertigungsdatum = 0x07BD; // 24 - 27
        public const ushort Fertigungsdatum_Length = 0x04;
        public const ushort VersionsstandZeichnung = 0x07C1; // 28 - 47
        public const ushort VersionsstandZeichnung_Length = 0x14;
        public const ushort VersionsstandHardware = 0x07D5; // 48 - 67
        public const ushort VersionsstandHardware_Length = 0x14;
        public const ushort VersionsstandFirmware = 0x07E9; // 68 - 87
        public const ushort VersionsstandFirmware_Length = 0x14;
        public const ushort VersionsstandFertigungsvorschrift = 0x07FD; // 88 - 107
        public const ushort VersionsstandFertigungsvorschrift_Length = 0x14;
        public const ushort VersionsstandPruefvorschrift = 0x0811; // 108 - 127
        public const ushort VersionsstandPruefvorschrift_Length = 0x14;
        public const ushort VersionsstandPruefzubehoer = 0x0825; // 128 - 147
        public const ushort VersionsstandPruefzubehoer_Length = 0x14;
        /// <summary>
        /// Reserve spans 100 bytes, and 0x0839 + 0x64 = 0x089D is where Fertigungsmesswerte begins.
        /// </summary>
        public const ushort Reserve = 0x0839; // 148 - 247
        public const ushort Reserve_Length = 0x64;
        /// <summary>
        /// Fertigungsmesswerte is the last and largest field: 0x089D + 0x100 = 0x099D, which is
        /// _EndOffset and the start of KeyStoreMcuMetaInfo.
        /// </summary>
        public const ushort Fertigungsmesswerte = 0x089D; // 248 - 503
        public const ushort Fertigungsmesswerte_Length = 0x0100;
        /// <summary>
        /// Exclusive end: 0x07A5 + 0x1F8 = 0x099D.
        /// </summary>
        public const ushort _EndOffset = 0x099D;
        public const ushort _Length = 0x01F8;
        /// <summary>
        /// Reads indices 0 to 6 of a block buffer. The return types are named after the slice
        /// length (Array7, Array10, Array4, Array20, Array100, Array256), so changing a length also
        /// means changing the type.
        /// </summary>
        public static Resources.ApiStructs.Door.Types.Array7 GetSapMaterialNummerFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x07A5)
            => Resources.ApiStructs.Door.Types.Array7.FromSpan(data.Slice(0x07A5 - dataStartsAt, 0x07));

        public static Resources.ApiStructs.Door.Types.Array7 GetSapLieferantenNummerFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x07A5)
            => Resources.ApiStructs.Door.Types.Array7.FromSpan(data.Slice(0x07AC - dataStartsAt, 0x07));

        public static Resources.ApiStructs.Door.Types.Array10 GetFertigerSerienNummerFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x07A5)
            => Resources.ApiStructs.Door.Types.Array10.FromSpan(data.Slice(0x07B3 - dataStartsAt, 0x0A));

        /// <summary>
        /// Returns the four raw bytes at 0x07BD - dataStartsAt, block indices 24 to 27, without
        /// parsing them into a date.
        /// </summary>
        public static Resources.ApiStructs.Door.Types.Array4 GetFertigungsdatumFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x07A5)
            => Resources.ApiStructs.Door.Types.Array4.FromSpan(data.Slice(0x07BD - dataStartsAt, 0x04));

        /// <summary>
        /// Starts at 0x07C1 - 0x07A5 = 28 in a block buffer. The six Versionsstand getters step by
        /// 0x14 = 20 bytes each and end at 0x0839.
        /// </summary>
        public static Resources.ApiStructs.Door.Types.Array20 GetVersionsstandZeichnungFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x07A5)
            => Resources.ApiStructs.Door.Types.Array20.FromSpan(data.Slice(0x07C1 - dataStartsAt, 0x14));

        public static Resources.ApiStructs.Door.Types.Array20 GetVersionsstandHardwareFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x07A5)
            => Resources.ApiStructs.Door.Types.Array20.FromSpan(data.Slice(0x07D5 - dataStartsAt, 0x14));

        public static Resources.ApiStructs.Door.Types.Array20 GetVersionsstandFirmwareFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x07A5)
            => Resources.ApiStructs.Door.Types.Array20.FromSpan(data.Slice(0x07E9 - dataStartsAt, 0x14));

        public static Resources.ApiStructs.Door.Types.Array20 GetVersionsstandFertigungsvorschriftFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x07A5)
            => Resources.ApiStructs.Door.Types.Array20.FromSpan(data.Slice(0x07FD - dataStartsAt, 0x14));

        public static Resources.ApiStructs.Door.Types.Array20 GetVersionsstandPruefvorschriftFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x07A5)
            => Resources.ApiStructs.Door.Types.Array20.FromSpan(data.Slice(0x0811 - dataStartsAt, 0x14));

        public static Resources.ApiStructs.Door.Types.Array20 GetVersionsstandPruefzubehoerFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x07A5)
            => Resources.ApiStructs.Door.Types.Array20.FromSpan(data.Slice(0x0825 - dataStartsAt, 0x14));

        public static Resources.ApiStructs.Door.Types.Array100 GetReserveFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x07A5)
            => Resources.ApiStructs.Door.Types.Array100.FromSpan(data.Slice(0x0839 - dataStartsAt, 0x64));

        /// <summary>
        /// Needs 0x089D - dataStartsAt + 256 bytes in the buffer; with a block buffer that is 248 +
        /// 256 = 504, the whole block.
        /// </summary>
        public static Resources.ApiStructs.Door.Types.Array256 GetFertigungsmesswerteFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x07A5)
            => Resources.ApiStructs.Door.Types.Array256.FromSpan(data.Slice(0x089D - dataStartsAt, 0x0100));
    }

    internal static partial class KeyStoreMcuMetaInfo
    {
        /// <summary>
        /// This block runs from 0x099D to an exclusive 0x09EB, 78 bytes. Unlike the other blocks it
        /// nests one class per 6-byte key entry. The nested classes also use absolute addresses, so
        /// their getters accept the same buffer as this class's getters once dataStartsAt is given.
        /// </summary>
        public const ushort _StartOffset = 0x099D;
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = ImmutableHashSet<AccessLevel>.Empty.Union(KeyStoreMain._AccessLevelsFertigungsAnlageR);
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = ImmutableHashSet<AccessLevel>.Empty.Union(KeyStoreMain._AccessLevelsFertigungsAnlageW);
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = ImmutableHashSet<AccessLevel>.Empty.Union(KeyStoreMain._AccessLevelsRohlingAnlageR);
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = ImmutableHashSet<AccessLevel>.Empty.Union(KeyStoreMain._AccessLevelsRohlingAnlageW);
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = ImmutableHashSet<AccessLevel>.Empty.Union(KeyStoreMain._AccessLevelsKundenAnlageR);
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = ImmutableHashSet<AccessLevel>.Empty.Union(KeyStoreMain._AccessLevelsKundenAnlageW);
        /// <summary>
        /// ChangeCtr takes the first two bytes of the block; the first nested entry starts right
        /// after it at 0x099F.
        /// </summary>
        public const ushort ChangeCtr = 0x099D; // 0 - 1
        public const ushort ChangeCtr_Length = 0x02;
        /// <summary>
        /// Reserved begins at block-relative 56 (0x09D5 - 0x099D = 0x38) and runs 22 bytes to 77,
        /// the last byte before _EndOffset: 0x09D5 + 0x16 = 0x09EB.
        /// </summary>
        public const ushort Reserved = 0x09D5; // 56 - 77
        public const ushort Reserved_Length = 0x16;

        public const ushort _EndOffset = 0x09EB;
        public const ushort _Length = 0x4E;
        /// <summary>
        /// Passes the two bytes at 0x099D - dataStartsAt to StructHelper.ReadAsLittleEndian as a
        /// UInt16. Read low byte first, as the helper's name states, block bytes 0x34 0x12 give
        /// 0x1234.
        /// </summary>
        public static UInt16 GetChangeCtrFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x099D)
            => Helper.StructHelper.ReadAsLittleEndian<UInt16>(data.Slice(0x099D - dataStartsAt, 0x02), true);

        /// <summary>
        /// With a block buffer the slice starts at 56. The default dataStartsAt is the block's
        /// start, not Reserved's own address.
        /// </summary>
        public static Resources.ApiStructs.Door.Types.Array22 GetReservedFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x099D)
            => Resources.ApiStructs.Door.Types.Array22.FromSpan(data.Slice(0x09D5 - dataStartsAt, 0x16));

        /// <summary>
        /// Each nested entry is six one-byte fields at consecutive addresses. This one covers
        /// block-relative bytes 2 to 7, and its range comments are relative to its own
        /// _StartOffset, not to the block.
        /// </summary>
        internal static class DivTKAMCUOCKey
        {
            /// <summary>
            /// Equals KeyStoreMcuMetaInfo.ChangeCtr + ChangeCtr_Length, 0x099D + 2.
            /// </summary>
            public const ushort _StartOffset = 0x099F;
            public const ushort EnableKeyEntry = 0x099F; // 0 - 0
            public const ushort EnableKeyEntry_Length = 0x01;
            public const ushort KeyNoCek = 0x09A0; // 1 - 1
            public const ushort KeyNoCek_Length = 0x01;
            public const ushort KeyVerCek = 0x09A1; // 2 - 2
            public const ushort KeyVerCek_Length = 0x01;
            public const ushort KeyVerA = 0x09A2; // 3 - 3
            public const ushort KeyVerA_Length = 0x01;
            public const ushort KeyVerB = 0x09A3; // 4 - 4
            public const ushort KeyVerB_Length = 0x01;
            public const ushort KeyVerC = 0x09A4; // 5 - 5
            public const ushort KeyVerC_Length = 0x01;

            /// <summary>
            /// _EndOffset 0x09A5 is exclusive and is the next entry's _StartOffset. Every entry is
            /// 6 bytes, so entry n starts at 0x099F + 6n.
            /// </summary>
            public const ushort _EndOffset = 0x09A5;
            public const ushort _Length = 0x06;
            /// <summary>
            /// The slice is the single byte at 0x099F - dataStartsAt. Passing a block buffer with
            /// dataStartsAt 0x099D reads index 2.
            /// </summary>
            public static Byte GetEnableKeyEntryFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x099F)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x099F - dataStartsAt, 0x01), true);

            public static Byte GetKeyNoCekFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x099F)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09A0 - dataStartsAt, 0x01), true);

            public static Byte GetKeyVerCekFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x099F)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09A1 - dataStartsAt, 0x01), true);

            public static Byte GetKeyVerAFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x099F)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09A2 - dataStartsAt, 0x01), true);

            public static Byte GetKeyVerBFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x099F)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09A3 - dataStartsAt, 0x01), true);

            /// <summary>
            /// Last field of the entry: 0x09A4 - 0x099F = 5, the final index of a 6-byte buffer
            /// holding only this entry.
            /// </summary>
            public static Byte GetKeyVerCFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x099F)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09A4 - dataStartsAt, 0x01), true);
        }
        /// <summary>
        /// Same six-byte layout at block-relative bytes 8 to 13 (0x09A5 - 0x099D = 8).
        /// </summary>
        internal static class DivTKAMCUSAMKey
        {
            public const ushort _StartOffset = 0x09A5;
            public const ushort EnableKeyEntry = 0x09A5; // 0 - 0
            public const ushort EnableKeyEntry_Length = 0x01;
            public const ushort KeyNoCek = 0x09A6; // 1 - 1
            public const ushort KeyNoCek_Length = 0x01;
            public const ushort KeyVerCek = 0x09A7; // 2 - 2
            public const ushort KeyVerCek_Length = 0x01;
            public const ushort KeyVerA = 0x09A8; // 3 - 3
            public const ushort KeyVerA_Length = 0x01;
            public const ushort KeyVerB = 0x09A9; // 4 - 4
            public const ushort KeyVerB_Length = 0x01;
            public const ushort KeyVerC = 0x09AA; // 5 - 5
            public const ushort KeyVerC_Length = 0x01;

            public const ushort _EndOffset = 0x09AB;
            public const ushort _Length = 0x06;
            /// <summary>
            /// The default dataStartsAt is 0x09A5, so a buffer holding only this entry is read from
            /// index 0. A buffer for the whole block needs dataStartsAt 0x099D and reads index 8.
            /// </summary>
            public static Byte GetEnableKeyEntryFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09A5)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09A5 - dataStartsAt, 0x01), true);

            public static Byte GetKeyNoCekFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09A5)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09A6 - dataStartsAt, 0x01), true);

            public static Byte GetKeyVerCekFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09A5)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09A7 - dataStartsAt, 0x01), true);

            public static Byte GetKeyVerAFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09A5)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09A8 - dataStartsAt, 0x01), true);

            /// <summary>
            /// With a block buffer and dataStartsAt 0x099D, the slice starts at 0x09A9 - 0x099D =
            /// 12.
            /// </summary>
            public static Byte GetKeyVerBFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09A5)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09A9 - dataStartsAt, 0x01), true);

            public static Byte GetKeyVerCFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09A5)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09AA - dataStartsAt, 0x01), true);
        }
        /// <summary>
        /// Third entry, block-relative bytes 14 to 19.
        /// </summary>
        internal static class DivTKAMCUMEMKey
        {
            public const ushort _StartOffset = 0x09AB;
            public const ushort EnableKeyEntry = 0x09AB; // 0 - 0
            public const ushort EnableKeyEntry_Length = 0x01;
            public const ushort KeyNoCek = 0x09AC; // 1 - 1
            public const ushort KeyNoCek_Length = 0x01;
            public const ushort KeyVerCek = 0x09AD; // 2 - 2
            public const ushort KeyVerCek_Length = 0x01;
            public const ushort KeyVerA = 0x09AE; // 3 - 3
            public const ushort KeyVerA_Length = 0x01;
            public const ushort KeyVerB = 0x09AF; // 4 - 4
            public const ushort KeyVerB_Length = 0x01;
            public const ushort KeyVerC = 0x09B0; // 5 - 5
            public const ushort KeyVerC_Length = 0x01;

            public const ushort _EndOffset = 0x09B1;
            public const ushort _Length = 0x06;
            /// <summary>
            /// Slice checks only bounds, so using the default dataStartsAt with a buffer that
            /// begins at an earlier entry reads the wrong byte without an error. For example, a
            /// buffer starting at 0x099F read with the default 0x09AB returns index 0, which is
            /// DivTKAMCUOCKey's EnableKeyEntry.
            /// </summary>
            public static Byte GetEnableKeyEntryFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09AB)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09AB - dataStartsAt, 0x01), true);

            public static Byte GetKeyNoCekFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09AB)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09AC - dataStartsAt, 0x01), true);

            public static Byte GetKeyVerCekFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09AB)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09AD - dataStartsAt, 0x01), true);

            public static Byte GetKeyVerAFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09AB)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09AE - dataStartsAt, 0x01), true);

            public static Byte GetKeyVerBFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09AB)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09AF - dataStartsAt, 0x01), true);

            public static Byte GetKeyVerCFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09AB)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09B0 - dataStartsAt, 0x01), true);
        }
        /// <summary>
        /// Fourth entry, block-relative bytes 20 to 25.
        /// </summary>
        internal static class TrATkXAKey
        {
            public const ushort _StartOffset = 0x09B1;
            public const ushort EnableKeyEntry = 0x09B1; // 0 - 0
            public const ushort EnableKeyEntry_Length = 0x01;
            public const ushort KeyNoCek = 0x09B2; // 1 - 1
            public const ushort KeyNoCek_Length = 0x01;
            public const ushort KeyVerCek = 0x09B3; // 2 - 2
            public const ushort KeyVerCek_Length = 0x01;
            public const ushort KeyVerA = 0x09B4; // 3 - 3
            public const ushort KeyVerA_Length = 0x01;
            public const ushort KeyVerB = 0x09B5; // 4 - 4
            public const ushort KeyVerB_Length = 0x01;
            public const ushort KeyVerC = 0x09B6; // 5 - 5
            public const ushort KeyVerC_Length = 0x01;

            public const ushort _EndOffset = 0x09B7;
            public const ushort _Length = 0x06;
            public static Byte GetEnableKeyEntryFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09B1)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09B1 - dataStartsAt, 0x01), true);

            public static Byte GetKeyNoCekFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09B1)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09B2 - dataStartsAt, 0x01), true);

            public static Byte GetKeyVerCekFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09B1)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09B3 - dataStartsAt, 0x01), true);

            public static Byte GetKeyVerAFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09B1)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09B4 - dataStartsAt, 0x01), true);

            public static Byte GetKeyVerBFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09B1)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09B5 - dataStartsAt, 0x01), true);

            /// <summary>
            /// Reads index 0x09B6 - 0x099D = 25 of a block buffer, the last byte of this entry.
            /// </summary>
            public static Byte GetKeyVerCFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09B1)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09B6 - dataStartsAt, 0x01), true);
        }
        internal static partial class ReserveKey2
        {
            /// <summary>
            /// ReserveKey2 is the fifth entry, block-relative bytes 26 to 31, and ends at 0x09BD.
            /// </summary>
            public const ushort _StartOffset = 0x09B7;
            public const ushort EnableKeyEntry = 0x09B7; // 0 - 0
            public const ushort EnableKeyEntry_Length = 0x01;
            public const ushort KeyNoCek = 0x09B8; // 1 - 1
            public const ushort KeyNoCek_Length = 0x01;
            public const ushort KeyVerCek = 0x09B9; // 2 - 2
            public const ushort KeyVerCek_Length = 0x01;
            public const ushort KeyVerA = 0x09BA; // 3 - 3
            public const ushort KeyVerA_Length = 0x01;
            public const ushort KeyVerB = 0x09BB; // 4 - 4
            public const ushort KeyVerB_Length = 0x01;
            public const ushort KeyVerC = 0x09BC; // 5 - 5
            public const ushort KeyVerC_Length = 0x01;

            public const ushort _EndOffset = 0x09BD;
            public const ushort _Length = 0x06;
            /// <summary>
            /// Uses the same single-byte read; with a block buffer and dataStartsAt 0x099D this is
            /// index 26.
            /// </summary>
            public static Byte GetEnableKeyEntryFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09B7)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09B7 - dataStartsAt, 0x01), true);

            public static Byte GetKeyNoCekFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09B7)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09B8 - dataStartsAt, 0x01), true);

            /// <summary>
            /// Reads index 0x09B9 - 0x09B7 = 2 of a buffer holding only this entry.
            /// </summary>
            public static Byte GetKeyVerCekFrom(ReadOnlySpan<Byte> data, Int32 dataStartsAt = 0x09B7)
                => Helper.StructHelper.ReadAsLittleEndian<Byte>(data.Slice(0x09B9 - dataStartsAt, 0x01), true);
        }
    }
}
