/*
 * Maps a row of tblBerechtigungsgruppenbausteine that holds a required name and an optional
 * Mandant. The static members resolve IBerechtigungsgruppenbausteineManager as the data manager
 * and return the Berechtigungsgruppenbaustein FeldsteuerungObjektId.
 */
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

using IServiceResolver = blueControlAPI.Interface.Helper.DependencyInjection.IServiceResolver;

using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblBerechtigungsgruppenbausteine")]
    public class Berechtigungsgruppenbaustein : BaseDataFields, IHasDataManager<Berechtigungsgruppenbaustein>, IHasFeldsteuerungObjektId<Berechtigungsgruppenbaustein>
    {
        /// <summary>
        /// Required makes validation reject a null or empty name. The property has no initializer,
        /// so a new instance holds null until a value is set.
        /// </summary>
        [Required]
        [Column("gruppenbausteinbezeichnung")]
        public string Gruppenbausteinbezeichnung { get; set; }
        /// <summary>
        /// When this is null, the baustein has no Mandant and the Mandant navigation stays null.
        /// </summary>
        [Column("mandant_id")]
        [ForeignKey(nameof(MandantId))]
        public long? MandantId { get; set; }
        public Mandant? Mandant { get; set; }

        public static IBaseDataManager<Berechtigungsgruppenbaustein> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IBerechtigungsgruppenbausteineManager>();

        public static FeldsteuerungObjektId GetFeldsteuerungObjektId() => FeldsteuerungObjektId.Berechtigungsgruppenbaustein;
    }
}
