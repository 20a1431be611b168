using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Datamodell.DbModell;

/// <summary>
/// Assigns an update to one touch terminal. The key columns have no ForeignKey attributes, so the
/// navigations below are linked by EF naming convention.
/// </summary>
[Table("tblFirmwareupdateTouchTerminal")]
public class FirmwareupdateTouchTerminal : BaseDataFields, IHasDataManager<FirmwareupdateTouchTerminal>
{
    [Column("firmwareupdate_id")]
    public long FirmwareupdateId { get; set; }
    public Firmwareupdate? Firmwareupdate { get; set; }
   
    [Column("touchterminal_id")]
    public long TouchTerminalId { get; set; }
    public TouchTerminal? TouchTerminal { get; set; }

    /// <summary>
    /// Optionale Funktion, welche einzelne Geräte mit verzögerten Updates beauftragt.
    /// Die flexiblee Auswahl von Geräte kann so  verwaltet werden.
    /// Tritt der Zeitpunkt ein ohne, dass die Prozedur die Zuordnung zu einem Firmwareupdate löscht,
    /// wird im nächstmöglichen Zeitpunkt ein Update ausgelöst
    /// </summary>
    [Column("geplanter_zeitpunkt")]
    public DateTime? GeplanterZeitpunkt { get; set; }

    /// <summary>
    /// Unlike Firmwareupdate, this class has no Feldsteuerung object id.
    /// </summary>
    public static IBaseDataManager<FirmwareupdateTouchTerminal> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IFirmwareupdateTouchTerminalManager>()!;
    }
}
