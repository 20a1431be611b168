/*
 * Parses, validates and encrypts hyphen-separated licence keys: a basic key has 7 segments and at
 * least 25 characters, a module key has 4 segments and at least 15. The Split and TrySplit methods
 * turn a key into segments, and the Get accessors read fixed segment positions from such a split.
 * CheckLicenceId recomputes the last segment from the others and compares.
 * DecryptLicenceAndAddModulwert ties these together: it decrypts a DTO's key, splits it, checks
 * the module number and ID, then stores the module value. Encryption uses two keys from KeyRing
 * and an IV built from a number left-padded with '0' to 16 ASCII characters, and low-level
 * failures surface as LicenceCommonError.
 */
using System;
using static blueControlAPI.Datamodell.DTO.LizenzDTO;
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Helper
{
    public static class LicenceHelper
    {
        /// <summary>
        /// Segment counts and minimum lengths are checked together, so a key passes a split only
        /// when both fit its kind.
        /// </summary>
        public const int BasickeyNumberOfParts = 7;
        public const int ModulkeyNumberOfParts = 4;
        public const int SystemnumberLength = 6;
        public const int BasickeyMinLength = 25;
        public const int ModulkeyMinLength = 15;

        /// <summary>
        /// Fetched from KeyRing on every access: KeyForIdEnc produces the two-byte licence ID, and
        /// KeyForLicenceEnc encrypts whole keys.
        /// </summary>
        private static byte[] KeyForIdEnc { get => KeyRing.GetKeyBytes(KeyRing.Key.ForLicenceIdEnc); }
        private static byte[] KeyForLicenceEnc { get => KeyRing.GetKeyBytes(KeyRing.Key.ForLicenceEnc); }

        /// <summary>
        /// Split caps the result at max+1 pieces and keeps the remainder in the last one, so a key
        /// with too many hyphens gives max+1 elements and fails the equality checks. For example,
        /// with max 4, "a-b-c-d-e-f" gives 5 elements, not 6.
        /// </summary>
        private static string[] SplitIntoSegments(string licence, int maxExpectedSegments) =>
                licence.Split('-', maxExpectedSegments + 1);  // +1 lets us detect count mismatch

        /// <summary>Count segments without allocating strings.</summary>
        private static int CountSegments(string licence) =>
            licence.AsSpan().Count('-') + 1;

        ///<exception cref="LicenceWrongStructure"></exception>
        public static string[] SplitBasicKey([System.Diagnostics.CodeAnalysis.NotNull] string licence)
        {
            // Null or whitespace keys throw here directly; any other structural failure throws
            // through the null returned by TrySplitBasicKey.
            if (string.IsNullOrWhiteSpace(licence)) throw new LicenceWrongStructure();

            return TrySplitBasicKey(licence) ?? throw new LicenceWrongStructure();
        }

        public static string[]? TrySplitBasicKey(string licence)
        {
            // Returns null instead of throwing, and only the length and the hyphen count are
            // checked, not the segment contents. For example, "A-B-C-D-E-F-G" has 7 segments but
            // only 13 characters, so it is rejected.
            if (string.IsNullOrWhiteSpace(licence) || licence.Length < BasickeyMinLength) return null;

            var licenceSplit = SplitIntoSegments(licence, BasickeyNumberOfParts);
            return licenceSplit.Length == BasickeyNumberOfParts ? licenceSplit : null;
        }


        ///<exception cref="LicenceWrongStructure"></exception>
        public static string[] SplitModulKey([System.Diagnostics.CodeAnalysis.NotNull] string licence)
        {
            if (string.IsNullOrWhiteSpace(licence)) throw new LicenceWrongStructure();

            return TrySplitModulKey(licence) ?? throw new LicenceWrongStructure();
        }

        public static string[]? TrySplitModulKey(string licence)
        {
            // For example, "123456-3-1-ABCD" has 4 segments and exactly 15 characters, so it
            // passes; one character fewer returns null.
            if (string.IsNullOrWhiteSpace(licence) || licence.Length < ModulkeyMinLength) return null;

            var licenceSplit = SplitIntoSegments(licence, ModulkeyNumberOfParts);
            return licenceSplit.Length == ModulkeyNumberOfParts ? licenceSplit : null;

        }


        ///<exception cref="LicenceWrongStructure"></exception>
        public static string[] SplitBasicOrModulKey([System.Diagnostics.CodeAnalysis.NotNull] string licence)
        {
            if (string.IsNullOrWhiteSpace(licence)) throw new LicenceWrongStructure();

            return TrySplitBasicOrModulKey(licence) ?? throw new LicenceWrongStructure();
        }
        public static string[]? TrySplitBasicOrModulKey(string licence)
        {
            // Both handlers return the split unchanged, so the caller can tell the key kind only
            // from the Length of the result.
            return TrySplitBasicOrModulKey(licence,
                                            handleBasicKey: licenceSplit => licenceSplit,
                                            handleModulKey: licenceSplit => licenceSplit,
                                            fallback: () => null);
        }

        /// <summary>
        /// Dispatches to a handler by segment count, so callers can act on the key kind without
        /// splitting twice.
        /// </summary>
        public static T TrySplitBasicOrModulKey<T>(string licence, Func<string[], T> handleBasicKey, Func<string[], T> handleModulKey, Func<T> fallback)
        {
            // This precheck rejects only keys shorter than both minimums; the minimum for each
            // kind is applied again in the switch.
            if (string.IsNullOrWhiteSpace(licence) || (licence.Length < BasickeyMinLength && licence.Length < ModulkeyMinLength)) return fallback();

            // Splitting with the basic-key cap (at most 8 pieces) keeps a 4-segment module key
            // whole and still exposes basic keys that have extra hyphens.
            var licenceSplit = SplitIntoSegments(licence, BasickeyNumberOfParts);
            // For example, a 20-character key with 4 segments goes to handleModulKey. A
            // 20-character key with 7 segments misses the 25-character minimum and goes to
            // fallback, as does any other segment count.
            return licenceSplit.Length switch
            {
                ModulkeyNumberOfParts when licence.Length >= ModulkeyMinLength => handleModulKey(licenceSplit),
                BasickeyNumberOfParts when licence.Length >= BasickeyMinLength => handleBasicKey(licenceSplit),
                _ => fallback()
            };
        }



        ///<exception cref="LicenceWrongStructure">indicates that the length of the licance the hyphens(-) are cheked but NOT the actual values in the parts</exception>
        public static bool IsBasicKey(string licence)
        {
            // Unlike the split methods, this throws on malformed input, and it counts every hyphen
            // with no cap.
            if (string.IsNullOrWhiteSpace(licence) || (licence.Length < BasickeyMinLength && licence.Length < ModulkeyMinLength)) throw new LicenceWrongStructure();

            var segments = CountSegments(licence);

            return segments switch
            {
                ModulkeyNumberOfParts when licence.Length >= ModulkeyMinLength => false,
                BasickeyNumberOfParts when licence.Length >= BasickeyMinLength => true,
                _ => throw new LicenceWrongStructure()
            };
        }



        /// <summary>works with both, Basic and Modul keys</summary>
        ///<param name = "licenceSplit" >It must be ensured that the string is has been correctly split !!!!!!</param>
        public static string GetFortlaufendeOderSystemnummer(string[] licenceSplit)
        {
            // Segment 0 exists in both key kinds; CheckModulConsecutiveNumber compares it between
            // a basic key and a module key.
            return licenceSplit[0];
        }
        public static Modulnummern GetModulnummer(string[] licenceSplit)
        {
            // int.Parse throws FormatException on non-numeric text, and the cast also accepts
            // numbers with no named Modulnummern member; CheckLicenceId rejects undefined ones for
            // module keys.
            return (Modulnummern)int.Parse(licenceSplit[1]);
        }
        public static string GetModulwertString(string[] licenceSplit)
        {
            return licenceSplit[2];
        }
        public static int GetModulwert(string[] licenceSplit)
        {
            // Non-numeric text in segment 2 throws FormatException.
            return int.Parse(GetModulwertString(licenceSplit));
        }
        public static Basislizenzen GetBasislizenz(string[] licenceSplit)
        {
            // Only the second character of segment 3 is read, so a segment "B2XY" yields
            // Basislizenzen 2. A segment shorter than two characters throws
            // ArgumentOutOfRangeException.
            return (Basislizenzen)int.Parse(licenceSplit[3].AsSpan(1, 1));  // zero-alloc: no substring
        }
        /// <inheritdoc cref="DecryptLicenceAndAddModulwert(ILizenzDTO, string, string)"/>
        public static void DecryptLicenceAndAddModulwert(blueControlAPI.Anlagenverwaltung.Datamodell.DTO.AvLizenzDTO lizenzDto)
        {
            // The DTO's InitVector serves as the IV. Passing null as systemnummer makes the ID
            // check use segment 0 of the decrypted key.
            var systemnummer = lizenzDto.InitVector ?? "";
            // InitVector is cleared only for module licences, while Lizenzkey is replaced by
            // plaintext in both cases.
            if (DecryptLicenceAndAddModulwert(lizenzDto, systemnummer, null))
                lizenzDto.InitVector = null;
        }
        /// <inheritdoc cref="DecryptLicenceAndAddModulwert(ILizenzDTO, string, string)"/>
        public static bool DecryptLicenceAndAddModulwert(ILizenzDTO lizenzDto, string systemnummer)
        {
            // The same number serves both as the decryption IV and as the number for the ID check.
            return DecryptLicenceAndAddModulwert(lizenzDto, systemnummer, systemnummer);
        }


        /// <summary>
        /// decrypts the Licencekey of the <paramref name="lizenzDto"/> AND SETS the decrypted Licencekey to the decrypted value and puts the Modulwert into its property
        /// </summary>
        ///<param name="systemnummer">is the speziel system number, or if passed null, the fortlaufendeNummer is used</param>
        /// <returns>true, if the Lizenzkey is a Modullizenz. false, if it is a basic Lizenz</returns>
        ///<param name="initVector">One Initialvector for all keys can be provided for the via intended use case here.</param>
        /// <exception cref="LicenceWrongId"></exception>
        /// <exception cref="LicenceWrongModulnummer"></exception>
        /// <exception cref="LicenceWrongStructure"></exception>
        /// <exception cref="LicenceCommonError"></exception>
        public static bool DecryptLicenceAndAddModulwert(ILizenzDTO lizenzDto, string? initVector, string? systemnummer)
        {
            // The key is overwritten with plaintext before any check, so the DTO keeps the
            // decrypted key even if a later check throws.
            lizenzDto.Lizenzkey = DecryptLicence(lizenzDto.Lizenzkey ?? "", initVector);

            // A DTO with Modulnummern.Null is treated as a basic licence: it is only decrypted,
            // not checked.
            if (lizenzDto.Modulnummer != Modulnummern.Null)
            {
                var licenceSplit = SplitBasicOrModulKey(lizenzDto.Lizenzkey);
                var modulnummer = GetModulnummer(licenceSplit);
                // The module number inside the decrypted key must equal the one stored on the DTO.
                if (modulnummer != lizenzDto.Modulnummer) throw new LicenceWrongModulnummer();

                // Without a systemnummer, the key's own segment 0 supplies the number, and a false
                // result from CheckLicenceId becomes LicenceWrongId.
                if(!CheckLicenceId(licenceSplit, systemnummer ?? GetFortlaufendeOderSystemnummer(licenceSplit))) throw new LicenceWrongId();

                lizenzDto.Modulwert = GetModulwert(licenceSplit);

                return true;
            }
            return false;
        }


        /// <summary>
        /// Checks a module value against the range rule for its module.
        /// </summary>
        public static bool CheckModulwert(Modulnummern modulnummer, int modulwert)
        {
            // For example, SoftwareMaintenanceAgreement with 1230 gives 30 (within 24 to 99) and
            // 12 (within 1 to 12), so it is true, while 1320 fails on 13. Anlagenverwaltung takes
            // 5, 10, 15 and so on; DigitaleIdentmedien takes any positive value; every other
            // module takes only 0 or 1.
            return modulnummer switch
            {
                Modulnummern.SoftwareMaintenanceAgreement => modulwert % 100 is >= 24 and <= 99 && modulwert / 100 is >= 1 and <= 12,
                Modulnummern.DigitaleIdentmedien => modulwert >= 1,
                Modulnummern.Anlagenverwaltung => modulwert >= 5 && modulwert % 5 == 0,
                _ => modulwert is >= 0 and <= 1
            };
        }

        ///<exception cref="LicenceCommonError"></exception>
        public static string CreateLicenceId(string licence, string systemnummer)
        {
            if (systemnummer.Length < SystemnumberLength) throw new LicenceCommonError();
            try
            {
                // The IV is the number left-padded with '0' to 16 characters in ASCII, so "123456"
                // becomes "0000000000123456".
                var initVector = System.Text.Encoding.ASCII.GetBytes(systemnummer.PadLeft(16, '0'));
                var encryptedLicence = AES.EncryptStringToBytes(licence, KeyForIdEnc, initVector);
                // Only the last two ciphertext bytes are kept, which gives an ID of four uppercase
                // hex characters.
                var licenceId = Convert.ToHexString(encryptedLicence.AsSpan()[^2..]);
                return licenceId;
            }
            catch (Exception)
            {
                // Any error during encryption is mapped to LicenceCommonError, and the original
                // exception is not kept.
                throw new LicenceCommonError();
            }
        }
        ///<returns>true, if the licence is correct. false if they are not the same.</returns>
        ///<exception cref="LicenceCommonError">For Commen-Errors</exception>
        ///<exception cref="LicenceWrongId">Hides the "wrong licence" Error</exception>
        public static bool CheckLicenceId(string licence, string systemnummer)
        {
            // A key that splits as neither kind returns false instead of throwing.
            if (systemnummer.Length < SystemnumberLength) throw new LicenceCommonError();

            var licenceSplit = TrySplitBasicOrModulKey(licence);

            return licenceSplit is not null && CheckLicenceId(licenceSplit, systemnummer);
        }
        ///<returns>true, if the licence is correct. false if they are not the same.</returns>
        ///<exception cref="LicenceCommonError">For Commen-Errors</exception>
        ///<exception cref="LicenceWrongId">Hides the "wrong licence" Error</exception>
        public static bool CheckLicenceId(string[] licenceSplit, string systemnummer)
        {
            // Numbers shorter than six characters throw, and longer ones return false below, so
            // only six-character numbers are compared.
            if (systemnummer.Length < SystemnumberLength) throw new LicenceCommonError();
            try
            {
                if(systemnummer.Length != SystemnumberLength)
                    return false;

                // Segment 1 is parsed for both key kinds; a non-numeric value ends in
                // LicenceCommonError through the catch below.
                Modulnummern modulnummer = GetModulnummer(licenceSplit);
                if (licenceSplit.Length == ModulkeyNumberOfParts)
                {
                    //cannot throw an exception on switch default because BasicLicences are Modullicences too (with modulenumber=0)
                    if (!Enum.IsDefined(modulnummer) || modulnummer == Modulnummern.Null) throw new LicenceWrongId();
                }

                // Rebuilds the key without its last segment, the ID, so "S-3-1-ID" is checked as
                // "S-3-1".
                var checkLicence = string.Join('-', [.. licenceSplit[..^1]]);

                //for the Anlagenverwaltung the FortlaufendeSystemnummer will be used for creating the IV, otherwise only the systemnummber is used
                var initVektorString = modulnummer == Modulnummern.Anlagenverwaltung ? licenceSplit[0].PadLeft(16, '0') : systemnummer.PadLeft(16, '0');
                // For Anlagenverwaltung the IV comes from segment 0, so the passed number only has
                // to pass the length checks.
                var initVector = System.Text.Encoding.ASCII.GetBytes(initVektorString);

                // Uses the same key, IV padding and last-two-bytes step as CreateLicenceId, except
                // that Anlagenverwaltung keys take their IV from segment 0.
                var encryptedLicence = AES.EncryptStringToBytes(checkLicence, KeyForIdEnc, initVector);
                var licenceId = Convert.ToHexString(encryptedLicence.AsSpan()[^2..]);

                // Ordinal comparison is case-sensitive, so an ID written in lowercase never
                // matches the uppercase hex from Convert.ToHexString.
                return licenceId.Equals(licenceSplit[^1], StringComparison.Ordinal);
            }
            catch (LicenceWrongId)
            {
                // LicenceWrongId is passed through unchanged so the catch-all below does not turn
                // it into LicenceCommonError.
                throw;
            }
            catch (Exception)
            {
                throw new LicenceCommonError();
            }
        }

        ///<exception cref="LicenceWrongConsecutiveNumber"></exception>
        public static void CheckModulConsecutiveNumber(string[] basicLicenceSplit, string[] modulLicenceSplit)
        {
            // Segment 0 must be identical in both keys under ordinal string equality.
            if (basicLicenceSplit[0] != modulLicenceSplit[0]) throw new LicenceWrongConsecutiveNumber();
        }

        ///<exception cref="LicenceCommonError"></exception>
        public static string EncryptLicence(string licence, string systemnummer)
        {
            if (systemnummer.Length < SystemnumberLength) throw new LicenceCommonError();
            try
            {
                var initVector = System.Text.Encoding.ASCII.GetBytes(systemnummer.PadLeft(16, '0'));
                var encryptedLicence = AES.EncryptStringToBytes(licence, KeyForLicenceEnc, initVector);
                // Unlike CreateLicenceId, the whole ciphertext is hex-encoded so that
                // DecryptLicence can restore it.
                var hexString = Convert.ToHexString(encryptedLicence);
                return hexString;
            }
            catch (Exception)
            {
                throw new LicenceCommonError();
            }
        }
        ///<exception cref="LicenceCommonError"></exception>
        public static string DecryptLicence(string licence, string systemnummer)
        {
            try
            {
                // This check sits inside the try, so its LicenceCommonError is caught and replaced
                // by a new one.
                if (systemnummer.Length < SystemnumberLength) throw new LicenceCommonError();
                // A null result from ByteArray.FromHexString is replaced by an empty array before
                // decryption.
                byte[] cipherText = ByteArray.FromHexString(licence.AsSpan()) ?? [];
                // The IV must be derived exactly as in EncryptLicence for the same number.
                byte[] initVector = System.Text.Encoding.ASCII.GetBytes(systemnummer.PadLeft(16, '0'));
                var decryptedLicence = AES.DecryptStringFromBytes(cipherText, KeyForLicenceEnc, initVector);
                return decryptedLicence;
            }
            catch (Exception)
            {
                throw new LicenceCommonError();
            }
        }

        /// <summary>Generate a cryptographically secure random string.</summary>
        /// <remarks>
        /// Uses 
        /// <see cref="System.Security.Cryptography.RandomNumberGenerator.GetString(ReadOnlySpan{char}, int)"/>
        /// </remarks>
        public static string GenerateRandomString(int numberOfChars)
            => System.Security.Cryptography.RandomNumberGenerator.GetString(SpanHelper.Base64Alphabet, numberOfChars);
    }
}
