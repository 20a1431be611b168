
/*
 * Defines two similar records, one for a group and one for a group building block. Each carries a
 * label, an optional MandantId and assignment data. Two read-only flags are derived from
 * AssignedComponentTypes.
 */
namespace blueControlAPI.Datamodell.DTO;

public class BerechtigungsgruppeDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// The required modifier forces every object initializer to set Gruppenbezeichnung.
    /// </summary>
    public required string  Gruppenbezeichnung { get; set; }
    public long?            MandantId          { get; set; }
    public int?             Sondernummer       { get; set; }

    public bool IsAssigned { get; set; }
    public AssignedComponentTypes AssignedComponentTypes { get; set; }

    /// <summary>
    /// Both flags are computed on every read. For any other AssignedComponentTypes value, both
    /// return false.
    /// </summary>
    public bool IsOnlineOnly =>
        AssignedComponentTypes == AssignedComponentTypes.OnlineOnly;

    public bool IsOnlineOfflineMix =>
        AssignedComponentTypes == AssignedComponentTypes.OnlineOfflineMix;

    public bool IsLdapMappingTarget { get; set; }
    public bool IsEntraIdMappingTarget { get; set; }
}

public class BerechtigungsgruppenbausteinDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// Validation rejects null here but accepts an empty string.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
    public string   Gruppenbausteinbezeichnung { get; set; }
    public long?    MandantId                 { get; set; }

    public bool IsAssigned { get; set; }
    public AssignedComponentTypes AssignedComponentTypes { get; set; }

    public bool IsOnlineOnly =>
        AssignedComponentTypes == AssignedComponentTypes.OnlineOnly;

    public bool IsOnlineOfflineMix =>
        AssignedComponentTypes == AssignedComponentTypes.OnlineOfflineMix;
}
