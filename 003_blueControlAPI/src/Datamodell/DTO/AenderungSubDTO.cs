/*
 * Holds a numeric type, two info texts and a transaction id.
 */
namespace blueControlAPI.Datamodell.DTO;

public class AenderungSubDTO
{
    public required int Typ { get; set; }
    public required string Info1 { get; set; }
    public string? Info2 { get; set; }
    public required long? TransId { get; set; }
}
