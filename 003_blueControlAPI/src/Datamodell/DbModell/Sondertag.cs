/*
 * Describes a special day stored in tblSondertage, built on BasicFeiertag, with text fields, a
 * region scope, a fixed date and an online-only flag. Validate adds two cross-field rules to the
 * attribute checks. The two static methods return the ISondertageManager service and the Sondertag
 * field-control id, hiding same-named static members of the base.
 */
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Datamodell.DTO;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblSondertage")]
    public class Sondertag : BasicFeiertag, IHasBezeichnung, IFesterFeiertag, IHasDataManager<Sondertag>, IHasFeldsteuerungObjektId<Sondertag>
    {
        /// <summary>
        /// Required rejects null and, by default, empty or whitespace-only text; the trailing space
        /// in the prefix argument is passed as given.
        /// </summary>
        [Required]
        [Column("bezeichnung")]
        [FeldMitPrefixAnonymisieren("Sondertag ")]
        public string Bezeichnung { get; set; } = null!;

        [Column("beschreibung")]
        [FeldMitPrefixAnonymisieren("Beschreibung ")]
        public string? Beschreibung { get; set; } = null!;

        /// <summary>
        /// Region ist nur relevant, wenn AlleRegionen = false ist
        /// </summary>
        [Column("region_id")]
        [ForeignKey(nameof(RegionId))]
        public long? RegionId { get; set; }
        public Region? Region { get; set; }

        [Column("alle_regionen")]
        public bool? AlleRegionen { get; set; }

        [Column("fest_datum")]
        public DateTime? FestDatum { get; set; }

        /// <summary>
        /// Wenn true, dann ist der Sondertag nur online anzusehen:
        /// </summary>
        [Column("nur_online")]
        public bool? NurOnline { get; set; }

        /// <summary>
        /// Each failed rule is yielded separately, so an object lacking both may get two results.
        /// GueltigBis and UnbegrenztGueltig are inherited. '!= true' treats null and false alike:
        /// GueltigBis = null with UnbegrenztGueltig = null fails the first check, and RegionId =
        /// null with AlleRegionen = false fails the second. Setting both RegionId and AlleRegionen
        /// is not rejected.
        /// </summary>
        public override IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            if (GueltigBis == null && UnbegrenztGueltig != true)
                yield return new ValidationResult("Either GueltigBis or UnbegrenztGueltig must be specified");

            if (RegionId == null && AlleRegionen != true)
            {
                yield return new ValidationResult("Either RegionId or AlleRegionen must be specified");
            }
        }

        public static new IBaseDataManager<Sondertag> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<ISondertageManager>();
        }

        public static new FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
        {
            return FeldsteuerungDTO.FeldsteuerungObjektId.Sondertag;
        }
    }
}
