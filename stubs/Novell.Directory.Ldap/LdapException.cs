// Replacement for the library Novell.Directory.Ldap, which the package registry does not serve.
// The error of an LDAP operation, with the LDAP result code (RFC 4511) or a client-side code.
namespace Novell.Directory.Ldap;

public class LdapException : Exception
{
    public const int ProtocolError = 2;
    public const int NoSuchObject = 32;
    public const int ConnectError = 91;
    public const int AmbiguousResponse = 101;

    public LdapException(string message, int resultCode, Exception? innerException = null)
        : base(message, innerException)
    {
        ResultCode = resultCode;
    }

    public int ResultCode { get; }
}

/// <summary>An error found by the client itself rather than reported by the server.</summary>
public class LdapLocalException : LdapException
{
    public LdapLocalException(string message, int resultCode) : base(message, resultCode)
    {
    }
}
