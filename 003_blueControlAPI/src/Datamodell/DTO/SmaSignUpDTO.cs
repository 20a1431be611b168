/*
 * Carries a sign-up URL, an optional validity end date and the IsGratisjahr flag.
 */
namespace blueControlAPI.Datamodell.DTO;

public class SmaSignUpDTO
{
	public required string Url { get; set; }
	public DateTime? SmaValidUntil { get; set; }
	public bool IsGratisjahr { get; set; }
}
