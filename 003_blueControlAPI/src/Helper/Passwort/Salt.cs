/*
 * Produces a random salt: 16 bytes from the cryptographic random number generator, returned as a
 * 24-character Base64 string.
 */
using System.Security.Cryptography;

namespace blueControlAPI.Helper.Passwort {
    public static class Salt {
        /// <summary>
        /// Erstellen Sie einen Salt.
        /// </summary>
        public static string Create() {
            var bytes = RandomNumberGenerator.GetBytes(16);

            return Convert.ToBase64String(bytes);
        }
    }
}
