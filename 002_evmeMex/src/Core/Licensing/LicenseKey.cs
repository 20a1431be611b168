using System.Text;

namespace evmeMex.Core.Licensing;

/// <summary>
/// Abstract base class for handling various types of license keys, with variations defined by derived classes.
/// </summary>
internal abstract class LicenseKey
{
    /// <summary>
    /// The raw string is kept, and Segments re-splits it on every access.
    /// </summary>
    private readonly string _rawString;

    /// <summary>
    /// Initializes a new instance of a license key from its raw string representation.
    /// </summary>
    /// <param name="rawString">The raw string representation of the license key.</param>
    protected LicenseKey(string rawString)
    {
        _rawString = rawString;
    }

    /// <summary>
    /// Both values are zero until a derived constructor sets them, so validation is only meaningful
    /// after construction finishes.
    /// </summary>
    protected int CanonicalMinimumLength { get; init; }
    /// <summary>
    /// The segment count is also used as the split limit plus one. Any extra '-' pieces fold into
    /// one surplus segment, so the length check fails. For example, with 4, "A-B-C-D-E-F" yields 5
    /// parts and is rejected.
    /// </summary>
    protected int CanonicalSegmentCount { get; init; }

    /// <summary>
    /// Gets the segments of the license key. Segments are substrings of the license key split by the delimiter '-'.
    /// </summary>
    public string[] Segments => _rawString.Split('-', CanonicalSegmentCount + 1);

    /// <summary>
    /// Validates whether the license key is in a valid format based on our known canonical form, determined by the derived classes.
    /// </summary>
    /// <returns>Returns true if the license key is valid; otherwise, false.</returns>
    public bool IsValid => _rawString.Length >= CanonicalMinimumLength && Segments.Length == CanonicalSegmentCount;

    /// <summary>
    /// Parses a string representation of our licensing keys and returns an instance of the specified key type.
    /// </summary>
    /// <typeparam name="TKeyType">The type of the key to parse the string into. Must be a subclass of <see cref="LicenseKey"/>.</typeparam>
    /// <param name="rawString">The string representation of the license key.</param>
    /// <returns>Returns an instance of the specified key type.</returns>
    /// <exception cref="InvalidOperationException">Thrown if the provided <paramref name="rawString"/> does not match the requested key type or is invalid.</exception>
    public static TKeyType ParseFromString<TKeyType>(string rawString) where TKeyType : LicenseKey
    {
        // Only ModuleKey and BasicKey can be created here. Any other LicenseKey subclass throws,
        // even though the type constraint allows it.
        LicenseKey key = typeof(TKeyType) switch
        {
            not null when typeof(TKeyType) == typeof(ModuleKey) => new ModuleKey(rawString),
            not null when typeof(TKeyType) == typeof(BasicKey) => new BasicKey(rawString),
            _ => throw new InvalidOperationException("Unknown key type.")
        };

        // Validation runs after construction because the canonical limits come from the derived
        // constructor.
        if (!key.IsValid)
            throw new InvalidOperationException("Provided string does not match the requested Key Type");

        // The cast cannot fail, since the switch created exactly TKeyType.
        return (TKeyType)key;
    }

    public static TKeyType ParseFromObfuscatedString<TKeyType>(string rawString, string systemNumber)
        where TKeyType : LicenseKey
    {
        // If the system number is wrong, this surfaces either as a CryptographicException from the
        // padding check or as an InvalidOperationException when the decoded text fails IsValid.
        var deobfuscated = DeobfuscateLicenseString(rawString, systemNumber);
        return ParseFromString<TKeyType>(deobfuscated);
    }

    private static string DeobfuscateLicenseString(string encryptedLicenseHex, string systemNumber)
    {
        if (string.IsNullOrWhiteSpace(encryptedLicenseHex))
            throw new ArgumentException("'encryptedLicenseHex' cannot be null or whitespace.",
                nameof(encryptedLicenseHex));

        if (string.IsNullOrEmpty(systemNumber))
            throw new ArgumentException("'systemNumber' cannot be null or empty.",
                nameof(systemNumber));

        // AES Key for module numbers and licenses
        byte[] keyBytes =
            [0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00];
        // The IV is the system number left-padded with '0' to 16 ASCII characters; for example,
        // "4711" becomes "0000000000004711". PadLeft never truncates, so a longer number gives a
        // longer IV and a larger block size.
        var ivBytes = Encoding.ASCII.GetBytes(systemNumber.PadLeft(16, '0'));

        // This throws FormatException for an odd-length or non-hex input.
        var cipherText = Convert.FromHexString(encryptedLicenseHex);

        return AESHelpers.DecryptStringFromBytes(cipherText, keyBytes, ivBytes);
    }
}
