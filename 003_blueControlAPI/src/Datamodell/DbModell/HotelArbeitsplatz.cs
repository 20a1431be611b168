/*
 * Entity for tblHotelArbeitsplaetze. Its static members let generic code resolve the workplace
 * data manager from the API environment and get the field-control object id HotelArbeitsplatz.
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
    /// Hotel workplace, optionally with the book-up reader used there.
    /// </summary>
    [Table("tblHotelArbeitsplaetze")]
    public class HotelArbeitsplatz : BaseDataFields, IHasBezeichnung, IHasDataManager<HotelArbeitsplatz>, IHasFeldsteuerungObjektId<HotelArbeitsplatz>
    {
        /// <summary>
        /// The name is required, with a 50-character limit; null! only quiets the nullable warning
        /// until a value is set.
        /// </summary>
        [Required]
        [StringLength(50)]
        [Column("bezeichnung")]
        public string Bezeichnung { get; set; } = null!;

        /// <summary>
        /// Nullable, so a workplace can exist without a reader.
        /// </summary>
        [Column("tuerkomponente_id")]
        [ForeignKey(nameof(TuerkomponenteId))]
        public long? TuerkomponenteId { get; set; }
        public Tuerkomponente? Tuerkomponente { get; set; }

        public static IBaseDataManager<HotelArbeitsplatz> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IHotelArbeitsplaetzeManager>();

        public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => FeldsteuerungObjektId.HotelArbeitsplatz;
    }
}
