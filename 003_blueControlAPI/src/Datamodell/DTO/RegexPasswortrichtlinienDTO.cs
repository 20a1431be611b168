/*
 * Four optional strings, one for each character class in the password rules.
 */
namespace blueControlAPI.Datamodell.DTO;

public class RegexPasswortrichtlinienDTO
{
    public string? LowerCase { get; set; }
    public string? UpperCase { get; set; }
    public string? NumeralCase { get; set; }
    public string? SpecialCharacterCase { get; set; }
}
