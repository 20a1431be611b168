/*
 * Entity for tblLaender that adds a two-letter code, a language and a required location string to
 * BasicWertemenge. Static members look up its data manager and field-control id.
 */
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// Country with its display language and the address of the responsible branch office.
    /// </summary>
    [Table("tblLaender")]
    public class Land : BasicWertemenge, IHasDataManager<Land>, IHasFeldsteuerungObjektId<Land>
    {
        /// <summary>
        /// MinLength(2) together with MaxLength(2) allows exactly two characters, so "D" and "DEU"
        /// both fail validation.
        /// </summary>
        [Required]
        [Column("iso2")]
        [MinLength(2)]
        [MaxLength(2)]
        public string Iso2 { get; set; } = null!;

        [Column("sprache")]
        public Sprache Sprache { get; set; }

        /// <summary>
        /// Required, but no length limit is set here.
        /// </summary>
        [Required]
        [Column("cytanex_standort")]
        public string CytanexStandort { get; set; } = null!;

        public static IBaseDataManager<Land> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<ILaenderManager>();

        public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => FeldsteuerungObjektId.Land;
    }
}
