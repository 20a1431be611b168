/*
 * Describes one LDAP attribute's syntax, mutability, multiplicity and requiredness.
 */
namespace blueControlAPI.Datamodell.DTO;

public record LdapAttributeDTO(
    string Name,
    string SyntaxString,
    string SyntaxSchema,
    bool UserModifiable,
    bool SingleValued,
    bool Required = false);
