// Replacement for the library Novell.Directory.Ldap, which the package registry does not serve.
// The directory schema read from the subschema entry: syntaxes, attribute types and object classes,
// parsed from their RFC 4512 descriptions.
using System.Text;

namespace Novell.Directory.Ldap;

public class LdapSchema
{
    private const string LdapSyntaxes = "ldapSyntaxes";
    private const string AttributeTypes = "attributeTypes";
    private const string ObjectClasses = "objectClasses";

    internal static readonly string[] SchemaAttributes = [LdapSyntaxes, AttributeTypes, ObjectClasses];

    private readonly List<LdapAttributeSchema> _attributeSchemas = [];
    private readonly List<LdapObjectClassSchema> _objectClassSchemas = [];
    private readonly List<LdapSyntaxSchema> _syntaxSchemas = [];
    private readonly Dictionary<string, LdapAttributeSchema> _attributesByName = new(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, LdapObjectClassSchema> _objectClassesByName = new(StringComparer.OrdinalIgnoreCase);

    public LdapSchema(LdapEntry schemaEntry)
    {
        LdapAttributeSet attributes = schemaEntry.GetAttributeSet();
        foreach (string description in Values(attributes, LdapSyntaxes))
        {
            _syntaxSchemas.Add(new LdapSyntaxSchema(SchemaDescription.Parse(description)));
        }

        foreach (string description in Values(attributes, AttributeTypes))
        {
            LdapAttributeSchema schema = new(SchemaDescription.Parse(description));
            _attributeSchemas.Add(schema);
            AddNames(_attributesByName, schema);
        }

        foreach (string description in Values(attributes, ObjectClasses))
        {
            LdapObjectClassSchema schema = new(SchemaDescription.Parse(description));
            _objectClassSchemas.Add(schema);
            AddNames(_objectClassesByName, schema);
        }

        // An attribute type without SYNTAX takes the syntax of its superior type (RFC 4512, 4.1.2).
        foreach (LdapAttributeSchema schema in _attributeSchemas)
        {
            LdapAttributeSchema current = schema;
            for (int depth = 0; schema.SyntaxString is null && current.SuperiorName is not null && depth < 32; depth++)
            {
                if (!_attributesByName.TryGetValue(current.SuperiorName, out LdapAttributeSchema? superior))
                    break;
                schema.SyntaxString = superior.DeclaredSyntaxString;
                current = superior;
            }
        }
    }

    public IEnumerable<LdapAttributeSchema> AttributeSchemas => _attributeSchemas;

    public IEnumerable<LdapObjectClassSchema> ObjectClassSchemas => _objectClassSchemas;

    public IEnumerable<LdapSyntaxSchema> SyntaxSchemas => _syntaxSchemas;

    /// <summary>The attribute type of that name or OID, or null when the schema has none.</summary>
    public LdapAttributeSchema? GetAttributeSchema(string name)
        => _attributesByName.GetValueOrDefault(name);

    /// <summary>The object class of that name or OID, or null when the schema has none.</summary>
    public LdapObjectClassSchema? GetObjectClassSchema(string name)
        => _objectClassesByName.GetValueOrDefault(name);

    private static IEnumerable<string> Values(LdapAttributeSet attributes, string name)
        => attributes.TryGetValue(name, out LdapAttribute? attribute) ? attribute.StringValues : [];

    private static void AddNames<T>(Dictionary<string, T> byName, T schema) where T : LdapSchemaElement
    {
        byName.TryAdd(schema.Id, schema);
        foreach (string name in schema.GetNames())
        {
            byName.TryAdd(name, schema);
        }
    }
}

/// <summary>What every schema description has: its OID, its names and its description text.</summary>
public abstract class LdapSchemaElement
{
    private readonly string[] _names;

    private protected LdapSchemaElement(SchemaDescription description)
    {
        Id = description.Oid;
        _names = description.Values("NAME");
        Description = description.Value("DESC");
        Obsolete = description.Has("OBSOLETE");
    }

    public string Id { get; }

    public string? Description { get; }

    public bool Obsolete { get; }

    public string[] GetNames() => _names;
}

public class LdapSyntaxSchema : LdapSchemaElement
{
    internal LdapSyntaxSchema(SchemaDescription description) : base(description)
    {
    }
}

public class LdapAttributeSchema : LdapSchemaElement
{
    internal LdapAttributeSchema(SchemaDescription description) : base(description)
    {
        SuperiorName = description.Value("SUP");
        DeclaredSyntaxString = StripLength(description.Value("SYNTAX"));
        SyntaxString = DeclaredSyntaxString;
        SingleValued = description.Has("SINGLE-VALUE");
        UserModifiable = !description.Has("NO-USER-MODIFICATION");
    }

    public string? SuperiorName { get; }

    /// <summary>The syntax OID, without a length bound; taken from the superior type when not declared.</summary>
    public string? SyntaxString { get; internal set; }

    internal string? DeclaredSyntaxString { get; }

    public bool SingleValued { get; }

    public bool UserModifiable { get; }

    // "1.3.6.1.4.1.1466.115.121.1.15{256}" names the syntax ...15 with an upper bound of 256.
    private static string? StripLength(string? syntax)
    {
        int brace = syntax?.IndexOf('{') ?? -1;
        return brace < 0 ? syntax : syntax![..brace];
    }
}

public class LdapObjectClassSchema : LdapSchemaElement
{
    internal LdapObjectClassSchema(SchemaDescription description) : base(description)
    {
        Superiors = description.ValuesOrNull("SUP");
        RequiredAttributes = description.ValuesOrNull("MUST");
        OptionalAttributes = description.ValuesOrNull("MAY");
    }

    public string[]? Superiors { get; }

    public string[]? RequiredAttributes { get; }

    public string[]? OptionalAttributes { get; }
}

/// <summary>
/// One RFC 4512 description, e.g. "( 2.5.4.3 NAME ( 'cn' 'commonName' ) SUP name )": the OID and
/// each keyword with its values (a quoted string, a word, or a list in parentheses).
/// </summary>
internal sealed class SchemaDescription
{
    private static readonly HashSet<string> Flags = new(StringComparer.OrdinalIgnoreCase)
    {
        "OBSOLETE", "SINGLE-VALUE", "COLLECTIVE", "NO-USER-MODIFICATION", "ABSTRACT", "STRUCTURAL", "AUXILIARY"
    };

    private readonly Dictionary<string, string[]> _fields = new(StringComparer.OrdinalIgnoreCase);

    private SchemaDescription(string oid)
    {
        Oid = oid;
    }

    public string Oid { get; }

    public bool Has(string keyword) => _fields.ContainsKey(keyword);

    public string? Value(string keyword) => _fields.TryGetValue(keyword, out string[]? values) && values.Length > 0 ? values[0] : null;

    public string[] Values(string keyword) => ValuesOrNull(keyword) ?? [];

    public string[]? ValuesOrNull(string keyword) => _fields.GetValueOrDefault(keyword);

    public static SchemaDescription Parse(string text)
    {
        List<string> tokens = Tokenize(text);
        int pos = 0;
        if (tokens.Count < 2 || tokens[pos++] != "(")
            throw new FormatException($"Not a schema description: {text}");

        SchemaDescription description = new(Unquote(tokens[pos++]));
        while (pos < tokens.Count && tokens[pos] != ")")
        {
            string keyword = tokens[pos++];
            if (Flags.Contains(keyword))
            {
                description._fields[keyword] = [];
                continue;
            }

            List<string> values = [];
            if (pos < tokens.Count && tokens[pos] == "(")
            {
                pos++;
                while (pos < tokens.Count && tokens[pos] != ")")
                {
                    string token = tokens[pos++];
                    if (token != "$")
                        values.Add(Unquote(token));
                }

                pos++;
            }
            else if (pos < tokens.Count && tokens[pos] != ")")
            {
                values.Add(Unquote(tokens[pos++]));
            }

            description._fields[keyword] = values.ToArray();
        }

        return description;
    }

    private static string Unquote(string token)
        => token.Length >= 2 && token[0] == '\'' && token[^1] == '\'' ? UnescapeQdstring(token[1..^1]) : token;

    // In a qdstring, "\27" stands for a quote and "\5C" (or "\5c") for a backslash.
    private static string UnescapeQdstring(string value)
        => value.Replace("\\27", "'").Replace("\\5C", "\\").Replace("\\5c", "\\");

    private static List<string> Tokenize(string text)
    {
        List<string> tokens = [];
        int i = 0;
        while (i < text.Length)
        {
            char c = text[i];
            if (char.IsWhiteSpace(c))
            {
                i++;
            }
            else if (c is '(' or ')' or '$')
            {
                tokens.Add(c.ToString());
                i++;
            }
            else if (c == '\'')
            {
                int end = text.IndexOf('\'', i + 1);
                if (end < 0)
                    end = text.Length - 1;
                tokens.Add(text[i..(end + 1)]);
                i = end + 1;
            }
            else
            {
                StringBuilder word = new();
                while (i < text.Length && !char.IsWhiteSpace(text[i]) && text[i] is not ('(' or ')' or '$' or '\''))
                {
                    word.Append(text[i++]);
                }

                tokens.Add(word.ToString());
            }
        }

        return tokens;
    }
}
