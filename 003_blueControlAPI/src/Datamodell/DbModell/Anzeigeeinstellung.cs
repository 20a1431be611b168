using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// Einstellung zur Anzeige von einer Seite bzw den rückmeldung im IC Crisp System.
    /// </summary>
    [Table("tblAnzeigeeinstellungen")]
    public class Anzeigeeinstellung : BaseDataFields, IHasDataManager<Anzeigeeinstellung>
    {
        /// <summary>
        /// Id des Benutzers, zu dem die Einstellung gehört.
        /// </summary>
        [Required]
        [Column("benutzer_id")]
        public long BenutzerId { get; set; }

        /// <summary>
        /// Id mit der die Anzeige eindeutig gekennzeichnet wird.
        /// </summary>
        [Required]
        [Column("objekt_id")]
        public FeldsteuerungObjektId ObjektId { get; set; }

        /// <summary>
        /// parameter um die Art der Anzeige weiter zu spezialisieren, nur bei manchen ObjektId vorhanden.
        /// </summary>
        [Column("query_params")]
        public string? QueryParams { get; set; }

        /// <summary>
        /// zustand der ACcordion bzw klappbaren Bereiche
        /// </summary>
        [Column("accordion_zustand")]
        public string? AccordionZustand { get; set; }

        /// <summary>
        /// Reihenfolge der Felder, die ein benutzer im UI ändern kann
        /// </summary>
        [Column("felder_reihenfolge")]
        public string? FelderReihenfolge { get; set; }

        /// <inheritdoc/>
        public static IBaseDataManager<Anzeigeeinstellung> GetDataManager(IApiEnvironment apiEnvironment)
           => apiEnvironment.ResolveService<IAnzeigeeinstellungenManager>();
    }
}
