/*
 * Read-only LDAP connection settings: host, port, user DN, password, encryption mode and base DN.
 */
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Datamodell.Interface;

public interface ILdapVerbindung
{
    string Host { get; }
    int Port { get; }
    string UserDn { get; }
    string Password { get; }
    LdapVerschluesselung Verschluesselung { get; }
    string BaseDn { get; }
}
