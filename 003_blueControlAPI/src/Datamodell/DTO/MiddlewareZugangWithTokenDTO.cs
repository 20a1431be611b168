/*
 * Adds an optional Token to a middleware access entry.
 */
namespace blueControlAPI.Datamodell.DTO;

public class MiddlewareZugangWithTokenDTO : MiddlewareZugangDTO
{
    public string? Token { get; set; }
}
