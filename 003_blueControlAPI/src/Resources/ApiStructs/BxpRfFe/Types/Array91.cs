using System;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.Types
{
	/// <summary>
	/// Represents an API Array with '91' Byte Size. Byte [TestBytesLength50].
	/// <para>Binary Size in Bytes: 91</para>
	/// <example>This example converts an <see cref="Array91"/> to <see cref="byte"/>[] first using <see cref="int"/> to <see cref="byte"/>[] and afterwards using <see cref="Array91"/> to <see cref="byte"/>[].
	/// <code>
	///	<see cref="Array91"/> exampleArray = new();
	///
	///	for (int i = 0; i &lt; <see cref="Array91"/>.<see cref="BinarySize"/>; i++)
	///	{
	///		exampleArray[i] = (byte)i;
	///	}
	///
	///	byte[] bytes = exampleArray.<see cref="ToArray"/>();
	///	<see cref="Array91"/> newArray = new();
	///	unsafe
	///	{
	///		<see cref="Array91"/> copy = <see cref="Array91"/>.<see cref="FromSpan"/>(bytes);
	///		saveStructSize(sizeof(<see cref="Array91"/>), nameof(<see cref="Array91"/>));
	///		Buffer.<see cref="System.Buffer.MemoryCopy(void*, void*, ulong, ulong)">MemoryCopy</see>(&amp;copy, &amp;newArray, <see cref="BinarySize"/>, <see cref="BinarySize"/>);
	///	}
	/// </code>
	/// </example>
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	[System.Runtime.CompilerServices.InlineArray(BinarySize)]
	[System.Runtime.CompilerServices.CollectionBuilder(typeof(Array91), nameof(FromSpan))]
	#pragma warning disable MA0049
	internal struct Array91 : IData<Array91>
	#pragma warning restore MA0049
	{
		/// <summary>
		/// The binary size in bytes: 91.
		/// </summary>
		public const int BinarySize = 91;

		private byte _element0;

		#region returns ByteSize
		/// <summary>
		/// Returns the binary size of the structure in bytes.
		/// </summary>
		/// <returns>
		/// The <see cref="BinarySize"/> of the structure in bytes
		/// </returns>
		public readonly int GetBinaryLength() => BinarySize;
		#endregion

		#region ToSpan
		/// <summary>
		/// Converts the values of the structure to a Binary-Format
		/// </summary>
		/// <param name="span">Container for the Binary Data</param>
		/// <exception cref="ConvertErrorInStructHelper">throws an exception when the span length is not equal to the <see cref="BinarySize"/></exception>
		public readonly void ToSpan(Span<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
			ReadOnlySpan<byte> thisSpan = this;
			thisSpan.CopyTo(span);
		}
		#endregion

		#region FromSpan
		/// <summary>
		/// Converts the Binary-Format to the struct of the structure
		/// </summary>
		/// <param name="span">container for the Binary Data</param>
		/// <returns>structure with binary data interpretation</returns>
		/// <exception cref="ConvertErrorInStructHelper">throws an exception when the span length is not equal to the <see cref="BinarySize"/></exception>
		public static Array91 FromSpan(ReadOnlySpan<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
			Array91 result = default;
			span.CopyTo(result);
			return result;
		}
		#endregion



		#region Equals
		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this structure.</param>
		/// <returns>
		/// <c>true</c> if the current structure is equal to the other parameter; otherwise, <c>false</c>.
		/// </returns>
		public readonly bool Equals(Array91 other)
		{
			ReadOnlySpan<byte> thisSpan = this;
			ReadOnlySpan<byte> otherSpan = other;
			return thisSpan.SequenceEqual(otherSpan);
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <param name="obj">The object to compare with the current structure.</param>
		/// <returns>
		/// <c>true</c> if the specified object is equal to the current structure; otherwise, <c>false</c>.
		/// </returns>
		public readonly override bool Equals(object? obj)
		{
			return obj is Array91 data && Equals(data);
		}
		#endregion

		#region GetHashCode
		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>
		/// The hash code for this instance.
		/// </returns>
		public readonly override int GetHashCode()
		{
			HashCode hashcode = new();
			hashcode.AddBytes(this);
			return hashcode.ToHashCode();
		}
		#endregion

		#region ISpanFormattable
		/// <summary>
		/// Formats the string representation of this instance to the provided span.
		/// </summary>
		/// <param name="destination">When this method returns, contains the formatted string representation.</param>
		/// <param name="charsWritten">When this method returns, contains the number of characters that were written to the span.</param>
		/// <param name="format">The format string (unused).</param>
		/// <param name="provider">An object that supplies culture-specific formatting information (unused).</param>
		/// <returns>
		/// <c>true</c> if the formatting was successful; otherwise, <c>false</c>.
		/// </returns>
		public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
		{
			return Convert.TryToHexString(this, destination, out charsWritten);
		}

		/// <summary>
		/// Returns the string representation of this instance using the specified format and format provider.
		/// </summary>
		/// <param name="format">The format string (unused).</param>
		/// <param name="formatProvider">An object that supplies culture-specific formatting information (unused).</param>
		/// <returns>
		/// A string representation of the current instance.
		/// </returns>
		public readonly string ToString(string? format, IFormatProvider? formatProvider)
		{
			return Convert.ToHexString(this);
		}

		/// <summary>
		/// Returns the string representation of this instance.
		/// </summary>
		/// <returns>
		/// A string representation of the current instance.
		/// </returns>
		public readonly override string ToString()
		{
			return ToString(null, null);
		}
		#endregion
	}
}
