using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using static blueControlAPI.Datamodell.DTO.ZeitprofilHeaderDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Resources;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// Entspricht der Tabelle <c>tblZeitprofilHeader</c> nach Datenbankmigration v1.6.1.
    /// </summary>
    [Table("tblZeitprofilHeader")]
    public class ZeitprofilHeader : BasicWertemenge, IHasDataManager<ZeitprofilHeader>, IHasFeldsteuerungObjektId<ZeitprofilHeader>
    {
        /// <summary>Liefert oder setzt die Nummer.</summary>
        [Required]
        [Column("zeitprofilnummer")]
        public int Zeitprofilnummer { get; set; }

        /// <summary>Liefert oder setzt ein Wert, welcher den Zeitprofiltyp des Zeitprofils angibt.</summary>
        [Column("zeitprofiltyp")]
        public Zeitprofiltypen? Zeitprofiltyp { get; set; }

        /// <summary>Liefert oder setzt ein boolescher Wert, mit dem gesteuert werden kann, dass das Zeitprofil als Favorit markiert sein soll</summary>
        [Column("zeitprofilfavorit")]
        public bool? Zeitprofilfavorit { get; set; }

        /// <inheritdoc />
        public static IBaseDataManager<ZeitprofilHeader> GetDataManager(IApiEnvironment apiEnvironment)
        {
            // Resolved per call from the environment; IZeitprofilHeaderManager has to be
            // registered or the lookup fails when the manager is first needed.
            return apiEnvironment.ResolveService<IZeitprofilHeaderManager>();
        }

        /// <inheritdoc />
        public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
        {
            // This fixed key ties the class to its field-control settings; changing it moves the
            // class onto another object's field rules.
            return FeldsteuerungObjektId.ZeitprofilHeader;
        }
    }

}
