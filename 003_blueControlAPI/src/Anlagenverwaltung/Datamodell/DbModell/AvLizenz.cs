/*
 * One licence row per module number, stored as an integer with a unique index. It holds the
 * Lizenzkey and InitVector strings.
 */
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Anlagenverwaltung.Datamodell.DbModell
{
    /// <summary>
    /// Eine Auflistung aller "Lizenzen".
    /// </summary>
    [Table("tblAvLizenzen")]
    public class AvLizenz : BasicAvAdminModell
    {
        [Column("modulnummer")]
        public LizenzDTO.Modulnummern Modulnummer { get; set; }

        [Column("lizenzkey")]
        public string Lizenzkey { get; set; }
        
        [Column("init_vector")]
        public string InitVector { get; set; }
    }
}
