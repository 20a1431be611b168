// Replacement for the library Novell.Directory.Ldap, which the package registry does not serve.
// An entry as returned by a search: its DN and its attributes with their raw values.
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Novell.Directory.Ldap.Utilclass;

namespace Novell.Directory.Ldap;

public class LdapEntry
{
    private readonly LdapAttributeSet _attributeSet;

    public LdapEntry(string dn, LdapAttributeSet attributeSet)
    {
        Dn = dn;
        _attributeSet = attributeSet;
    }

    public string Dn { get; }

    public LdapAttributeSet GetAttributeSet() => _attributeSet;
}

/// <summary>
/// The attributes of an entry in the order the server sent them, found by their full name
/// (with subtypes, e.g. "member;range=0-1499"), ignoring case as LDAP does.
/// </summary>
public class LdapAttributeSet : IEnumerable<LdapAttribute>
{
    private readonly List<LdapAttribute> _attributes = [];
    private readonly Dictionary<string, LdapAttribute> _byName = new(StringComparer.OrdinalIgnoreCase);

    public int Count => _attributes.Count;

    /// <summary>Adds the attribute; false when one of that name is already there.</summary>
    public bool Add(LdapAttribute attribute)
    {
        if (!_byName.TryAdd(attribute.Name, attribute))
            return false;
        _attributes.Add(attribute);
        return true;
    }

    public bool ContainsKey(string attrName) => _byName.ContainsKey(attrName);

    public bool TryGetValue(string attrName, [MaybeNullWhen(false)] out LdapAttribute attribute)
        => _byName.TryGetValue(attrName, out attribute);

    public IEnumerator<LdapAttribute> GetEnumerator() => _attributes.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

/// <summary>An attribute: its name (base name plus ";"-separated subtypes) and its values.</summary>
public class LdapAttribute
{
    private readonly byte[][] _values;

    public LdapAttribute(string attrName) : this(attrName, [])
    {
    }

    public LdapAttribute(string attrName, byte[][] values)
    {
        Name = attrName ?? throw new ArgumentNullException(nameof(attrName));
        _values = values;
    }

    public string Name { get; }

    /// <summary>The raw values.</summary>
    public ByteArrayView ByteValues => new(_values);

    /// <summary>The values read as UTF-8 text.</summary>
    public ByteArrayAsUtf8StringView StringValues => new(_values);

    /// <summary>The name without subtypes: "member" for "member;range=0-1499".</summary>
    public string GetBaseName()
    {
        int separator = Name.IndexOf(';');
        return separator < 0 ? Name : Name[..separator];
    }

    /// <summary>The subtypes of the name ("range=0-1499" for "member;range=0-1499"), or null when it has none.</summary>
    public string[]? GetSubtypes()
    {
        string[] parts = Name.Split(';');
        return parts.Length > 1 ? parts[1..] : null;
    }
}
