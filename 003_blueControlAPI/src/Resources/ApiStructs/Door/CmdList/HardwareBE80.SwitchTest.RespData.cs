/*
 * Converts a response holding four 16-bit readings to and from an 8-byte little-endian layout, and
 * gives it value equality, hashing and text output. The FromSpan overload that reports a count
 * trims a longer buffer to its first 8 bytes and passes it to the exact-length FromSpan, which
 * builds the record. ToSpan is the inverse. Equals, GetHashCode, PrintMembers and the copy
 * constructor all cover the same four fields, so a new field has to be added to each of them.
 */
namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using blueControlAPI.Helper;

/// <inheritdoc cref="blueControlAPI.Resources.Backend.Doors.HardwareBe80.Commands.SwitchTest"/>
internal static partial class HardwareBE80
{
    internal static partial class SwitchTest
    {
        internal sealed partial record RespData : IApiDoorRespData<RespData>
        {
            /// <inheritdoc/>
            public void ToSpan(Span<byte> span)
            {
                // The caller must size the span to exactly 8 bytes; a longer or shorter span
                // throws before anything is written.
                if (span.Length != 8)
                {
                    throw new ConvertErrorInStructHelper();
                }
                // Layout is offsets 0-1, 2-3, 4-5 and 6-7 in this order; FromSpan reads the same
                // offsets, so the two must change together.
                StructHelper.WriteLittleEndian<ushort>(this.BatterieVoltage, span[..2]);
                StructHelper.WriteLittleEndian<ushort>(this.MCUVoltage, span[2..4]);
                StructHelper.WriteLittleEndian<ushort>(this.UsbVoltage, span[4..6]);
                StructHelper.WriteLittleEndian<short>(this.Temperature, span[6..8]);
            }

            /// <inheritdoc cref="IApiDoorRespData{RespData}.FromSpan(ReadOnlySpan{byte}, out int)"/>
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                // Only a short buffer fails here; bytes past the eighth are left for the caller,
                // who advances by bytesRead.
                if (span.Length < 8)
                {
                    throw new ConvertErrorInStructHelper();
                }
                bytesRead = 8;
                // Slicing to exactly 8 bytes is needed because the overload below rejects any
                // other length.
                return RespData.FromSpan(span[..8]);
            }

            /// <inheritdoc/>
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 8)
                {
                    throw new ConvertErrorInStructHelper();
                }
                // Example: bytes 10 0E at offsets 0-1 give a BatterieVoltage of 0x0E10 = 3600, and
                // FF FF at offsets 6-7 give a Temperature of -1. The last argument is true for the
                // three unsigned fields and false for Temperature.
                return new RespData()
                {
                    BatterieVoltage = StructHelper.ReadAsLittleEndian<ushort>(span[..2], true),
                    MCUVoltage = StructHelper.ReadAsLittleEndian<ushort>(span[2..4], true),
                    UsbVoltage = StructHelper.ReadAsLittleEndian<ushort>(span[4..6], true),
                    Temperature = StructHelper.ReadAsLittleEndian<short>(span[6..8], false)
                };
            }

            /// <inheritdoc/>
            public bool Equals(RespData other) =>
                other is not null && (ReferenceEquals(this, other) ||
                this.BatterieVoltage == other.BatterieVoltage &&
                this.MCUVoltage == other.MCUVoltage &&
                this.UsbVoltage == other.UsbVoltage &&
                this.Temperature == other.Temperature);

            /// <inheritdoc/>
            public override int GetHashCode()
            {
                // Hashes the same four fields that Equals compares, so equal records get equal
                // hash codes.
                HashCode hash = new HashCode();
                hash.Add(this.BatterieVoltage);
                hash.Add(this.MCUVoltage);
                hash.Add(this.UsbVoltage);
                hash.Add(this.Temperature);
                return hash.ToHashCode();
            }

            /// <inheritdoc/>
            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("RespData");
                stringBuilder.Append(" { ");
                // PrintMembers always returns true, so the output looks like "RespData {
                // BatterieVoltage = 3600, ... Temperature = -1 }" with a space before the closing
                // brace.
                if (this.PrintMembers(stringBuilder))
                {
                    stringBuilder.Append(' ');
                }
                stringBuilder.Append('}');
                return stringBuilder.ToString();
            }

            private bool PrintMembers(StringBuilder builder)
            {
                builder.Append("BatterieVoltage = ");
                builder.Append(this.BatterieVoltage.ToString());
                builder.Append(", MCUVoltage = ");
                builder.Append(this.MCUVoltage.ToString());
                builder.Append(", UsbVoltage = ");
                builder.Append(this.UsbVoltage.ToString());
                builder.Append(", Temperature = ");
                builder.Append(this.Temperature.ToString());
                return true;
            }

            /// <summary>
            /// This constructor lets a record with-expression copy all four values without the
            /// required-member check failing.
            /// </summary>
            [SetsRequiredMembers]
            private RespData(RespData original)
            {
                this.BatterieVoltage = original.BatterieVoltage;
                this.MCUVoltage = original.MCUVoltage;
                this.UsbVoltage = original.UsbVoltage;
                this.Temperature = original.Temperature;
            }

            /// <inheritdoc cref="RespData(RespData)"/>
            public RespData()
            {
            }
        }
    }
}
