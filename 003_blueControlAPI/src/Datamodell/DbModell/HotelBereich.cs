/*
 * Entity for tblHotelBereiche that ties an area kind to one permission group and one time profile.
 * Its static members give generic code the hotel area data manager and field-control id.
 */
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Datamodell.Interface;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// Hotel area: a permission group handed out at check-in with the time profile it is used with.
    /// </summary>
    [Table("tblHotelBereiche")]
    public class HotelBereich : BaseDataFields, IHasDataManager<HotelBereich>, IHasFeldsteuerungObjektId<HotelBereich>
    {
        [Column("bereichsart")]
        public HotelBereichSetDTO.Bereichsarten Bereichsart { get; set; }

        /// <summary>
        /// The key is a non-nullable long, so every area needs a group. The navigation is nullable
        /// because it stays null until it is loaded or assigned.
        /// </summary>
        [Column("berechtigungsgruppe_id")]
        [ForeignKey(nameof(BerechtigungsgruppeId))]
        public long BerechtigungsgruppeId { get; set; }
        public Berechtigungsgruppe? Berechtigungsgruppe { get; set; }

        /// <summary>
        /// The navigation type is ZeitprofilHeader, so this id points at a time profile header row.
        /// </summary>
        [Column("zeitprofil_id")]
        [ForeignKey(nameof(ZeitprofilId))]
        public long ZeitprofilId { get; set; }
        public ZeitprofilHeader? Zeitprofil { get; set; }

        public static IBaseDataManager<HotelBereich> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IHotelBereicheManager>();

        public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => FeldsteuerungObjektId.HotelBereich;
    }
}
