using System.Buffers;
using System.Buffers.Binary;
using System.Buffers.Text;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Cryptography.KeyDerivation;

namespace blueControlAPI.Helper.Passwort {
    public static class Hash {
        /// <summary>
        /// The identity-format export writes this same count into its header, so both hashing paths
        /// must keep using one value.
        /// </summary>
        private const int Iterations = 10000;

        /// <summary>
        /// Erstellen Sie aus einem Salt- und Klartext-Wert einen Byte-Hash-Wert.
        /// </summary>
        /// <param name="value">Klartext</param>
        /// <param name="salt">Salt</param>
        private static byte[] CreateBytes(string value, string salt) {
            // A null input yields an empty array, which Create turns into an empty string and
            // Validate treats as a failed match.
            if(value == null || salt == null) {
                return Array.Empty<byte>();
            }

            // The salt string's UTF-8 bytes are used directly as salt, not its Base64-decoded
            // bytes; the identity-format export embeds those same bytes.
            return Rfc2898DeriveBytes.Pbkdf2(
                value,
                Encoding.UTF8.GetBytes(salt),
                Iterations,
                HashAlgorithmName.SHA512,
                32);
        }

        /// <summary>
        /// Erstelle aus einem Klartext ein Hash und einen Salt. Falls der Klartext NULL ist, dann wird ein leerer Hash zurückgegeben.
        /// </summary>
        /// <param name="passwort">Klartext</param>
        /// <returns>(Salt, Hash)</returns>
        public static (string Salt, string Hash) CreateWithSalt(string passwort) {
            var salt = Salt.Create();
            var hash = Create(passwort, salt);

            return (salt, hash);
        }

        /// <summary>
        /// Hashen Sie einen Wert mit Salt.
        /// </summary>
        /// <param name="value">Passwort-String</param>
        public static string Create(string value, string salt) {
            var bytes = CreateBytes(value, salt);

            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Überprüfen Sie einen Wert mit einem Salt.
        /// </summary>
        /// <param name="value">Passwort-String</param>
        public static bool Validate(string value, string salt, string hash) {
            var bytes = CreateBytes(value, salt);

            // The length check stops an empty derived key from matching an empty stored hash;
            // FixedTimeEquals also returns false when lengths differ.
            return bytes.Length > 0 && CryptographicOperations.FixedTimeEquals(
                bytes,
                Convert.FromBase64String(hash ?? ""));
        }

        /// <summary>
        /// Wir verwenden teilweise Asp.Net.Core.Identity für die Benutzerverwaltung. Der PasswordHash wird von Identity in einem spezielen Binärformat gespeichert.
        /// </summary>
        /// <remarks>Wir erzeugen hier dieses Format selbst, damit wir nur einen Passwort Hash speichern.</remarks>
        /// <see cref="https://stackoverflow.com/questions/63750991/how-to-generate-custom-aspnetusers-passwordhash-for-aspnetusermanager-password"/>
        internal static string ToPasswordHasherV3Hash(string salt, string hash) {
            const int Pbkdf2IterCount = Iterations;

            var saltByteCount = Encoding.UTF8.GetByteCount(salt);
            // Gives an upper bound on the decoded size, so the rented buffer can hold the hash
            // before its real length is known.
            var hashMaxDecodedByteCount = Base64.GetMaxDecodedFromUtf8Length(hash.Length);

            // Layout is 1 version byte plus three 4-byte big-endian integers (PRF, iterations,
            // salt length), then salt, then hash.
            using var owner = MemoryPool<byte>.Shared.Rent(
                1 + 3 * 4
                + saltByteCount
                + hashMaxDecodedByteCount);

            var bytes = owner.Memory.Span;

            bytes[0] = 0x01; // version 3
            BinaryPrimitives.WriteInt32BigEndian(bytes.Slice(1, 4), (int)KeyDerivationPrf.HMACSHA512);
            BinaryPrimitives.WriteInt32BigEndian(bytes.Slice(5, 4), Pbkdf2IterCount);
            BinaryPrimitives.WriteInt32BigEndian(bytes.Slice(9, 4), saltByteCount);
            Encoding.UTF8.GetBytes(salt.AsSpan(), bytes.Slice(13, saltByteCount));

            if(!Convert.TryFromBase64Chars(hash.AsSpan(), bytes.Slice(13 + saltByteCount), out var hashByteCount)) {
                throw new ArgumentException("Hash could not be read", nameof(hash));
            }

            // Only the written prefix is encoded, because a rented buffer may be larger than
            // requested.
            return Convert.ToBase64String(bytes.Slice(0, 13 + saltByteCount + hashByteCount));
        }

        /// <summary>
        /// Berechne die Base64 Anzahl der Bytes des PasswordHasherV3 Hashs
        /// </summary>
        internal static int GetPasswordHasherV3HashLength() {
            // Example: 13 header bytes plus a 24-byte salt string plus a 32-byte key make 61
            // bytes, which encode to 84 Base64 characters.
            return Base64.GetMaxEncodedToUtf8Length(61);
        }
    }
}
