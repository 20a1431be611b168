/*
 * Bundles user attribute schemas, group attribute schemas and groups of an LDAP source.
 */
using System.Collections.Generic;

namespace blueControlAPI.Datamodell.DTO;

public record LdapDetailsDTO(
    List<LdapAttributeDTO> UserAttributes,
    List<LdapAttributeDTO> GroupAttributes,
    List<LdapGroupDTO> Groups);
