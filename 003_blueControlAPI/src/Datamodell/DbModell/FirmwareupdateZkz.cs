using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.Datamodell.DbModell;

/// <summary>
/// Assigns an update to one Zkz. The key columns have no ForeignKey attributes, so EF links them to
/// the navigations by convention.
/// </summary>
[Table("tblFirmwareupdateZkz")]
public class FirmwareupdateZkz : BaseDataFields, IHasDataManager<FirmwareupdateZkz>
{
    [Column("firmwareupdate_id")]
    public long FirmwareupdateId { get; set; }
    public Firmwareupdate? Firmwareupdate { get; set; }
   
    [Column("zkz_id")]
    public long ZkzId { get; set; }
    public Zkz? Zkz { get; set; }
    
    /// <summary>
    /// Optionale Funktion, welche einzelne Geräte mit verzögerten Updates beauftragt.
    /// Die flexiblee Auswahl von Geräte kann so  verwaltet werden.
    /// Tritt der Zeitpunkt ein ohne, dass die Prozedur die Zuordnung zu einem Firmwareupdate löscht,
    /// wird im nächstmöglichen Zeitpunkt ein Update ausgelöst
    /// </summary>
    [Column("geplanter_zeitpunkt")]
    public DateTime? GeplanterZeitpunkt { get; set; }

    /// <summary>
    /// There is no Feldsteuerung object id here, just as with the other assignment tables.
    /// </summary>
    public static IBaseDataManager<FirmwareupdateZkz> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IFirmwareupdateZkzManager>()!;
    }
}
