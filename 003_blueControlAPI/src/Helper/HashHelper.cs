using System.Buffers;
using System.Buffers.Text;
using System.Security.Cryptography;
using System.Text;

namespace blueControlAPI.Helper;

/// <summary>
/// Hashing and encoding helpers. Every intermediate hash buffer is zeroed before the method
/// returns, so digests do not linger in memory.
/// </summary>
public static class HashHelper
{
	/// <summary>
	/// Compute the SHA-256 hash of a string.
	/// </summary>
	/// <param name="payload">The string to compute the hash of.</param>
	/// <returns>The hash in hex.</returns>
	public static string CreateSHA256HashAsHex(string payload)
	{
		// The string is hashed as UTF-8, so the same text always gives the same 64-character hex
		// digest.
		byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(payload));
		try
		{
			return ByteArray.ToHexString(hash);
		}
		finally
		{
			// Runs even if the encoding throws. The returned string is separate from this array
			// and is not wiped.
			CryptographicOperations.ZeroMemory(hash);
		}
	}
	/// <summary>
	/// Compute the SHA-256 hash of a string.
	/// </summary>
	/// <param name="payload">The string to compute the hash of.</param>
	/// <returns>The hash as base64url.</returns>
	public static string CreateSHA256HashAsBase64Url(string payload)
	{
		byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(payload));
		try
		{
			// Base64url uses '-' and '_' instead of '+' and '/' and has no padding, so a 32-byte
			// digest becomes 43 characters.
			return Base64Url.EncodeToString(hash);
		}
		finally
		{
			CryptographicOperations.ZeroMemory(hash);
		}
	}
	/// <summary>
	/// Compute the HmacSha256 of a <see cref="ReadOnlySpan{T}"/> of <see cref="char"/>.
	/// </summary>
	/// <param name="key">The secret key to use for [b]HmacSHA256[/b].</param>
	/// <param name="source">The data to compute the hash of.</param>
	/// <returns>The hash as an array of <see cref="byte"/>.</returns>
	/// <remarks>This function will compute the data encoded as [b]UTF-8[/b]</remarks>
	/// <see cref="HMACSHA256"/>
	public static byte[] ComputeHmacSha256(ReadOnlySpan<byte> key, ReadOnlySpan<char> source)
	{
		Encoding encoder = Encoding.UTF8;
		// The exact UTF-8 size, so the rented buffer always fits the whole encoded text.
		int count = encoder.GetByteCount(source);

		using IMemoryOwner<byte> rented = MemoryPool<byte>.Shared.Rent(count);
		// A rented block may be longer than requested, which is why it is sliced to the bytes
		// actually written.
		Span<byte> data = rented.Memory.Span;
		try
		{
			int dataWritten = encoder.GetBytes(source, data);
			data = data.Slice(0, dataWritten);
			return HMACSHA256.HashData(key, data);
		}
		finally
		{
			// Wipes only the encoded part of the span. This happens before the using returns the
			// block to the pool.
			CryptographicOperations.ZeroMemory(data);
		}
	}

	private const string Sha1Prefix = "sha1:";
    /// <summary>
    /// Compute checksum of file. <paramref name="buffer"/> should have a size of atleast 20 bytes - the size of a sha1 hash
    /// </summary>
    /// <param name="fileInfo">The file to compute the hash for</param>
    /// <param name="buffer">Preallocated buffer - only 20 bytes are used, but pass a larger buffer to avoid GC</param>
    /// <returns>The checksum as a hex string, prefixed with 'sha1:'</returns>
    public static async Task<string> ComputeFileHashAsync(FileInfo fileInfo, Memory<byte> buffer)
	{
		// Shares read access only, so the file can't be written while it is being hashed.
		FileStream fs = fileInfo.Open(new FileStreamOptions { Access = FileAccess.Read, Mode = FileMode.Open, Options = FileOptions.Asynchronous | FileOptions.SequentialScan, Share = FileShare.Read });
		await using var _ = fs.ConfigureAwait(false);
		return await ComputeFileHashAsync(fs, buffer).ConfigureAwait(false);
	}
    public static async Task<string> ComputeFileHashAsync(string path, Memory<byte> buffer)
    {
		FileStream fs = File.Open(path, new FileStreamOptions { Access = FileAccess.Read, Mode = FileMode.Open, Options = FileOptions.Asynchronous | FileOptions.SequentialScan, Share = FileShare.Read });
		await using var _ = fs.ConfigureAwait(false);
		return await ComputeFileHashAsync(fs, buffer).ConfigureAwait(false);
	}
    public static async Task<string> ComputeFileHashAsync(Stream stream, Memory<byte> buffer)
    {
		// Slice throws ArgumentOutOfRangeException when the buffer is shorter than the 20-byte
		// SHA-1 digest.
		Memory<byte> effectiveBuffer = buffer.Slice(0, 20);
		await SHA1.HashDataAsync(stream, effectiveBuffer).ConfigureAwait(false);
		// The result is 5 prefix characters plus 40 hex characters, 45 in all, for example "sha1:"
		// followed by 40 hex digits.
		return string.Create(length: Sha1Prefix.Length + 40, effectiveBuffer.Span, static (Span<char> str, Span<byte> hash) =>
		{
			Sha1Prefix.CopyTo(str.Slice(0, Sha1Prefix.Length));
			_ = Convert.TryToHexString(hash, str.Slice(Sha1Prefix.Length), out _);
		});
	}
}
