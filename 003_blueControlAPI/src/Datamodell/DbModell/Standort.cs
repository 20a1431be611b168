/*
 * Maps a location to tblStandorte with its name, description, required region, contact and address
 * fields, an alternative time zone string and its MandantStandort links. The static methods return
 * the IStandorteManager service and the Standort field-control id.
 */
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Helper.DbColumnEncryption.Attribute;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Datamodell.DTO;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblStandorte")]
    public class Standort : BaseDataFields, IHasBezeichnung, IHasDataManager<Standort>, IHasFeldsteuerungObjektId<Standort>
    {
        [Required]
        [Column("bezeichnung")]
        [FeldMitPrefixAnonymisieren("Standort ")]
        public string Bezeichnung { get; set; } = null!;

        [Column("beschreibung")]
        [FeldMitPrefixAnonymisieren("Beschreibung ")]
        public string? Beschreibung { get; set; } = null!;

        /// <summary>
        /// Unlike in Sondertag, the region key here is a non-nullable long; because a long is never
        /// null, [Required] accepts any value, including 0.
        /// </summary>
        [Required]
        [Column("region_id")]
        [ForeignKey(nameof(RegionId))]
        public long RegionId { get; set; }
        /// <summary>
        /// Navigation to the region whose key is RegionId; it is null unless populated.
        /// </summary>
        public Region? Region { get; set; }

        [Column("strasse")]
        public string? Strasse { get; set; }

        [Column("plz")]
        public string? Plz { get; set; }

        [Column("ort")]
        public string? Ort { get; set; }

        [Column("telefon")]
        public string? Telefon { get; set; }

        [Column("mobil")]
        public string? Mobil { get; set; }

        [Column("fax")]
        public string? Fax { get; set; }

        [Column("email")]
        public string? Email { get; set; }

        [Column("internet")]
        public string? Internet { get; set; }

        [Column("abwZeitZone")]
        public string? AbwZeitZone { get; set; }

        /// <summary>
        /// Related MandantStandort entries; the list is nullable, so callers must handle null as
        /// well as an empty list.
        /// </summary>
        public List<MandantStandort>? Mandanten { get; set; }

        /// <summary>
        /// The service is returned as IBaseDataManager&lt;Standort&gt;, so IStandorteManager must
        /// be convertible to it.
        /// </summary>
        public static new IBaseDataManager<Standort> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<IStandorteManager>();
        }

        public static new FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
        {
            return FeldsteuerungDTO.FeldsteuerungObjektId.Standort;
        }
    }
}
