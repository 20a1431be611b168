/*
 * Wraps one string result that starts empty rather than null.
 */
namespace blueControlAPI.Datamodell.DTO;

public class StringResultDTO
{
    public string Result { get; set; } = "";
}
