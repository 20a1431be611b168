// Replacement for the library Novell.Directory.Ldap, which the package registry does not serve.
// Written from the calls of blueControlAPI (LdapWorker, LdapHelper, LdapAttributeValueHelper); it does
// the LDAP work by handing on to the served System.DirectoryServices.Protocols.
using System.Net;
using System.Net.Sockets;
using Sdp = System.DirectoryServices.Protocols;

namespace Novell.Directory.Ldap;

/// <summary>The operations of a connection that the callers use through the interface.</summary>
public interface ILdapConnection : IDisposable
{
    Task<ILdapSearchResults> SearchAsync(string @base, int scope, string filter, string[]? attrs, bool typesOnly,
        LdapSearchConstraints? cons, CancellationToken cancellationToken = default);

    Task<LdapEntry?> ReadAsync(string dn, string[]? attrs, LdapSearchConstraints? cons = null,
        CancellationToken cancellationToken = default);
}

/// <summary>A connection to one directory server (LDAP v3).</summary>
public class LdapConnection : ILdapConnection
{
    public const int ScopeBase = 0;
    public const int ScopeOne = 1;
    public const int ScopeSub = 2;
    public const int LdapV3 = 3;

    private const string AllEntriesFilter = "(objectClass=*)";
    private const string SubschemaSubentryAttribute = "subschemaSubentry";

    private Sdp.LdapConnection? _connection;
    private bool _secureSocketLayer;

    /// <summary>Use LDAP over SSL (ldaps); set before <see cref="ConnectAsync"/>.</summary>
    public bool SecureSocketLayer
    {
        get => _secureSocketLayer;
        set
        {
            if (_connection is not null)
                throw new InvalidOperationException("SecureSocketLayer must be set before connecting.");
            _secureSocketLayer = value;
        }
    }

    public bool Connected => _connection is not null;

    /// <summary>
    /// Opens the connection to host:port. The server is reached here (a TCP connection is made), so an
    /// unreachable server fails now; requests go anonymously until <see cref="BindAsync"/>.
    /// </summary>
    public async Task ConnectAsync(string host, int port, CancellationToken cancellationToken = default)
    {
        using (TcpClient probe = new())
        {
            try
            {
                await probe.ConnectAsync(host, port, cancellationToken);
            }
            catch (SocketException ex)
            {
                throw new LdapException($"Connect error: {host}:{port}: {ex.Message}", LdapException.ConnectError, ex);
            }
        }

        Sdp.LdapConnection connection = new(new Sdp.LdapDirectoryIdentifier(host, port, false, false))
        {
            AuthType = Sdp.AuthType.Anonymous,
            AutoBind = true
        };
        connection.SessionOptions.ProtocolVersion = LdapV3;
        connection.SessionOptions.ReferralChasing = Sdp.ReferralChasingOptions.None;
        if (_secureSocketLayer)
            connection.SessionOptions.SecureSocketLayer = true;
        _connection?.Dispose();
        _connection = connection;
    }

    public Task StartTlsAsync(CancellationToken cancellationToken = default)
    {
        Sdp.LdapConnection connection = RequireConnection();
        return Run(() => connection.SessionOptions.StartTransportLayerSecurity(null), cancellationToken);
    }

    /// <summary>Simple bind with the DN and password (an empty DN and password bind anonymously).</summary>
    public Task BindAsync(int version, string? dn, string? passwd, CancellationToken cancellationToken = default)
    {
        Sdp.LdapConnection connection = RequireConnection();
        if (version != LdapV3)
            throw new LdapException($"Protocol version {version} is not supported", LdapException.ProtocolError);
        return Run(() =>
        {
            if (string.IsNullOrEmpty(dn) && string.IsNullOrEmpty(passwd))
            {
                connection.AuthType = Sdp.AuthType.Anonymous;
                connection.Bind();
            }
            else
            {
                connection.AuthType = Sdp.AuthType.Basic;
                connection.Bind(new NetworkCredential(dn ?? string.Empty, passwd ?? string.Empty));
            }
        }, cancellationToken);
    }

    public async Task<ILdapSearchResults> SearchAsync(string @base, int scope, string filter, string[]? attrs,
        bool typesOnly, LdapSearchConstraints? cons, CancellationToken cancellationToken = default)
    {
        Sdp.LdapConnection connection = RequireConnection();
        Sdp.SearchScope searchScope = scope switch
        {
            ScopeBase => Sdp.SearchScope.Base,
            ScopeOne => Sdp.SearchScope.OneLevel,
            ScopeSub => Sdp.SearchScope.Subtree,
            _ => throw new ArgumentOutOfRangeException(nameof(scope), scope, "Unknown search scope")
        };
        Sdp.SearchRequest request = new(@base, string.IsNullOrEmpty(filter) ? AllEntriesFilter : filter, searchScope,
            attrs is { Length: > 0 } ? attrs : null)
        {
            TypesOnly = typesOnly,
            SizeLimit = cons?.MaxResults ?? 0
        };

        Sdp.SearchResponse response = (Sdp.SearchResponse)await Run(() => connection.SendRequest(request), cancellationToken);
        List<LdapEntry> entries = new(response.Entries.Count);
        foreach (Sdp.SearchResultEntry resultEntry in response.Entries)
        {
            entries.Add(ToEntry(resultEntry));
        }

        return new LdapSearchResults(entries);
    }

    /// <summary>Reads the entry of the DN itself; null when the server returns none.</summary>
    public async Task<LdapEntry?> ReadAsync(string dn, string[]? attrs, LdapSearchConstraints? cons = null,
        CancellationToken cancellationToken = default)
    {
        ILdapSearchResults results = await SearchAsync(dn, ScopeBase, AllEntriesFilter, attrs, false, cons, cancellationToken);
        await foreach (LdapEntry entry in results.WithCancellation(cancellationToken))
        {
            return entry;
        }

        return null;
    }

    /// <summary>The DN of the subschema entry named by the root DSE, or null when it names none.</summary>
    public Task<string?> GetSchemaDnAsync(CancellationToken cancellationToken = default)
        => GetSchemaDnAsync(string.Empty, cancellationToken);

    /// <summary>The DN of the subschema entry that governs the given entry, or null when it names none.</summary>
    public async Task<string?> GetSchemaDnAsync(string dn, CancellationToken cancellationToken = default)
    {
        LdapEntry? entry = await ReadAsync(dn, [SubschemaSubentryAttribute], null, cancellationToken);
        return entry is not null
               && entry.GetAttributeSet().TryGetValue(SubschemaSubentryAttribute, out LdapAttribute? attribute)
               && attribute.StringValues.Count > 0
            ? attribute.StringValues[0]
            : null;
    }

    /// <summary>Reads the subschema entry and parses its syntaxes, attribute types and object classes.</summary>
    public async Task<LdapSchema> FetchSchemaAsync(string schemaDn, CancellationToken cancellationToken = default)
    {
        LdapEntry? entry = await ReadAsync(schemaDn, LdapSchema.SchemaAttributes, null, cancellationToken);
        if (entry is null)
            throw new LdapException($"No schema entry at \"{schemaDn}\"", LdapException.NoSuchObject);
        return new LdapSchema(entry);
    }

    public void Dispose()
    {
        _connection?.Dispose();
        _connection = null;
        GC.SuppressFinalize(this);
    }

    private Sdp.LdapConnection RequireConnection()
        => _connection ?? throw new LdapException("Not connected", LdapException.ConnectError);

    private static LdapEntry ToEntry(Sdp.SearchResultEntry resultEntry)
    {
        LdapAttributeSet attributeSet = new();
        foreach (Sdp.DirectoryAttribute directoryAttribute in resultEntry.Attributes.Values)
        {
            byte[][] values = directoryAttribute.Count == 0
                ? []
                : (byte[][])directoryAttribute.GetValues(typeof(byte[]));
            attributeSet.Add(new LdapAttribute(directoryAttribute.Name, values));
        }

        return new LdapEntry(resultEntry.DistinguishedName, attributeSet);
    }

    private static Task Run(Action action, CancellationToken cancellationToken)
        => Run(() => { action(); return true; }, cancellationToken);

    /// <summary>Runs a blocking call of System.DirectoryServices.Protocols off the caller's thread and
    /// turns its failures into <see cref="LdapException"/> with the server's result code.</summary>
    private static Task<T> Run<T>(Func<T> action, CancellationToken cancellationToken)
    {
        return Task.Run(() =>
        {
            try
            {
                return action();
            }
            catch (Sdp.DirectoryOperationException ex)
            {
                throw new LdapException(ex.Message, (int)(ex.Response?.ResultCode ?? Sdp.ResultCode.Other), ex);
            }
            catch (Sdp.LdapException ex)
            {
                throw new LdapException(ex.Message, ex.ErrorCode, ex);
            }
        }, cancellationToken);
    }
}

/// <summary>The entries returned by a search.</summary>
public interface ILdapSearchResults : IAsyncEnumerable<LdapEntry>
{
}

internal sealed class LdapSearchResults(IReadOnlyList<LdapEntry> entries) : ILdapSearchResults
{
    public async IAsyncEnumerator<LdapEntry> GetAsyncEnumerator(CancellationToken cancellationToken = default)
    {
        foreach (LdapEntry entry in entries)
        {
            cancellationToken.ThrowIfCancellationRequested();
            yield return entry;
        }

        await Task.CompletedTask;
    }
}

/// <summary>Limits of a search. MaxResults 0 sets no limit.</summary>
public class LdapSearchConstraints
{
    public int MaxResults { get; set; }
}
