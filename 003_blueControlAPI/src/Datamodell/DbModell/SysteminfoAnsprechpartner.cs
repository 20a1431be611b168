/*
 * Stores one contact person of a system info header in tblSysteminfoAnsprechpartner, with a
 * partner category, a name, an address, and up to three phone numbers and three e-mail addresses,
 * all optional. GetDataManager returns the ISysteminfoAnsprechpartnerManager service; unlike
 * Standort or Sondertag, this class has no field-control id method.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblSysteminfoAnsprechpartner")]
    public class SysteminfoAnsprechpartner : BaseDataFields, IHasDataManager<SysteminfoAnsprechpartner>
    {
        /// <summary>
        /// Key of the owning SysteminfoHeader; as a non-nullable long it always satisfies
        /// [Required], even at 0, and the SysteminfoHeader navigation stays null unless populated.
        /// </summary>
        [Required]
        [Column("systeminfo_header_id")]
        [ForeignKey(nameof(SysteminfoHeaderId))]
        public long SysteminfoHeaderId { get; set; }
        public SysteminfoHeader? SysteminfoHeader { get; set; }

        /// <summary>
        /// An enum nested in SysteminfoAnsprechpartnerDTO; with no initializer, a new object holds
        /// its value 0.
        /// </summary>
        [Column("partner_kategorie")]
        public SysteminfoAnsprechpartnerDTO.PartnerKategorien PartnerKategorie { get; set; }

        [Column("vorname")]
        public string? Vorname { get; set; }

        [Column("nachname")]
        public string? Nachname { get; set; }

        [Column("adresse_strasse")]
        public string? AdresseStrasse { get; set; }

        [Column("adresse_plz")]
        public string? AdressePlz { get; set; }

        [Column("adresse_ort")]
        public string? AdresseOrt { get; set; }

        [Column("telefonnummer_1")]
        public string? Telefonnummer1 { get; set; }

        [Column("telefonnummer_2")]
        public string? Telefonnummer2 { get; set; }

        [Column("telefonnummer_3")]
        public string? Telefonnummer3 { get; set; }

        [Column("email_1")]
        public string? Email1 { get; set; }

        [Column("email_2")]
        public string? Email2 { get; set; }

        [Column("email_3")]
        public string? Email3 { get; set; }

        public static new IBaseDataManager<SysteminfoAnsprechpartner> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<ISysteminfoAnsprechpartnerManager>();
        }
    }
}
