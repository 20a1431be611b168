using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Datamodell.DbModell;

/// <summary>
/// Assigns an update to one door component, optionally through a programming device.
/// </summary>
[Table("tblFirmwareupdateTuerkomponenten")]
public class FirmwareupdateTuerkomponente : BaseDataFields, IHasDataManager<FirmwareupdateTuerkomponente>
{
    [Column("firmwareupdate_id")]
    public long FirmwareupdateId { get; set; }
    public Firmwareupdate? Firmwareupdate { get; set; }
   
    [Column("tuerkomponente_id")]
    public long TuerkomponenteId { get; set; }
    public Tuerkomponente? Tuerkomponente { get; set; }
    
    /// <summary>
    /// Null means no programming device is assigned.
    /// </summary>
    [Column("programmiergeraet_id")]
    public long? ProgrammiergeraetId { get; set; }

    public Programmiergeraet? Programmiergeraet { get; set; }
    
    /// <summary>
    /// Optionale Funktion, welche einzelne Geräte mit verzögerten Updates beauftragt.
    /// Die flexiblee Auswahl von Geräte kann so  verwaltet werden.
    /// Tritt der Zeitpunkt ein ohne, dass die Prozedur die Zuordnung zu einem Firmwareupdate löscht,
    /// wird im nächstmöglichen Zeitpunkt ein Update ausgelöst
    /// </summary>
    [Column("geplanter_zeitpunkt")]
    public DateTime? GeplanterZeitpunkt { get; set; }

    /// <summary>
    /// The manager is resolved from the service container and assumed to be registered.
    /// </summary>
    public static IBaseDataManager<FirmwareupdateTuerkomponente> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IFirmwareupdateTuerkomponentenManager>()!;
    }
}
