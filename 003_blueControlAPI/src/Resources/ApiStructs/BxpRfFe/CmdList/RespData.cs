/*
 * Converts the Identify response between the record's fields and a fixed byte layout. ToSpan
 * copies each field into its own slice of the buffer, and the exact-length FromSpan rebuilds a
 * record from the same slices. The FromSpan overload with bytesRead checks only a minimum length
 * and passes the first BinarySize bytes to the exact-length overload, so both read paths share one
 * layout. Scalar fields go through the StructHelper little-endian helpers, while fixed-size array
 * types such as Array3 and Array60 convert themselves. The slice bounds in ToSpan and FromSpan
 * must stay identical, and widening one field shifts every later offset in both methods.
 */
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Types;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.CmdList;

/// <summary> Antwort auf das Identify Kommando: Liefert grundlegende Informationen zur Komponente </summary>
internal static partial class DoorCtrl
{
    internal static partial class Identify
    {
        internal sealed partial record RespData : IApiBxpRfFeRespData<RespData>
        {
            /// <inheritdoc cref="blueControlAPI.Resources.ApiStructs.BxpRfFe.IData.ToSpan" />
            public void ToSpan(Span<byte> span)
            {
                // The length must match exactly, so the caller sizes the buffer from BinarySize. A
                // larger buffer is rejected rather than partly filled.
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                // The slices follow each other with no gaps. Each field starts where the previous
                // one ends: Design takes byte 0, and HardwareVersion takes bytes 1 to 3.
                StructHelper.WriteLittleEndian(Design, span[..1]);
                // Each slice handed to a fixed-size array type has that type's length. Array3 gets
                // 3 bytes, and SystemNumber's Array5 gets 11..16.
                HardwareVersion.ToSpan(span[1..4]);
                FirmwareVersion.ToSpan(span[4..7]);
                StructHelper.WriteLittleEndian(HasBootloader, span[7..8]);
                BootloaderVersion.ToSpan(span[8..11]);
                SystemNumber.ToSpan(span[11..16]);
                StructHelper.WriteLittleEndian(BatteryCapacity, span[16..17]);
                ComponentId.ToSpan(span[17..20]);
                StructHelper.WriteLittleEndian(SecurityArea, span[20..21]);
                StructHelper.WriteLittleEndian(SubSecurityArea, span[21..22]);
                StructHelper.WriteLittleEndian(FlagTimeValid, span[22..23]);
                // TimeUtc takes 4 bytes, 23..27. TimeZoneOffset and DstOffset each take 2 bytes
                // and are the only signed fields in the layout.
                StructHelper.WriteLittleEndian(TimeUtc, span[23..27]);
                StructHelper.WriteLittleEndian(TimeZoneOffset, span[27..29]);
                StructHelper.WriteLittleEndian(FlagDst, span[29..30]);
                StructHelper.WriteLittleEndian(DstOffset, span[30..32]);
                StructHelper.WriteLittleEndian(FlagDayChange, span[32..33]);
                StructHelper.WriteLittleEndian(DayChange, span[33..34]);
                StructHelper.WriteLittleEndian(Weekday, span[34..35]);
                StructHelper.WriteLittleEndian(Day, span[35..36]);
                StructHelper.WriteLittleEndian(Month, span[36..37]);
                // Year is the only 2-byte unsigned field in the date block, 37..39, so Hour starts
                // at 39 instead of 38.
                StructHelper.WriteLittleEndian(Year, span[37..39]);
                StructHelper.WriteLittleEndian(Hour, span[39..40]);
                StructHelper.WriteLittleEndian(Minute, span[40..41]);
                StructHelper.WriteLittleEndian(Second, span[41..42]);
                StructHelper.WriteLittleEndian(LanbeNex, span[42..46]);
                // ComponentName is 60 bytes, 46..106, and ProductName further down is 64 bytes,
                // 115..179.
                ComponentName.ToSpan(span[46..106]);
                StructHelper.WriteLittleEndian(NumberOfAccessAttempts, span[106..110]);
                StructHelper.WriteLittleEndian(NumberOfAccessAttemptsSinceLastBatteryChange, span[110..114]);
                StructHelper.WriteLittleEndian(PassivCylinder, span[114..115]);
                ProductName.ToSpan(span[115..179]);
                // The last slice ends at offset 186, which is where the whole layout ends.
                // BinarySize has to equal 186 for the length check above to accept a buffer that
                // these slices fill.
                AdditionalIdentifier.ToSpan(span[179..186]);
            }

            /// <summary> Liest die Daten vom Anfang des Spans und liefert die Anzahl gelesener Bytes </summary>
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                // Only a lower bound is checked, so trailing bytes are allowed. For example, a
                // 200-byte span sets bytesRead to BinarySize and leaves the rest for the caller.
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;
                // Passing exactly the first BinarySize bytes makes the exact-length check in the
                // other overload pass.
                return FromSpan(span[..BinarySize]);
            }

            /// <inheritdoc cref="blueControlAPI.Resources.ApiStructs.BxpRfFe.ICmdData.FromSpan(System.ReadOnlySpan{byte})" />
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                // Every slice here mirrors ToSpan. The two offsets are read as signed short with
                // false as the last argument, and all other scalar fields use true.
                return new()
                {
                    Design = StructHelper.ReadAsLittleEndian<byte>(span[..1], true),
                    HardwareVersion = Array3.FromSpan(span[1..4]),
                    FirmwareVersion = Array3.FromSpan(span[4..7]),
                    HasBootloader = StructHelper.ReadAsLittleEndian<byte>(span[7..8], true),
                    BootloaderVersion = Array3.FromSpan(span[8..11]),
                    SystemNumber = Array5.FromSpan(span[11..16]),
                    BatteryCapacity = StructHelper.ReadAsLittleEndian<byte>(span[16..17], true),
                    ComponentId = Array3.FromSpan(span[17..20]),
                    SecurityArea = StructHelper.ReadAsLittleEndian<byte>(span[20..21], true),
                    SubSecurityArea = StructHelper.ReadAsLittleEndian<byte>(span[21..22], true),
                    FlagTimeValid = StructHelper.ReadAsLittleEndian<byte>(span[22..23], true),
                    TimeUtc = StructHelper.ReadAsLittleEndian<uint>(span[23..27], true),
                    TimeZoneOffset = StructHelper.ReadAsLittleEndian<short>(span[27..29], false),
                    FlagDst = StructHelper.ReadAsLittleEndian<byte>(span[29..30], true),
                    DstOffset = StructHelper.ReadAsLittleEndian<short>(span[30..32], false),
                    FlagDayChange = StructHelper.ReadAsLittleEndian<byte>(span[32..33], true),
                    DayChange = StructHelper.ReadAsLittleEndian<byte>(span[33..34], true),
                    Weekday = StructHelper.ReadAsLittleEndian<byte>(span[34..35], true),
                    Day = StructHelper.ReadAsLittleEndian<byte>(span[35..36], true),
                    Month = StructHelper.ReadAsLittleEndian<byte>(span[36..37], true),
                    Year = StructHelper.ReadAsLittleEndian<ushort>(span[37..39], true),
                    Hour = StructHelper.ReadAsLittleEndian<byte>(span[39..40], true),
                    Minute = StructHelper.ReadAsLittleEndian<byte>(span[40..41], true),
                    Second = StructHelper.ReadAsLittleEndian<byte>(span[41..42], true),
                    LanbeNex = StructHelper.ReadAsLittleEndian<uint>(span[42..46], true),
                    ComponentName = Array60.FromSpan(span[46..106]),
                    NumberOfAccessAttempts = StructHelper.ReadAsLittleEndian<uint>(span[106..110], true),
                    NumberOfAccessAttemptsSinceLastBatteryChange =
                        StructHelper.ReadAsLittleEndian<uint>(span[110..114], true),
                    PassivCylinder = StructHelper.ReadAsLittleEndian<byte>(span[114..115], true),
                    ProductName = Array64.FromSpan(span[115..179]),
                    AdditionalIdentifier = Array7.FromSpan(span[179..186])
                };
            }
        }
    }
}
