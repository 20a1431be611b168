namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.Types
{
	using System.CodeDom.Compiler;
	using System.Runtime.CompilerServices;
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Collections.Generic;

	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	[InlineArray(24)]
	[CollectionBuilder(typeof(Array24), "FromSpan")]
	internal struct Array24 : IData<Array24>
	{
		public const int BinarySize = 24;


		private byte _element0;
		public readonly int GetBinaryLength() => BinarySize;
	  	public readonly void ToSpan(Span<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		((ReadOnlySpan<byte>)this).CopyTo(span);
		}

		public static Array24 FromSpan(ReadOnlySpan<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		Array24 result = default;
	  		span.CopyTo((Span<byte>)result);
	  		return result;
		}
		public readonly bool Equals(Array24 other) => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

  		public override readonly bool Equals(object? obj) => obj is Array24 other && Equals(other);

  		public override readonly int GetHashCode()
		{
			HashCode hash = new();
			hash.AddBytes((ReadOnlySpan<byte>)this);
			return hash.ToHashCode();
		}
	
  		public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider) => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
  		public readonly string ToString(string? format, IFormatProvider? formatProvider) => Convert.ToHexString((ReadOnlySpan<byte>)this);
		public override readonly string ToString() => ToString(null, null);
	
	}
}

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.Types
{
	using System.CodeDom.Compiler;
	using System.Runtime.CompilerServices;
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Collections.Generic;

	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	[InlineArray(28)]
	[CollectionBuilder(typeof(Array28), "FromSpan")]
	internal struct Array28 : IData<Array28>
	{
		public const int BinarySize = 28;


		private byte _element0;
		public readonly int GetBinaryLength() => BinarySize;
	  	public readonly void ToSpan(Span<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		((ReadOnlySpan<byte>)this).CopyTo(span);
		}

		public static Array28 FromSpan(ReadOnlySpan<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		Array28 result = default;
	  		span.CopyTo((Span<byte>)result);
	  		return result;
		}
		public readonly bool Equals(Array28 other) => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

  		public override readonly bool Equals(object? obj) => obj is Array28 other && Equals(other);

  		public override readonly int GetHashCode()
		{
			HashCode hash = new();
			hash.AddBytes((ReadOnlySpan<byte>)this);
			return hash.ToHashCode();
		}
	
  		public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider) => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
  		public readonly string ToString(string? format, IFormatProvider? formatProvider) => Convert.ToHexString((ReadOnlySpan<byte>)this);
		public override readonly string ToString() => ToString(null, null);
	
	}
}

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.Types
{
	using System.CodeDom.Compiler;
	using System.Runtime.CompilerServices;
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Collections.Generic;

	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	[InlineArray(32)]
	[CollectionBuilder(typeof(Array32), "FromSpan")]
	internal struct Array32 : IData<Array32>
	{
		public const int BinarySize = 32;


		private byte _element0;
		public readonly int GetBinaryLength() => BinarySize;
	  	public readonly void ToSpan(Span<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		((ReadOnlySpan<byte>)this).CopyTo(span);
		}

		public static Array32 FromSpan(ReadOnlySpan<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		Array32 result = default;
	  		span.CopyTo((Span<byte>)result);
	  		return result;
		}
		public readonly bool Equals(Array32 other) => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

  		public override readonly bool Equals(object? obj) => obj is Array32 other && Equals(other);

  		public override readonly int GetHashCode()
		{
			HashCode hash = new();
			hash.AddBytes((ReadOnlySpan<byte>)this);
			return hash.ToHashCode();
		}
	
  		public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider) => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
  		public readonly string ToString(string? format, IFormatProvider? formatProvider) => Convert.ToHexString((ReadOnlySpan<byte>)this);
		public override readonly string ToString() => ToString(null, null);
	
	}
}

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.Types
{
	using System.CodeDom.Compiler;
	using System.Runtime.CompilerServices;
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Collections.Generic;

	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	[InlineArray(40)]
	[CollectionBuilder(typeof(Array40), "FromSpan")]
	internal struct Array40 : IData<Array40>
	{
		public const int BinarySize = 40;


		private byte _element0;
		public readonly int GetBinaryLength() => BinarySize;
	  	public readonly void ToSpan(Span<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		((ReadOnlySpan<byte>)this).CopyTo(span);
		}

		public static Array40 FromSpan(ReadOnlySpan<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		Array40 result = default;
	  		span.CopyTo((Span<byte>)result);
	  		return result;
		}
		public readonly bool Equals(Array40 other) => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

  		public override readonly bool Equals(object? obj) => obj is Array40 other && Equals(other);

  		public override readonly int GetHashCode()
		{
			HashCode hash = new();
			hash.AddBytes((ReadOnlySpan<byte>)this);
			return hash.ToHashCode();
		}
	
  		public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider) => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
  		public readonly string ToString(string? format, IFormatProvider? formatProvider) => Convert.ToHexString((ReadOnlySpan<byte>)this);
		public override readonly string ToString() => ToString(null, null);
	
	}
}

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.Types
{
	using System.CodeDom.Compiler;
	using System.Runtime.CompilerServices;
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Collections.Generic;

	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	[InlineArray(57)]
	[CollectionBuilder(typeof(Array57), "FromSpan")]
	internal struct Array57 : IData<Array57>
	{
		public const int BinarySize = 57;


		private byte _element0;
		public readonly int GetBinaryLength() => BinarySize;
	  	public readonly void ToSpan(Span<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		((ReadOnlySpan<byte>)this).CopyTo(span);
		}

		public static Array57 FromSpan(ReadOnlySpan<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		Array57 result = default;
	  		span.CopyTo((Span<byte>)result);
	  		return result;
		}
		public readonly bool Equals(Array57 other) => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

  		public override readonly bool Equals(object? obj) => obj is Array57 other && Equals(other);

  		public override readonly int GetHashCode()
		{
			HashCode hash = new();
			hash.AddBytes((ReadOnlySpan<byte>)this);
			return hash.ToHashCode();
		}
	
  		public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider) => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
  		public readonly string ToString(string? format, IFormatProvider? formatProvider) => Convert.ToHexString((ReadOnlySpan<byte>)this);
		public override readonly string ToString() => ToString(null, null);
	
	}
}

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.Types
{
	using System.CodeDom.Compiler;
	using System.Runtime.CompilerServices;
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Collections.Generic;

	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	[InlineArray(60)]
	[CollectionBuilder(typeof(Array60), "FromSpan")]
	internal struct Array60 : IData<Array60>
	{
		public const int BinarySize = 60;


		private byte _element0;
		public readonly int GetBinaryLength() => BinarySize;
	  	public readonly void ToSpan(Span<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		((ReadOnlySpan<byte>)this).CopyTo(span);
		}

		public static Array60 FromSpan(ReadOnlySpan<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		Array60 result = default;
	  		span.CopyTo((Span<byte>)result);
	  		return result;
		}
		public readonly bool Equals(Array60 other) => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

  		public override readonly bool Equals(object? obj) => obj is Array60 other && Equals(other);

  		public override readonly int GetHashCode()
		{
			HashCode hash = new();
			hash.AddBytes((ReadOnlySpan<byte>)this);
			return hash.ToHashCode();
		}
	
  		public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider) => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
  		public readonly string ToString(string? format, IFormatProvider? formatProvider) => Convert.ToHexString((ReadOnlySpan<byte>)this);
		public override readonly string ToString() => ToString(null, null);
	
	}
}

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.Types
{
	using System.CodeDom.Compiler;
	using System.Runtime.CompilerServices;
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Collections.Generic;

	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	[InlineArray(62)]
	[CollectionBuilder(typeof(Array62), "FromSpan")]
	internal struct Array62 : IData<Array62>
	{
		public const int BinarySize = 62;


		private byte _element0;
		public readonly int GetBinaryLength() => BinarySize;
	  	public readonly void ToSpan(Span<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		((ReadOnlySpan<byte>)this).CopyTo(span);
		}

		public static Array62 FromSpan(ReadOnlySpan<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		Array62 result = default;
	  		span.CopyTo((Span<byte>)result);
	  		return result;
		}
		public readonly bool Equals(Array62 other) => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

  		public override readonly bool Equals(object? obj) => obj is Array62 other && Equals(other);

  		public override readonly int GetHashCode()
		{
			HashCode hash = new();
			hash.AddBytes((ReadOnlySpan<byte>)this);
			return hash.ToHashCode();
		}
	
  		public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider) => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
  		public readonly string ToString(string? format, IFormatProvider? formatProvider) => Convert.ToHexString((ReadOnlySpan<byte>)this);
		public override readonly string ToString() => ToString(null, null);
	
	}
}

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.Types
{
	using System.CodeDom.Compiler;
	using System.Runtime.CompilerServices;
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Collections.Generic;

	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	[InlineArray(64)]
	[CollectionBuilder(typeof(Array64), "FromSpan")]
	internal struct Array64 : IData<Array64>
	{
		public const int BinarySize = 64;


		private byte _element0;
		public readonly int GetBinaryLength() => BinarySize;
	  	public readonly void ToSpan(Span<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		((ReadOnlySpan<byte>)this).CopyTo(span);
		}

		public static Array64 FromSpan(ReadOnlySpan<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		Array64 result = default;
	  		span.CopyTo((Span<byte>)result);
	  		return result;
		}
		public readonly bool Equals(Array64 other) => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

  		public override readonly bool Equals(object? obj) => obj is Array64 other && Equals(other);

  		public override readonly int GetHashCode()
		{
			HashCode hash = new();
			hash.AddBytes((ReadOnlySpan<byte>)this);
			return hash.ToHashCode();
		}
	
  		public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider) => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
  		public readonly string ToString(string? format, IFormatProvider? formatProvider) => Convert.ToHexString((ReadOnlySpan<byte>)this);
		public override readonly string ToString() => ToString(null, null);
	
	}
}

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.Types
{
	using System.CodeDom.Compiler;
	using System.Runtime.CompilerServices;
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Collections.Generic;

	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	[InlineArray(66)]
	[CollectionBuilder(typeof(Array66), "FromSpan")]
	internal struct Array66 : IData<Array66>
	{
		public const int BinarySize = 66;


		private byte _element0;
		public readonly int GetBinaryLength() => BinarySize;
	  	public readonly void ToSpan(Span<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		((ReadOnlySpan<byte>)this).CopyTo(span);
		}

		public static Array66 FromSpan(ReadOnlySpan<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		Array66 result = default;
	  		span.CopyTo((Span<byte>)result);
	  		return result;
		}
		public readonly bool Equals(Array66 other) => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

  		public override readonly bool Equals(object? obj) => obj is Array66 other && Equals(other);

  		public override readonly int GetHashCode()
		{
			HashCode hash = new();
			hash.AddBytes((ReadOnlySpan<byte>)this);
			return hash.ToHashCode();
		}
	
  		public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider) => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
  		public readonly string ToString(string? format, IFormatProvider? formatProvider) => Convert.ToHexString((ReadOnlySpan<byte>)this);
		public override readonly string ToString() => ToString(null, null);
	
	}
}

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.Types
{
	using System.CodeDom.Compiler;
	using System.Runtime.CompilerServices;
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Collections.Generic;

	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	[InlineArray(68)]
	[CollectionBuilder(typeof(Array68), "FromSpan")]
	internal struct Array68 : IData<Array68>
	{
		public const int BinarySize = 68;


		private byte _element0;
		public readonly int GetBinaryLength() => BinarySize;
	  	public readonly void ToSpan(Span<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		((ReadOnlySpan<byte>)this).CopyTo(span);
		}

		public static Array68 FromSpan(ReadOnlySpan<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		Array68 result = default;
	  		span.CopyTo((Span<byte>)result);
	  		return result;
		}
		public readonly bool Equals(Array68 other) => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

  		public override readonly bool Equals(object? obj) => obj is Array68 other && Equals(other);

  		public override readonly int GetHashCode()
		{
			HashCode hash = new();
			hash.AddBytes((ReadOnlySpan<byte>)this);
			return hash.ToHashCode();
		}
	
  		public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider) => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
  		public readonly string ToString(string? format, IFormatProvider? formatProvider) => Convert.ToHexString((ReadOnlySpan<byte>)this);
		public override readonly string ToString() => ToString(null, null);
	
	}
}

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.Types
{
	using System.CodeDom.Compiler;
	using System.Runtime.CompilerServices;
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Collections.Generic;

	[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	[InlineArray(69)]
	[CollectionBuilder(typeof(Array69), "FromSpan")]
	internal struct Array69 : IData<Array69>
	{
		public const int BinarySize = 69;


		private byte _element0;
		public readonly int GetBinaryLength() => BinarySize;
	  	public readonly void ToSpan(Span<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		((ReadOnlySpan<byte>)this).CopyTo(span);
		}

		public static Array69 FromSpan(ReadOnlySpan<byte> span)
		{
			if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
	  		Array69 result = default;
	  		span.CopyTo((Span<byte>)result);
	  		return result;
		}
		public readonly bool Equals(Array69 other) => ((ReadOnlySpan<byte>)this).SequenceEqual((ReadOnlySpan<byte>)other);

  		public override readonly bool Equals(object? obj) => obj is Array69 other && Equals(other);

  		public override readonly int GetHashCode()
		{
			HashCode hash = new();
			hash.AddBytes((ReadOnlySpan<byte>)this);
			return hash.ToHashCode();
		}
	
  		public readonly bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider) => Convert.TryToHexString((ReadOnlySpan<byte>)this, destination, out charsWritten);
  		public readonly string ToString(string? format, IFormatProvider? formatProvider) => Convert.ToHexString((ReadOnlySpan<byte>)this);
		public override readonly string ToString() => ToString(null, null);
	
	}
}
