/*
 * Maps Programmierkarte records onto table tblProgrammierkarten, with required LanbeNex and
 * WHSchliessmediumId columns and optional columns for NXP id, Bauform, notes, status flags and
 * last login. Its static methods return the card manager resolved from the environment and the
 * matching FeldsteuerungObjektId.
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
    [Table("tblProgrammierkarten")]
    public class Programmierkarte : BaseDataFields, IHasDataManager<Programmierkarte>, IHasFeldsteuerungObjektId<Programmierkarte>
    {
        [Required]
        [Column("lanbenex")]
        public long LanbeNex { get; set; }

        [Column("nxpid")]
        public string? NXPId { get; set; }

        [Required]
        [Column("whschliessmediumid")]
        public int WHSchliessmediumId { get; set; }

        [Column("bauform")]
        public SchliessmediumDTO.Bauformen? Bauform { get; set; }

        [Column("bemerkungen")]
        public string? Bemerkungen { get; set; }

        /// <summary>
        /// The three status flags are nullable, so each can hold true, false or no value at all.
        /// </summary>
        [Column("depot")]
        public bool? Depot { get; set; }

        [Column("defekt")]
        public bool? Defekt { get; set; }

        [Column("gesperrt")]
        public bool? Gesperrt { get; set; }

        /// <summary>
        /// The last login time and the name of the user who logged in sit in separate nullable
        /// columns, with no foreign key to a user row.
        /// </summary>
        [Column("letzte_anmeldung")]
        public DateTime? LetzteAnmeldung { get; set; }

        [Column("benutzer_letzte_anmeldung")]
        public string? BenutzerLetzteAnmeldung { get; set; }

        public static IBaseDataManager<Programmierkarte> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IProgrammierkartenManager>();

        public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => FeldsteuerungObjektId.Programmierkarte;
    }
}
