/*
 * Reads one person entry from the running slapd through LdapHelper and checks the values it
 * stringifies with the server's schema, then that a non-matching filter yields null. Each test
 * opens its own connection bound as the directory admin, while the server fixture is shared by the
 * whole class.
 */
using blueControlAPI.Helper;
using Novell.Directory.Ldap;
using Novell.Directory.Ldap.Utilclass;
using Xunit;

namespace blueControl.Tests.Stubs;

/// <summary>
/// The directory job: the project's own LDAP code (LdapHelper) reads a person entry from slapd through the
/// replacement of Novell.Directory.Ldap in stubs/ (which hands on to System.DirectoryServices.Protocols).
/// </summary>
public class LdapDirectoryTests : IClassFixture<SlapdFixture>
{
    private const string PersonDn = "uid=mmuster,ou=people," + SlapdFixture.Suffix;
    private readonly SlapdFixture _slapd;

    public LdapDirectoryTests(SlapdFixture slapd)
    {
        _slapd = slapd;
    }

    private async Task<LdapConnection> ConnectAsync()
    {
        LdapConnection connection = new();
        await connection.ConnectAsync(_slapd.Host, _slapd.Port);
        await connection.BindAsync(LdapConnection.LdapV3, SlapdFixture.AdminDn, SlapdFixture.AdminPassword);
        return connection;
    }

    [Fact]
    public async Task ReadsPersonEntryWithItsValuesStringifiedByTheSchema()
    {
        using LdapConnection connection = await ConnectAsync();
        // Asks for the schema DN from the root entry first and, if that yields null, from the
        // entry at the suffix.
        string schemaDn = await connection.GetSchemaDnAsync() ?? await connection.GetSchemaDnAsync(SlapdFixture.Suffix);
        LdapSchema schema = await connection.FetchSchemaAsync(schemaDn);

        LdapEntry? entry = await LdapHelper.ReadAsync(connection, PersonDn, "(objectClass=inetOrgPerson)",
            ["cn", "sn", "mail", "employeeNumber", "objectClass"], new LdapSearchConstraints { MaxResults = 0 });

        Assert.NotNull(entry);
        Assert.Equal(PersonDn, entry.Dn);
        Assert.Equal("Max Mustermann", LdapHelper.GetFirstStringifiedAttributeValueOrDefault(entry, schema, "cn"));
        Assert.Equal("max.mustermann@example.org", LdapHelper.GetFirstStringifiedAttributeValueOrDefault(entry, schema, "mail"));
        Assert.Equal("4711", LdapHelper.GetFirstStringifiedAttributeValueOrDefault(entry, schema, "employeeNumber"));
        // The pseudo-attribute dn gives the entry's DN, and givenName, which the entry lacks,
        // gives null.
        Assert.Equal(PersonDn, LdapHelper.GetFirstStringifiedAttributeValueOrDefault(entry, schema, "dn"));
        Assert.Null(LdapHelper.GetFirstStringifiedAttributeValueOrDefault(entry, schema, "givenName"));
        // objectClass values come as UTF-8 views of the raw bytes and are compared
        // case-insensitively, since class names may differ in case.
        Assert.True(LdapHelper.TryGetAttributeStringValues(entry, "objectClass", out ByteArrayAsUtf8StringView objectClasses));
        Assert.Contains("inetOrgPerson", objectClasses, StringComparer.OrdinalIgnoreCase);
    }

    [Fact]
    public async Task ReadGivesNullWhenTheFilterDoesNotMatchTheEntry()
    {
        using LdapConnection connection = await ConnectAsync();

        // The entry exists but is not a groupOfNames, so the filter does not match and ReadAsync
        // gives null rather than the entry.
        LdapEntry? entry = await LdapHelper.ReadAsync(connection, PersonDn, "(objectClass=groupOfNames)", ["cn"], null);

        Assert.Null(entry);
    }
}
