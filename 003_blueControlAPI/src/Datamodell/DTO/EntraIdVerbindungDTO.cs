/*
 * Extends the basic connection with identifier attributes, user import scope, lock and unlock
 * switches, and attribute and group mappings.
 */
namespace blueControlAPI.Datamodell.DTO;

public class EntraIdVerbindungDTO : EntraIdVerbindungBasicDTO
{
    /// <summary>
    /// Both identifier attributes default to "Id".
    /// </summary>
    public string GroupIdentifierAttribute { get; set; } = "Id";
    public string UserIdentifierAttribute { get; set; } = "Id";

    public List<string> ImportUsersFromGroups { get; set; } = new();

    public bool ImportUsersWithoutGroupFiltering { get; set; } = false;
    public string? UserFilter { get; set; } = null;

    /// <summary>
    /// Locking of inactive and removed users starts switched on, while automatic unlocking starts
    /// switched off.
    /// </summary>
    public bool AutomaticallyLockInactiveUsers { get; set; } = true;
    public bool AutomaticallyLockRemovedUsers { get; set; } = true;
    public bool AutomaticallyUnlockUsers { get; set; } = false;

    public List<EntraIdUserAttributeMappingDTO> UserAttributeMappings { get; set; } = new();
    public List<EntraIdGroupMappingDTO> GroupMappings { get; set; } = new();
}
