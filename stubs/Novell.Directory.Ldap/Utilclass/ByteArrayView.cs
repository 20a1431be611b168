// Replacement for the library Novell.Directory.Ldap, which the package registry does not serve.
// Read-only views over the raw values of an attribute.
using System.Collections;
using System.Text;

namespace Novell.Directory.Ldap.Utilclass;

/// <summary>The raw values of an attribute, without copying them.</summary>
public class ByteArrayView : IReadOnlyList<byte[]>
{
    private readonly IReadOnlyList<byte[]> _values;

    public ByteArrayView(IReadOnlyList<byte[]> values)
    {
        _values = values;
    }

    public int Count => _values.Count;

    public byte[] this[int index] => _values[index];

    public ReadOnlySpan<byte> GetAsSpan(int index) => _values[index];

    public IEnumerator<byte[]> GetEnumerator() => _values.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

/// <summary>The values of an attribute read as UTF-8 text, each decoded when it is read.</summary>
public class ByteArrayAsUtf8StringView : IReadOnlyList<string>
{
    private readonly IReadOnlyList<byte[]> _values;

    public ByteArrayAsUtf8StringView(IReadOnlyList<byte[]> values)
    {
        _values = values;
    }

    public int Count => _values.Count;

    public string this[int index] => Encoding.UTF8.GetString(_values[index]);

    public IEnumerator<string> GetEnumerator()
    {
        for (int i = 0; i < _values.Count; i++)
        {
            yield return this[i];
        }
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
