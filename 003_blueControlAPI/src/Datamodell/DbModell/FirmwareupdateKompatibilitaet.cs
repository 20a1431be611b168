/*
 * Maps tblFirmwareupdateKompatibiltaeten: each row ties one Firmwareupdate to one hardware
 * version, given by system id, type id and iteration. It has no data manager or object id helper
 * of its own.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblFirmwareupdateKompatibiltaeten")]
public class FirmwareupdateKompatibilitaet : BaseDataFields
{
    /// <summary>
    /// ForeignKey names the Firmwareupdate navigation, pairing this id with it.
    /// </summary>
    [Required]
    [Column("firmwareupdate_id")]
    [ForeignKey(nameof(Firmwareupdate))]
    public long FirmwareupdateId { get; set; }
    public Firmwareupdate? Firmwareupdate { get; set; }
    
    /// <summary>
    /// Com-Wert
    /// </summary>
    [Column("hw_version_system_id")]
    public int HwVersionSystemId { get; set; }

    /// <summary>
    /// Typ-Wert
    /// </summary>
    [Column("hw_version_typ_id")]
    public int HwVersionTypId { get; set; }

    /// <summary>
    /// Resolut-Wert
    /// </summary>
    [Column("hw_version_iteration")]
    public int HwVersionIteration { get; set; }
}
