/*
 * Stores ProtokollVorlage templates on table tblProtokollVorlagen: a required type, name, text and
 * language per template, optionally tied to a company. Static methods return the template manager
 * from the environment and the FeldsteuerungObjektId for templates.
 */
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    //CodeComment NotLocalized
    [Table("tblProtokollVorlagen")]
    public class ProtokollVorlage : BaseDataFields, IHasBezeichnung, IHasDataManager<ProtokollVorlage>, IHasFeldsteuerungObjektId<ProtokollVorlage>
    {
        /// <summary>
        /// A null company id leaves the template without a company link.
        /// </summary>
        [Column("firma_id"), ForeignKey("Firma")]
        public long? FirmaId { get; set; }

        public Firma? Firma { get; set; }

        [Required]
        [Column("art")]
        public ProtokollArt Art { get; set; }

        /// <summary>
        /// Limited to 50 characters and starting as an empty string, so a new template holds a
        /// non-null name.
        /// </summary>
        [Required]
        [MaxLength(50)]
        [Column("bezeichnung")]
        public string Bezeichnung { get; set; } = "";

        /// <summary>
        /// MaxLength without a value sets no fixed limit on the template text.
        /// </summary>
        [Required]
        [MaxLength]
        [Column("text")]
        public string Text { get; set; } = "";

        [Required]
        [Column("sprache")]
        public Sprache SpracheCbNr { get; set; }

        public static IBaseDataManager<ProtokollVorlage> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IProtokollVorlagenManager>();

        public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => FeldsteuerungObjektId.ProtokollVorlage;
    }
}
