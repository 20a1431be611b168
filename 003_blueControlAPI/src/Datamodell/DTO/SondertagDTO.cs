/*
 * Describes a special day, adding region scope, an optional fixed date and an online-only flag to
 * the shared holiday fields, and checks two either/or rules in Validate.
 */
using System.ComponentModel.DataAnnotations;
using blueControlAPI.Helper;
using Microsoft.VisualBasic;

namespace blueControlAPI.Datamodell.DTO;

public class SondertagDTO : BasicFeiertagDTO, IFesterFeiertag
{

	/// <summary>
	/// Numeric field ids, from Auswahl 0 to Geaendert 10; reordering them changes the numbers
	/// callers see.
	/// </summary>
	public enum FeldId : ushort
	{
		Auswahl = 0,
		Bezeichnung = 1,
		Beschreibung = 2,
		GueltigVon = 3,
		GueltigBis = 4,
		UnbegrenztGueltig = 5,
		RegionId = 6,
		AlleRegionen = 7,
		FestDatum = 8,
		NurOnline = 9,
		Geaendert = 10
	}

	public long? RegionId { get; set; }
	public bool? AlleRegionen { get; set; }
	public DateTime? FestDatum { get; set; }
	public bool? NurOnline { get; set; }

	/// <summary>
	/// Yields one result per broken rule, so both messages can come back together; it does not call
	/// the base implementation.
	/// </summary>
	public override IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
	{
		// The pattern "is not true" treats a null UnbegrenztGueltig like false, so GueltigBis null
		// with UnbegrenztGueltig null fails here.
		if (GueltigBis is null && UnbegrenztGueltig is not true)
		{
			yield return new ValidationResult("Either GueltigBis or UnbegrenztGueltig must be specified");
		}
		// As above, AlleRegionen null counts as not all regions, so RegionId must then be set.
		if (RegionId is null && AlleRegionen != true)
		{
			yield return new ValidationResult("Either RegionId or AlleRegionen must be specified");
		}
	}
}
