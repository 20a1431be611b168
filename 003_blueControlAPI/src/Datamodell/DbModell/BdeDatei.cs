/*
 * Entity for tblBdeDatei. It stores a complete file as a string, with an optional permissions
 * string, a creation time, an order number and a version. It is not field-controlled, because it
 * implements only the data-manager contract.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{

    [Table("tblBdeDatei")]
    public class BdeDatei : BaseDataFields, Interface.IHasDataManager<BdeDatei>
    {
        [Column("bde_berechtigungen")]
        public string? BdeBerechtigungen { get; set; }
        [Column("bde_datei")]
        public required string KompletteBdeDatei { get; set; }

        /// <summary>
        /// Enthält das Erstellungsdatum der Bde-Datei
        /// </summary>
        [Column("bde_datei_erstellt")]
        public required DateTime BdeDateiErstellt { get; set; }
        
        [Column("bde_datei_auftragsnummer")]
        public required long BdeDateiAuftragsnummer { get; set; }

        /// <summary>
        /// Enthält die zugehörige Version-Nr
        /// </summary>
        [Column("bde_datei_version")]
        public int BdeDateiVersion { get; set; }

        #region IDataManager
        public static blueControlAPI.Interface.DataManager.IBaseDataManager<BdeDatei> GetDataManager(blueControlAPI.Interface.General.IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<blueControlAPI.Interface.DataManager.IBdeDateiManager>();
        #endregion IDataManager
    }
}
