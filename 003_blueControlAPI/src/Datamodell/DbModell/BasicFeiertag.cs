/*
 * Abstract base for holiday-like rows tied to a Land. Each row has a required start date and
 * either an end date or the UnbegrenztGueltig flag, which the validation method checks.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    public abstract class BasicFeiertag : BaseDataFields, IValidatableObject
    {
        [Required]
        [Column("land_id")]
        [ForeignKey(nameof(LandId))]
        public long LandId { get; set; }
        public Land? Land { get; set; }

        [Required]
        [Column("gueltig_von")]
        public DateTime GueltigVon { get; set; }
        [Column("gueltig_bis")]
        public DateTime? GueltigBis { get; set; }
        [Column("unbegrenzt_gueltig")]
        public bool? UnbegrenztGueltig { get; set; }

        public virtual IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Fails only when both values are null. HasValue checks only presence, so GueltigBis
            // null with UnbegrenztGueltig false still passes. Having both set also passes.
            if (!GueltigBis.HasValue)
            {
                if (!UnbegrenztGueltig.HasValue)
                {
                    yield return new ValidationResult("Either GueltigBis or UnbegrenztGueltig must be specified");
                }
            }
        }
    }
}
