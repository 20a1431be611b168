using blueControlAPI.Datamodell.Interface;
using System.Collections.Generic;

namespace blueControlAPI.Datamodell.DTO;

public class LdapVerbindungBasicDTO : PersonenImportVerbindungDTO, ILdapVerbindung
{
    public required string Host { get; set; }
    public required int Port { get; set; }
    /// <summary>
    /// UserDn and Password are nullable, so a connection can be configured without credentials.
    /// </summary>
    public string? UserDn { get; set; }
    public string? Password { get; set; }
    public required string BaseDn { get; set; }
    /// <summary>
    /// SecureSocketLayer is the default encryption when none is given.
    /// </summary>
    public LdapVerschluesselung Verschluesselung { get; set; } = LdapVerschluesselung.SecureSocketLayer;
}

public class LdapVerbindungDTO : LdapVerbindungBasicDTO
{
    public string? UserFilter { get; set; }
    /// <summary>
    /// Default object classes are "group" and "user", and a directory with other classes must
    /// override them.
    /// </summary>
    public string GroupObjectClass { get; set; } = "group";
    public string UserObjectClass { get; set; } = "user";

    public List<LdapUserAttributeMappingDTO> UserAttributeMappings { get; set; } = [];
    /// <summary>
    /// Attribute to use as identifier for groups (immutable as mapping not changed otherwise)
    /// </summary>
    public string GroupIdentifierAttribute { get; set; } = "objectGUID";
    /// <summary>
    /// Attribute to use as identifier for users (immutable as mapping not changed otherwise)
    /// </summary>
    public string UserIdentifierAttribute { get; set; } = "objectGUID";
    /// <summary>
    /// Attribute of group where members are located
    /// </summary>
    public string MemberAttribute { get; set; } = "member";
    /// <summary>
    /// By default inactive and removed users are locked, and locked users are not unlocked
    /// automatically.
    /// </summary>
    public bool AutomaticallyLockInactiveUsers { get; set; } = true;
    public bool AutomaticallyUnlockUsers { get; set; } = false;
    public bool AutomaticallyLockRemovedUsers { get; set; } = true;
    /// <summary>
    /// The group mappings start as an empty list.
    /// </summary>
    public List<LdapGroupMappingDTO> GroupMappings { get; set; } = [];
}
