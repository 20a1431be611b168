/*
 * Collects static string and span helpers used across the API: T-SQL literal quoting for NVARCHAR
 * values and identifiers, whitespace normalization, offset-aware searching, joining, prefix and
 * suffix handling, and constant-time comparison. Several methods walk match or split ranges from
 * source-generated regexes and copy only the gaps between them into a builder. StringBuilder
 * contents are exposed as a ReadOnlySequence by linking each chunk as a
 * ReadOnlyMemorySequenceSegment whose running index is the sum of the earlier lengths, and the
 * StringBuilder IndexOf searches that sequence. BuildAuthenticatedUri signs one set of query
 * parameters with HMAC-SHA256 using a KeyRing key and appends the Base64 checksum.
 */
using Microsoft.AspNetCore.Http;
using System;
using System.Buffers;
using System.Buffers.Text;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;

namespace blueControlAPI.Helper
{
    public static partial class StringHelper
    {
        /// <summary>
        /// Matches a single quote (length 1), or a backslash followed by LF (length 2) or by CR LF
        /// (length 3); ToNVarcharLiteral switches on these lengths.
        /// </summary>
        [GeneratedRegex("'|\\\\\r?\n")]
        private static partial Regex UnsafeSqlCharsRegex();

        /// <summary>
        /// True only when every char lies between space and tilde, the printable ASCII range; an
        /// empty span returns true, and tab, CR or LF make it false.
        /// </summary>
        public static bool IsAllAscii(ReadOnlySpan<char> text)
            => !text.ContainsAnyExceptInRange(' ', '~');

        /// <summary>
        /// Returns exactly exactByteLength bytes: the UTF-8 encoding of text, cut off once the
        /// buffer is full, with unused bytes left as zero; for example "abc" with length 5 gives
        /// three text bytes followed by two zero bytes.
        /// </summary>
        public static byte[] GetUtf8Bytes(string text, uint exactByteLength)
        {
            ArgumentOutOfRangeException.ThrowIfZero(exactByteLength);

            byte[] buffer = new byte[exactByteLength];
            if (!string.IsNullOrEmpty(text))
            {
                // Encoder.Convert stops when the output is full and reports completion through the
                // discarded out values, so text that does not fit is cut rather than rejected.
                Encoding.UTF8.GetEncoder()
                         .Convert(text.AsSpan(), buffer.AsSpan(), false, out _, out _, out _);
            }
            return buffer;
        }

        /// <summary>
        /// Wraps the value as a T-SQL N'...' literal, or returns the bare keyword NULL for a null
        /// string.
        /// </summary>
        public static string ToNVarcharLiteral(this string value)
        {
            if (value is null)
            {
                return "NULL";
            }

            ReadOnlySpan<char> valueSpan = value.AsSpan();
            var matchEnumerator = UnsafeSqlCharsRegex().EnumerateMatches(valueSpan);

            // With no match the value needs no escaping and is concatenated directly, skipping the
            // builder.
            if (!matchEnumerator.MoveNext())
            {
                return "N'" + value + "'";
            }

            // The extra 10 chars of capacity cover the prefix, the closing quote and a few escape
            // expansions.
            var builder = new StringBuilder(valueSpan.Length + 10);
            builder.Append("N'");
            int lastCopiedIndex = 0;

            do
            {
                var match = matchEnumerator.Current;
                // Copies the unmatched text between the previous match and this one unchanged.
                builder.Append(valueSpan.Slice(lastCopiedIndex, match.Index - lastCopiedIndex));

                switch (match.Length)
                {
                    // A quote is doubled, as T-SQL requires inside a string literal.
                    case 1:
                        builder.Append("''");
                        break;
                    // In T-SQL a backslash directly before a line break inside a literal is a line
                    // continuation, so a backslash plus LF becomes two backslashes plus two LFs;
                    // the continuation then consumes one of each.
                    case 2:
                        builder.Append("\\\\\n\n");
                        break;
                    // Same treatment for CR LF endings: backslash and CR LF become two backslashes
                    // and two CR LF pairs.
                    case 3:
                        builder.Append("\\\\\r\n\r\n");
                        break;
                }

                lastCopiedIndex = match.Index + match.Length;
            }
            while (matchEnumerator.MoveNext());

            // Appends the tail after the last match; the range is empty when the value ends with a
            // match.
            builder.Append(valueSpan[lastCopiedIndex..]);
            builder.Append('\'');
            return builder.ToString();
        }

        /// <summary>
        /// Brackets the value as a T-SQL identifier the way QUOTENAME does, doubling each closing
        /// bracket; for example a]b becomes [a]]b].
        /// </summary>
        public static string ToSysnameLiteral(this string value)
        {
            // https://learn.microsoft.com/en-us/sql/relational-databases/system-functions/quotename-transact-sql

            int extraLength = value.AsSpan().Count(']');
            if (extraLength < 1)
            {
                return '[' + value + ']';
            }

            // The result length is the original length, one extra char per closing bracket and the
            // two enclosing brackets: a]b gives 3 + 1 + 2 = 6.
            return string.Create(
                value.Length + extraLength + /* brackets */ 2,
                value,
                (span, value) =>
                {
                    var remainingValue = value.AsSpan();
                    span[0] = '[';
                    span[^1] = ']';
                    // Only the inner part is filled by the loop; the outer brackets are already
                    // set.
                    var remainingSpan = span[1..^1];
                    while (true)
                    {
                        int indexOfBracket = remainingValue.IndexOf(']');
                        if (indexOfBracket < 0)
                        {
                            break;
                        }
                        // Copies the text up to and including the bracket, writes a second bracket
                        // after it, then advances both spans past the copied part; for a]b this
                        // writes a]] and leaves b for the final copy.
                        int indexPlusBracket = indexOfBracket + 1;
                        remainingValue[..indexPlusBracket].CopyTo(remainingSpan);
                        remainingSpan[indexPlusBracket] = ']';
                        remainingValue = remainingValue[indexPlusBracket..];
                        remainingSpan = remainingSpan[(indexPlusBracket + 1)..];
                    }
                    remainingValue.CopyTo(remainingSpan);
                }
            );
        }

        /// <summary>
        /// Searches from startIndex and maps the hit back to an index in the whole span; -1 stays
        /// -1, and a startIndex beyond the span length throws from the slice.
        /// </summary>
        public static int IndexOf(this ReadOnlySpan<char> span, int startIndex, char value)
        {
            int index = span[startIndex..].IndexOf(value);
            return index < 0
                ? index
                : index + startIndex;
        }

        public static int IndexOf(this ReadOnlySpan<char> span, int startIndex, ReadOnlySpan<char> value)
        {
            int index = span[startIndex..].IndexOf(value);
            return index < 0
                ? index
                : index + startIndex;
        }

        /// <summary>
        /// Same offset mapping as the other overloads, with the given comparison applied to the
        /// search.
        /// </summary>
        public static int IndexOf(this ReadOnlySpan<char> span, int startIndex, ReadOnlySpan<char> value, StringComparison comparisonType)
        {
            int index = span[startIndex..].IndexOf(value, comparisonType);
            return index < 0
                ? index
                : index + startIndex;
        }

        /// <summary>
        /// Decodes the Base64 body that PemFields locates in input into a buffer of its
        /// DecodedDataLength, and throws ObjectIsInvalid when the chars cannot be decoded into that
        /// buffer.
        /// </summary>
        public static Span<byte> DecodeBase64Data(this ReadOnlySpan<char> input, PemFields fields)
        {
            var decodedData = new byte[fields.DecodedDataLength];
            if (!Convert.TryFromBase64Chars(input[fields.Base64Data], decodedData, out int bytesWritten))
            {
                throw new ObjectIsInvalid();
            }
            // Returns only the bytes actually written, as a span over the new array.
            return decodedData.AsSpan()[..bytesWritten];
        }

        /// <summary>
        /// Trims leading and trailing whitespace and replaces each run of
        /// whitespace characters (regex <c>\s</c>) with a single SPACE (U+0020).
        /// A single SPACE or NO-BREAK SPACE (U+00A0) that is directly followed
        /// by a non-whitespace character is kept as it is.
        /// </summary>
        public static string NormalizeWhiteSpaceToSingleSpace(this string value)
        {
            // Trimming first means the regex never sees leading or trailing whitespace, and an
            // empty or all-whitespace value returns an empty string.
            var valueSpan = value.AsSpan().Trim();

            if (valueSpan.Length < 1)
            {
                return "";
            }

            // EnumerateSplits yields the ranges between whitespace runs; for "a \t b" they are "a"
            // and "b", joined below as "a b".
            var matchEnumerator = WhiteSpaceNormalizationRegex().EnumerateSplits(valueSpan);
            // A first split spanning the whole trimmed span means no run needed replacing, as in
            // "a b", so the input is returned, copied only when trimming removed chars.
            if (!matchEnumerator.MoveNext()
                || (matchEnumerator.Current.Start.GetOffset(valueSpan.Length) == 0
                    && matchEnumerator.Current.End.GetOffset(valueSpan.Length) == valueSpan.Length))
            {
                return
                    valueSpan.Length != value.Length ? new string(valueSpan) :
                    value;
            }

            var builder = new StringBuilder(valueSpan.Length);
            _ = builder.Append(valueSpan[matchEnumerator.Current]);
            while (matchEnumerator.MoveNext())
            {
                // Each removed run, whatever its length or kind, becomes exactly one space between
                // neighbouring splits.
                _ = builder.Append(' ')
                           .Append(valueSpan[matchEnumerator.Current]);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Matches any consecutive (1 or more) whitespace characters, except a
        /// single SPACE (U+0020) or NO-BREAK SPACE (U+00A0) that is directly
        /// followed by a non-whitespace character.
        /// </summary>
        [GeneratedRegex(@"(?![ \u00A0]\S)\s+")]
        private static partial Regex WhiteSpaceNormalizationRegex();

        /// <summary>
        /// Joins two strings with the separator only when both are present; if either is null the
        /// other is returned as it is, so two nulls give null.
        /// </summary>
        [return: NotNullIfNotNull(nameof(s1))]
        [return: NotNullIfNotNull(nameof(s2))]
        public static string? ConcatWithSeparator(string separator, string? s1, string? s2)
        {
            if (s1 is null) return s2;
            if (s2 is null) return s1;
            return s1 + separator + s2;
        }

        public static string? ConcatWithSeparator(string separator, params ReadOnlySpan<string?> values)
        {
            // Only nulls at the two ends are dropped; a null in the middle is appended as nothing
            // but still gets separators, so (-, null, a, null, b, null) yields a--b.
            values = values.Trim((string?)null);
            switch (values.Length)
            {
                // No non-null values give null; a single one is returned without copying.
                case 0: return null;
                case 1: return values[0];
            }

            var sb = new StringBuilder();
            sb.Append(values[0]);
            for (int i = 1; i < values.Length; i++)
            {
                sb.Append(separator).Append(values[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Strips the prefix once when the value starts with it under the given comparison, ordinal
        /// by default, and otherwise returns the value itself.
        /// </summary>
        public static string RemovePrefix(
            this string value,
            ReadOnlySpan<char> prefix,
            StringComparison stringComparison = StringComparison.Ordinal
        ) => value.AsSpan().StartsWith(prefix, stringComparison)
            ? value[prefix.Length..]
            : value;

        public static ReadOnlySpan<char> RemovePrefix(
            this ReadOnlySpan<char> value,
            ReadOnlySpan<char> prefix,
            StringComparison stringComparison = StringComparison.Ordinal
        ) => value.StartsWith(prefix, stringComparison)
            ? value[prefix.Length..]
            : value;

        /// <summary>
        /// Appends the postfix only when the value does not already end with it, so calling it
        /// twice adds it once.
        /// </summary>
        public static string EnsureEndsWith(
            this string value,
            ReadOnlySpan<char> postfix,
            StringComparison stringComparison = StringComparison.Ordinal
        ) => value.AsSpan().EndsWith(postfix, stringComparison)
            ? value
            : string.Concat(value.AsSpan(), postfix);

        /// <summary>
        /// Null and empty values pass through unpadded; others are padded on the left up to
        /// totalWidth, and values already that long are unchanged.
        /// </summary>
        [return: NotNullIfNotNull(nameof(value))]
        public static string? PadLeftIfNotNullOrEmpty(this string? value, int totalWidth, char paddingChar)
        {
            return string.IsNullOrEmpty(value)
                ? value
                : value.PadLeft(totalWidth, paddingChar);
        }

        /// <summary>
        /// Returns the first maxLength chars when the value is longer, else the value itself; a
        /// negative maxLength makes the slice throw.
        /// </summary>
        public static string Truncate(this string value, int maxLength)
        {
            if (value.Length > maxLength)
                value = value[..maxLength];
            return value;
        }

        /// <summary>
        /// Performs a constant-time comparison of the inputs.
        /// </summary>
        public static bool FixedTimeEquals(string a, string b)
        {
            // Compares the raw UTF-16 bytes of both strings; CryptographicOperations returns false
            // for different lengths, so only the length, not the content, affects timing.
            return CryptographicOperations.FixedTimeEquals(
                MemoryMarshal.AsBytes(a.AsSpan()),
                MemoryMarshal.AsBytes(b.AsSpan())
            );
        }

        /// <summary>
        /// Applies the replacements in order, each on the result of the previous one, matching keys
        /// case-insensitively with the invariant culture, so a later key can match text inserted by
        /// an earlier value; an empty key makes string.Replace throw.
        /// </summary>
        public static string ApplyMessageReplacements(
            this string message,
            params IEnumerable<KeyValuePair<string, string>> messageReplacements
        ) => messageReplacements.Aggregate(message, (current, replacement) => current.Replace(replacement.Key, replacement.Value, StringComparison.InvariantCultureIgnoreCase));

        /// <summary>
        /// Span overload with the same ordering and matching, taking params arguments without an
        /// enumerable.
        /// </summary>
        public static string ApplyMessageReplacements(
            this string message,
            params ReadOnlySpan<KeyValuePair<string, string>> messageReplacements
        )
        {
            foreach (var replacement in messageReplacements)
            {
                message = message.Replace(replacement.Key, replacement.Value, StringComparison.InvariantCultureIgnoreCase);
            }
            return message;
        }

        /// <summary>
        /// Finds value at or after startIndex across the builder's chunks and returns its index in
        /// the whole builder, or -1 if absent.
        /// </summary>
        public static int IndexOf(
            this StringBuilder sb,
            ReadOnlySpan<char> value,
            int startIndex = 0
        )
        {
            var reader = new SequenceReader<char>(sb.AsReadOnlySequence()
                                                    .Slice(startIndex));
            // TryReadTo reports everything before the match as skipped, so its length plus
            // startIndex is the match position; checked turns an index above int.MaxValue into an
            // OverflowException.
            if (!reader.TryReadTo(out ReadOnlySequence<char> skipped, value, true))
            {
                return -1;
            }
            return checked((int)(startIndex + skipped.Length));
        }

        /// <summary>
        /// Links the builder's chunks into one sequence without copying; the builder must not be
        /// changed while the sequence is in use, since the segments wrap its chunk memory, and an
        /// empty builder gives an empty sequence.
        /// </summary>
        public static ReadOnlySequence<char> AsReadOnlySequence(this StringBuilder sb)
        {
            var chunkEnumerator = sb.GetChunks().GetEnumerator();
            if (!chunkEnumerator.MoveNext())
            {
                return ReadOnlySequence<char>.Empty;
            }

            long runningIndex = 0;
            var firstNode = new ReadOnlyMemorySequenceSegment(chunkEnumerator.Current, runningIndex);
            var lastNode = firstNode;

            while (chunkEnumerator.MoveNext())
            {
                var chunk = chunkEnumerator.Current;
                var previousNode = lastNode;
                // Each running index is the total length of all earlier chunks; chunks of 16 and 8
                // chars get indexes 0 and 16, and the sequence ends at offset 8 of the last.
                runningIndex += previousNode.Memory.Length;

                lastNode = new ReadOnlyMemorySequenceSegment(chunk, runningIndex);
                previousNode.SetNext(lastNode);
            }

            return new ReadOnlySequence<char>(firstNode, 0, lastNode, lastNode.Memory.Length);
        }

        /// <summary>
        /// Builds a sequence over the given memory blocks in order, skipping empty ones; a list
        /// that is empty or holds only empty blocks gives an empty sequence.
        /// </summary>
        public static ReadOnlySequence<char> AsReadOnlySequence(this IReadOnlyList<ReadOnlyMemory<char>> segments)
        {
            // Finds the first non-empty block so the sequence starts on a segment with data.
            int index = 0;
            for (; index < segments.Count; index++)
            {
                if (segments[index].Length > 0)
                {
                    break;
                }
            }

            if (index >= segments.Count)
            {
                return ReadOnlySequence<char>.Empty;
            }

            long runningIndex = 0;
            var firstNode = new ReadOnlyMemorySequenceSegment(segments[index], runningIndex);
            var lastNode = firstNode;

            for (++index; index < segments.Count; index++)
            {
                var segment = segments[index];
                if (segment.Length < 1)
                {
                    continue;
                }

                var previousNode = lastNode;
                runningIndex += previousNode.Memory.Length;

                lastNode = new ReadOnlyMemorySequenceSegment(segment, runningIndex);
                previousNode.SetNext(lastNode);
            }

            return new ReadOnlySequence<char>(firstNode, 0, lastNode, lastNode.Memory.Length);
        }

        public static string BuildAuthenticatedUri(
            string baseUri,
            IEnumerable<KeyValuePair<string, string>> authenticatedQueryParams,
            IEnumerable<KeyValuePair<string, string>> additionalQueryParams,
            KeyRing.Key key,
            string? checksumParameterName = null
        )
        {
            var query = QueryString.Create(authenticatedQueryParams);

            // Hashes the encoded authenticated query without its leading '?' using HMAC-SHA256 and
            // the bytes of the given KeyRing key; parameter order and encoding therefore change
            // the checksum.
            var checksum = HashHelper.ComputeHmacSha256(
                KeyRing.GetKeyBytes(key),
                query.ToUriComponent().AsSpan(start: 1)
            );

            // Additional parameters follow the signed ones and are not part of the hash; the
            // Base64 checksum goes last, named checksumParameterName or "checksum".
            query = query.Add(
                QueryString.Create(
                    additionalQueryParams.Append(
                        new KeyValuePair<string, string>(
                            checksumParameterName ?? "checksum",
                            Convert.ToBase64String(checksum)
                        )
                    )
                )
            );

            // UriBuilder replaces any query already present in baseUri with the built one.
            var builder = new UriBuilder(baseUri)
            {
                Query = query.ToUriComponent()
            };

            return builder.Uri.AbsoluteUri;
        }

        /// <summary>
        /// Sequence segment wrapping one memory block; RunningIndex is its offset in the whole
        /// sequence.
        /// </summary>
        private sealed class ReadOnlyMemorySequenceSegment : ReadOnlySequenceSegment<char>
        {
            public ReadOnlyMemorySequenceSegment(ReadOnlyMemory<char> memory, long runningIndex)
            {
                Memory = memory;
                RunningIndex = runningIndex;
            }

            internal void SetNext(ReadOnlyMemorySequenceSegment nextSegment)
            {
                // Allows linking only once and only to a segment that starts right where this one
                // ends, keeping the running indexes contiguous.
                if (Next is not null || nextSegment.RunningIndex != RunningIndex + Memory.Length)
                {
                    throw new ArgumentException("Invalid next segment", nameof(nextSegment));
                }
                Next = nextSegment;
            }
        }
    }
}
