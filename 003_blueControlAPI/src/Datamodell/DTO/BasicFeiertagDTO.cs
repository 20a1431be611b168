/*
 * Holds a Feiertag definition per country with a required start date, and fails validation unless
 * an end or the unlimited flag is set.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class BasicFeiertagDTO : BaseDataFieldsDTO, IValidatableObject
{
    /// <summary>
    /// AllowEmptyStrings means null fails but an empty string passes.
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string? Bezeichnung { get; set; }
    public string? Beschreibung { get; set; }
    [Required]
    public long LandId { get; set; }
    [Required]
    public DateTime GueltigVon { get; set; }
    public DateTime? GueltigBis { get; set; }
    public bool? UnbegrenztGueltig { get; set; }
    public List<DateOnly>? FeiertagListe { get; set; }

    public virtual IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        // HasValue counts false too, so UnbegrenztGueltig = false without GueltigBis passes.
        if (!this.GueltigBis.HasValue && !this.UnbegrenztGueltig.HasValue)
        {
            yield return new ValidationResult("Either GueltigBis or UnbegrenztGueltig must be specified");
        }
    }
}
