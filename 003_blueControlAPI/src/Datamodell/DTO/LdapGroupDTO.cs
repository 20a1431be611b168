/*
 * Identifies an LDAP group by distinguished name, common name and identifier attribute.
 */
namespace blueControlAPI.Datamodell.DTO;

public record LdapGroupDTO(
    string Dn,
    string Cn,
    string IdentifierAttribute);
