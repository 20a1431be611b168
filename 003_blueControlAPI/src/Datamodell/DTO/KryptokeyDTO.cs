/*
 * Holds a versioned crypto key together with its key identifier.
 */
namespace blueControlAPI.Datamodell.DTO;

public class KryptokeyDTO : BaseDataFieldsDTO
{
    public int Version { get; set; }
    public string KeyId { get; set; } = "";
    public string Key { get; set; } = "";
}
