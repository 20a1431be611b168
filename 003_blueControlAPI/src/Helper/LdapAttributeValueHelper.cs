/*
 * Turns raw LDAP attribute values (byte arrays) into display strings, picking a conversion from
 * the attribute's schema syntax OID and, for some syntaxes, from the attribute name.
 * GetStringifiedValues finds the syntax through the schema and tries the RFC 2252 syntax prefix
 * first, then the Active Directory prefix. Each branch hands ValueView one conversion: UTF-8
 * decoding, Base64, or a parser in this class for generalized time, AD tick-count timestamps,
 * userAccountControl flags, GUIDs or SIDs. Syntaxes that resolve under neither prefix, or that
 * match no case, fall through to Base64. The class holds no mutable state; the only shared value
 * is the 1601 epoch.
 */
using System.Buffers.Binary;
using System.Diagnostics.CodeAnalysis;
using blueControlAPI.Helper.Extensions;
using Novell.Directory.Ldap;
using Novell.Directory.Ldap.Utilclass;

namespace blueControlAPI.Helper;

public static class LdapAttributeValueHelper {
    /// <summary>
    /// Base for AD large-integer timestamps, which count 100 ns ticks from this instant; its Utc
    /// kind makes every converted timestamp UTC.
    /// </summary>
    private static readonly DateTime ActiveDirectoryEpoch = new(1601, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Decodes the UTF-8 bytes into a pooled char buffer and parses that. The rented buffer may be
    /// longer than requested, so only the first charCount chars are passed on. The buffer goes back
    /// to the pool when the method returns; the result is a value type and keeps no reference to
    /// it.
    /// </summary>
    public static DateTimeOffset ParseX208GeneralizedTime(ReadOnlySpan<byte> value) {
        var encoding = System.Text.Encoding.UTF8;
        using var memoryOwner = System.Buffers.MemoryPool<char>.Shared.Rent(encoding.GetCharCount(value));
        var chars = memoryOwner.Memory.Span;
        var charCount = encoding.GetChars(value, chars);
        return ParseX208GeneralizedTime(chars[..charCount]);
    }

    /// <summary>
    /// Date layout for the first 8 characters. The time layout below takes up to 7 fractional
    /// digits, the resolution of a .NET tick.
    /// </summary>
    private const string Iso2014Date = "yyyyMMdd";
    private const string Iso3307Time = "HHmmss.FFFFFFF";

    /// <summary>
    /// Layout handled: 8 date chars, 6 time digits, an optional fraction, then optionally 'Z' or a
    /// sign with four digits. Index 22 is 8 + 6 + 1 (dot) + 7 fraction digits, the longest fraction
    /// the time format takes. Example: 9 fraction digits put timeEnd at 24, so chars 22–23 are only
    /// checked to be digits and the time is parsed from chars 8–21, which truncates and does not
    /// round.
    /// </summary>
    private static DateTimeOffset ParseX208GeneralizedTime(ReadOnlySpan<char> value) {
        var datepart = DateOnly.ParseExact(value[..8], Iso2014Date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
        // The date part has no '-' in its yyyyMMdd form, so the first 'Z', '+' or '-' marks the
        // start of the zone. If none is found, the whole text is date and time.
        var timeEnd = value.IndexOfAny(['Z', '+', '-']);
        if(timeEnd < 0)
            timeEnd = value.Length;

        var fractionEnd = timeEnd;
        if(timeEnd > 22) { //long enough to have FractionalSeconds
            // Fraction digits beyond the seventh must still be digits; the first non-digit there
            // is reported with its absolute position.
            var anyDigitIndex = value.Slice(22, timeEnd-22).IndexOfAnyExceptInRange('0', '9');
            if(anyDigitIndex >= 0)
                return ThrowUnrecognizedCharacters(value, 22+anyDigitIndex);
            fractionEnd = 22;
        }
        // Parses chars 8 up to the end of the fraction, or up to the zone when there are 7 or
        // fewer fraction digits.
        var timepart = TimeOnly.ParseExact(value.Slice(8, fractionEnd-8), Iso3307Time, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);

        // A zone suffix yields an explicit offset. With no suffix, the time is taken as
        // machine-local, and the DateTime converts implicitly to a DateTimeOffset carrying the
        // local offset.
        if(value.Length > timeEnd) {
            TimeSpan zoneOffset;
            switch(value[timeEnd]) {
            case '+':
            case '-':
                // A numeric zone must be exactly sign plus hhmm, filling timeEnd..timeEnd+4.
                // Longer text is rejected here; shorter text makes Slice throw. Example: "+0130"
                // gives an offset of 1 h 30 min, and "-0130" gives the negated offset.
                if(value.Length > timeEnd+5)
                    return ThrowUnrecognizedCharacters(value, timeEnd+5);
                var zoneHours   = byte.Parse(value.Slice(timeEnd+1, 2), System.Globalization.NumberStyles.Integer, null);
                var zoneMinutes = byte.Parse(value.Slice(timeEnd+3, 2), System.Globalization.NumberStyles.Integer, null);
                zoneOffset = new TimeSpan(zoneHours, zoneMinutes, 0);
                if(value[timeEnd] == '-')
                    zoneOffset = zoneOffset.Negate();
                break;
            // 'Z' means UTC and must be the final character.
            case 'Z':
                if(value.Length > timeEnd+1)
                    return ThrowUnrecognizedCharacters(value, timeEnd+1);
                zoneOffset = TimeSpan.Zero;
                break;
            //unknown zone
            default:
                return ThrowUnrecognizedCharacters(value, timeEnd);
            }

            // DateTimeOffset rejects offsets beyond ±14 hours, so a suffix like "+1500" throws
            // here.
            return new DateTimeOffset(datepart, timepart, zoneOffset);
        } else {
            // local as of unknown timezone identifier
            return new DateTime(datepart, timepart, DateTimeKind.Local);
        }
    }

    /// <summary>
    /// Always throws an ArgumentException naming the position and the rest of the text. The
    /// DateTimeOffset return type only lets callers write "return ThrowUnrecognizedCharacters(...)" in expression position.
    /// </summary>
    [DoesNotReturn]
    internal static DateTimeOffset ThrowUnrecognizedCharacters(ReadOnlySpan<char> value, int offset) => throw new ArgumentException($"Unerkannte Zeichen ab Position {offset}: {value[offset..]}", nameof(value));

    /// <summary>
    /// Reads the value as ASCII decimal digits into a long. Non-numeric text or overflow throws; it
    /// does not return null.
    /// </summary>
    public static DateTime? ParseLargeIntegerAsAdDateTime(ReadOnlySpan<byte> value) {
        long valueAsLong = long.Parse(value, System.Globalization.NumberStyles.Integer, null);
        return ParseLargeIntegerAsAdDateTime(valueAsLong);
    }

    /// <summary>
    /// Example: 864,000,000,000 ticks equal one day, giving the epoch plus one day. Only exactly 0
    /// and long.MaxValue are treated as sentinels.
    /// </summary>
    private static DateTime? ParseLargeIntegerAsAdDateTime(long value) {
        return value switch {
            0            => null,                                   //Represents that the value is not present for the user
            long.MaxValue => DateTime.MaxValue,                     //Represents that the value is set to never expire/set/update
            _            => ActiveDirectoryEpoch.AddTicks(value), //Counter of 100ns intervals since 1601-01-01 UTC
        };
    }

    /// <summary>
    /// Bit flags matching the numeric userAccountControl value. ToString lists the set flag names
    /// separated by commas, but prints the plain number if any set bit has no name here.
    /// </summary>
    [Flags]
    public enum UserAccountControl : uint {
        AdsUfAccountDisable                    = 0x0002,
        AdsUfHomedirRequired                   = 0x0008,
        AdsUfLockout                           = 0x0010,
        AdsUfPasswdNotreqd                     = 0x0020,
        AdsUfPasswdCantChange                  = 0x0040,
        AdsUfEncryptedTextPasswordAllowed      = 0x0080,
        AdsUfNormalAccount                     = 0x0200,
        AdsUfInterdomainTrustAccount           = 0x0800,
        AdsUfWorkstationTrustAccount           = 0x1000,
        AdsUfServerTrustAccount                = 0x2000,
        AdsUfDontExpirePasswd                  = 0x10000,
        AdsUfSmartcardRequired                 = 0x40000,
        AdsUfTrustedForDelegation              = 0x80000,
        AdsUfNotDelegated                      = 0x100000,
        AdsUfUseDesKeyOnly                     = 0x200000,
        AdsUfDontRequirePreauth                = 0x400000,
        AdsUfPasswordExpired                   = 0x800000,
        AdsUfTrustedToAuthenticateForDelegation = 0x1000000,
        AdsUfNoAuthDataRequired                = 0x2000000,
        AdsUfPartialSecretsAccount             = 0x04000000,
    }

    /// <summary>
    /// Returns null when the text is not an unsigned decimal integer. Any parsed number is cast,
    /// including bits with no named member.
    /// </summary>
    public static UserAccountControl? ParseUserAccountControl(ReadOnlySpan<byte> value) {
        if(!uint.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var intValue))
            return null;
        return (UserAccountControl)intValue;
    }

    /// <summary>
    /// Binary SID layout: byte 0 is the revision, byte 1 the sub-authority count, bytes 2–7 the
    /// big-endian identifier authority, then count little-endian 32-bit sub-authorities from byte 8
    /// onward. Values shorter than 8 bytes or with another revision come back as Base64. Example:
    /// authority 5 with sub-authorities 32 and 544 yields "S-1-5-32-544".
    /// </summary>
    public static string ParseObjectSid(ReadOnlySpan<byte> value) {
        if(value.Length < 8 || value[0] != 1) //Revision 1; at least 1 in subAuthorityCount
            return Convert.ToBase64String(value);

        var valueBuilder = new System.Text.StringBuilder();
        valueBuilder.Append($"S-{value[0]}");

        var identifierAuthority = StructHelper.ReadAsBigEndian<ulong>(value.Slice(2, 6), bigEndian: true);
        // Authorities that fit in 32 bits print as decimal; larger ones print as 0x-prefixed hex.
        if(identifierAuthority < (1ul << 32))
            valueBuilder.Append($"-{identifierAuthority}");
        else
            valueBuilder.Append($"-0x{identifierAuthority:X}");

        var subAuthorityCount = value[1];
        // The value must hold 8 + 4 × count bytes, otherwise Slice throws.
        for(int i = 0; i < subAuthorityCount; ++i) {
            var subAuthority = BinaryPrimitives.ReadUInt32LittleEndian(value.Slice(8 + 4*i, 4));
            valueBuilder.Append($"-{subAuthority}");
        }

        return valueBuilder.ToString();
    }

    /// <summary>
    /// Uses the attribute's base name for the schema lookup and converts all of its byte values.
    /// </summary>
    public static IReadOnlyList<string> GetStringifiedValues(LdapSchema ldapSchema, LdapAttribute attribute)
        => GetStringifiedValues(ldapSchema, attribute.GetBaseName(), attribute.ByteValues);
    /// <summary>
    /// The schema entry supplies only the syntax OID; the name is still passed along because some
    /// syntaxes branch on it.
    /// </summary>
    public static IReadOnlyList<string> GetStringifiedValues(LdapSchema ldapSchema, string attributeName, ByteArrayView values) {
        var ldapAttributeSchema = ldapSchema.GetAttributeSchema(attributeName);
        var syntaxString = ldapAttributeSchema.SyntaxString;
        return GetStringifiedValues(syntaxString, attributeName, values);
    }

    public static IReadOnlyList<string> GetStringifiedValues(string syntaxString, string attributeName, ByteArrayView values) {
        // Covers syntax OIDs under the RFC 2252 prefix. A resolved syntax with no case below
        // leaves this switch and goes on to the AD check and then the Base64 default.
        if(LdapHelper.TryResolvePrefixed("1.3.6.1.4.1.1466.115.121.1.", syntaxString, out LdapHelper.Rfc2252Syntaxes rfc2252Syntax)) {
            switch(rfc2252Syntax) {
                case LdapHelper.Rfc2252Syntaxes.Ia5String:
                case LdapHelper.Rfc2252Syntaxes.AccessPoint:
                case LdapHelper.Rfc2252Syntaxes.AttributeTypeDescription:
                case LdapHelper.Rfc2252Syntaxes.BitString:
                case LdapHelper.Rfc2252Syntaxes.Boolean:
                case LdapHelper.Rfc2252Syntaxes.CountryString:
                case LdapHelper.Rfc2252Syntaxes.Dn:
                case LdapHelper.Rfc2252Syntaxes.DataQualitySyntax:
                case LdapHelper.Rfc2252Syntaxes.DeliveryMethod:
                case LdapHelper.Rfc2252Syntaxes.DirectoryString:
                case LdapHelper.Rfc2252Syntaxes.DitContentRuleDescription:
                case LdapHelper.Rfc2252Syntaxes.DitStructureRuleDescription:
                case LdapHelper.Rfc2252Syntaxes.DlSubmitPermission:
                case LdapHelper.Rfc2252Syntaxes.DsaQualitySyntax:
                case LdapHelper.Rfc2252Syntaxes.DseType:
                case LdapHelper.Rfc2252Syntaxes.EnhancedGuide:
                case LdapHelper.Rfc2252Syntaxes.FacsimileTelephoneNumber:
                case LdapHelper.Rfc2252Syntaxes.Guide:
                case LdapHelper.Rfc2252Syntaxes.MasterAndShadowAccessPoints:
                case LdapHelper.Rfc2252Syntaxes.MatchingRuleDescription:
                case LdapHelper.Rfc2252Syntaxes.MatchingRuleUseDescription:
                case LdapHelper.Rfc2252Syntaxes.MailPreference:
                case LdapHelper.Rfc2252Syntaxes.MhsOrAddress:
                case LdapHelper.Rfc2252Syntaxes.NameAndOptionalUid:
                case LdapHelper.Rfc2252Syntaxes.NameFormDescription:
                case LdapHelper.Rfc2252Syntaxes.NumericString:
                case LdapHelper.Rfc2252Syntaxes.ObjectClassDescription:
                case LdapHelper.Rfc2252Syntaxes.Oid:
                case LdapHelper.Rfc2252Syntaxes.OtherMailbox:
                case LdapHelper.Rfc2252Syntaxes.PostalAddress:
                case LdapHelper.Rfc2252Syntaxes.ProtocolInformation:
                case LdapHelper.Rfc2252Syntaxes.PresentationAddress:
                case LdapHelper.Rfc2252Syntaxes.PrintableString:
                case LdapHelper.Rfc2252Syntaxes.SubtreeSpecification:
                case LdapHelper.Rfc2252Syntaxes.SupplierInformation:
                case LdapHelper.Rfc2252Syntaxes.SupplierOrConsumer:
                case LdapHelper.Rfc2252Syntaxes.SupplierAndConsumer:
                case LdapHelper.Rfc2252Syntaxes.TelephoneNumber:
                case LdapHelper.Rfc2252Syntaxes.TeletexTerminalIdentifier:
                case LdapHelper.Rfc2252Syntaxes.TelexNumber:
                case LdapHelper.Rfc2252Syntaxes.UtcTime:
                case LdapHelper.Rfc2252Syntaxes.LdapSyntaxDescription:
                case LdapHelper.Rfc2252Syntaxes.ModifyRights:
                case LdapHelper.Rfc2252Syntaxes.LdapSchemaDefinition:
                case LdapHelper.Rfc2252Syntaxes.LdapSchemaDescription:
                case LdapHelper.Rfc2252Syntaxes.SubstringAssertion:
                    // These syntaxes carry text, so each value is decoded as UTF-8 as it stands.
                    return values.ValueView(System.Text.Encoding.UTF8.GetString);

                case LdapHelper.Rfc2252Syntaxes.Audio:
                case LdapHelper.Rfc2252Syntaxes.Jpeg:
                case LdapHelper.Rfc2252Syntaxes.AciItem:
                case LdapHelper.Rfc2252Syntaxes.SupportedAlgorithm:
                case LdapHelper.Rfc2252Syntaxes.Fax:
                case LdapHelper.Rfc2252Syntaxes.CertificatePair:
                case LdapHelper.Rfc2252Syntaxes.CertificateList:
                case LdapHelper.Rfc2252Syntaxes.Certificate:
                case LdapHelper.Rfc2252Syntaxes.Binary:
                    // Binary syntaxes have no text form and are shown as Base64.
                    return values.ValueView(bytes => Convert.ToBase64String(bytes));

                case LdapHelper.Rfc2252Syntaxes.GeneralizedTime:
                    // Re-emits the time in round-trip "O" format with its offset; a malformed
                    // value throws and yields no text.
                    return values.ValueView(value => ParseX208GeneralizedTime(value).ToString("O", System.Globalization.CultureInfo.InvariantCulture));

                case LdapHelper.Rfc2252Syntaxes.Integer:
                    // userAccountControl shows flag names instead of the number; text that does
                    // not parse becomes an empty string. Other integers stay as their decimal
                    // text.
                    if(string.Equals(attributeName, "userAccountControl", StringComparison.OrdinalIgnoreCase)) {
                        return values.ValueView(value => ParseUserAccountControl(value)?.ToString() ?? string.Empty);
                    }
                    return values.ValueView(System.Text.Encoding.UTF8.GetString);

                case LdapHelper.Rfc2252Syntaxes.OctetString:
                    // These two attributes hold a GUID whose first three fields are little-endian,
                    // hence bigEndian: false. An empty value gives "", and any non-empty length
                    // other than 16 bytes makes the Guid constructor throw.
                    if(string.Equals(attributeName, "objectGUID", StringComparison.OrdinalIgnoreCase) || string.Equals(attributeName, "mS-DS-ConsistencyGuid", StringComparison.OrdinalIgnoreCase)) {
                        return values.ValueView(value => {
                            return value.Length != 0
                                ? new Guid(value, bigEndian: false).ToString()
                                : "";
                        });
                    } else if(string.Equals(attributeName, "objectSid", StringComparison.OrdinalIgnoreCase)) {
                        // SIDs get the "S-…" text form, or Base64 when the header check in
                        // ParseObjectSid fails.
                        return values.ValueView(ParseObjectSid);
                    }
                    // Other octet strings may be arbitrary bytes, so Base64 is used.
                    return values.ValueView(bytes => Convert.ToBase64String(bytes));
            }
        }
        // Covers Active Directory syntax OIDs; this check only runs when the RFC 2252 branch
        // returned nothing.
        if(LdapHelper.TryResolvePrefixed("1.2.840.113556.1.4.", syntaxString, out LdapHelper.AdSyntaxes adSyntax)) {
            switch(adSyntax) {
                case LdapHelper.AdSyntaxes.ObjectOrName:
                case LdapHelper.AdSyntaxes.ObjectDnString:
                    return values.ValueView(System.Text.Encoding.UTF8.GetString);

                case LdapHelper.AdSyntaxes.ObjectDnBinary:
                case LdapHelper.AdSyntaxes.StringNtSecDesc:
                    return values.ValueView(bytes => Convert.ToBase64String(bytes));

                case LdapHelper.AdSyntaxes.LargeInteger:
                    // Names the LargeInteger attributes whose value is an AD tick count rather
                    // than a plain number.
                    bool ValueAsTimestampAttribute(string attributeName) {
                        return string.Equals(attributeName, "accountExpires", StringComparison.OrdinalIgnoreCase)
                            || string.Equals(attributeName, "badPasswordTime", StringComparison.OrdinalIgnoreCase)
                            || string.Equals(attributeName, "lastLogoff", StringComparison.OrdinalIgnoreCase)
                            || string.Equals(attributeName, "lastLogon", StringComparison.OrdinalIgnoreCase)
                            || string.Equals(attributeName, "lockoutTime", StringComparison.OrdinalIgnoreCase)
                            || string.Equals(attributeName, "pwdLastSet", StringComparison.OrdinalIgnoreCase);
                    }
                    // Timestamps become "O"-formatted UTC text. A value of 0 becomes an empty
                    // string, and long.MaxValue becomes the text of DateTime.MaxValue.
                    if(ValueAsTimestampAttribute(attributeName)) {
                        return values.ValueView(bytes => ParseLargeIntegerAsAdDateTime(bytes)?.ToString("O", System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty);
                    }
                    // Other large integers arrive as decimal text and are decoded unchanged.
                    return values.ValueView(System.Text.Encoding.UTF8.GetString);

                case LdapHelper.AdSyntaxes.StringCase:
                case LdapHelper.AdSyntaxes.StringTeletext:
                    // Case-sensitive and teletex strings are decoded as UTF-8 like the RFC 2252
                    // text syntaxes.
                    return values.ValueView(System.Text.Encoding.UTF8.GetString);
            }
        }
        //default stringification
        return values.ValueView(bytes => Convert.ToBase64String(bytes));
    }
}
