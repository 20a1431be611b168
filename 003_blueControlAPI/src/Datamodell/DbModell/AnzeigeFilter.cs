using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// gespeicherte Filter im Browser pro Benutzer und der gewünschte Filter soll für alle Benutzer verfügbar sein
    /// </summary>
    [Table("tblAnzeigeFilter")]
    public class AnzeigeFilter : BaseDataFields, IHasDataManager<AnzeigeFilter>
    {
        /// <summary>
        /// Id des Benutzers, zu dem der Filter gehört.
        /// </summary>
        [Column("benutzer_id")]
        public long? BenutzerId { get; set; }

        /// <summary>
        /// Wenn der Filter für alle benutzer angezeigt werden soll, dann ist die BenutzerId null und dieser Wert gesetzt
        /// </summary>
        [Column("alle_benutzer")]
        public bool AlleBenutzer { get; set; } = false;

        /// <summary>
        /// Id mit der die Anzeige eindeutig gekennzeichnet wird.
        /// </summary>
        [Required]
        [Column("objekt_id")]
        public FeldsteuerungObjektId ObjektId { get; set; }

        /// <summary>
        /// Optionaler Menschlesbarer Name, wenn nichts definiert ist, wird die ID geschrieben
        /// </summary>
        [MaxLength(30)]
        [Column("filter_bezeichnung")]
        public string FilterBezeichnung { get; set; } = "";

        /// <summary>
        /// die Filter als JSON
        /// </summary>
        [Column("filter_string")]
        public string FilterString { get; set; } = "";

        /// <inheritdoc/>
        public static IBaseDataManager<AnzeigeFilter> GetDataManager(IApiEnvironment apiEnvironment)
           => apiEnvironment.ResolveService<IAnzeigeFilterManager>();
    }
}
