using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Datamodell.DbModell;

/// <summary>
/// One firmware package. Every required member must be set in the object initializer, or the code
/// will not compile.
/// </summary>
[Table("tblFirmwareupdates")]
public class Firmwareupdate : BaseDataFields, IHasDataManager<Firmwareupdate>, IHasFeldsteuerungObjektId<Firmwareupdate>
{
    /// <summary>
    /// The version is stored as three ints, so 2.10.0 can be compared numerically against 2.9.3.
    /// Compare major, then minor, then patch, never the text.
    /// </summary>
    [Column("fw_version_major")]
    public required int FwVersionMajor { get; set; }
    
    [Column("fw_version_minor")]
    public required int FwVersionMinor { get; set; }
    
    [Column("fw_version_patch")]
    public required int FwVersionPatch { get; set; }
    
    /// <summary>
    /// Zeitpunkt an dem die Firmware gebaut wurde. Dient zur Versionierung.
    /// </summary>
    [Column("zeitstempel_build")]
    public required DateTime ZeitstempelBuild { get; set; }
    
    /// <summary>
    /// Der Dateiname des Updatepakets (mit Dateieindung)
    /// </summary>
    [Column("dateiname")]
    public required string Dateiname { get; set; }
    
    /// <summary>
    /// Die Daten für das Firmwareupdate
    /// </summary>
    [Column("updatedaten")]
    public required byte[] Updatedaten { get; set; }

    /// <summary>
    /// Die Mindestversion der Blue Control Software, die für das Firmwareupdate benötigt wird
    /// Neue Versionen können mit älteren Softwareständen arbeiten!
    /// </summary>
    [Column("min_bc_major")]
    public required int MinBcVersionMajor { get; set; }

    /// <summary>
    /// Together with MinBcVersionMajor and MinBcVersionPatch this forms the minimum software
    /// version, for example 3.1.0.
    /// </summary>
    [Column("min_bc_minor")]
    public required int MinBcVersionMinor { get; set; }
    
    [Column("min_bc_patch")]
    public required int MinBcVersionPatch { get; set; }

    /// <summary>
    /// Interne Notizen (können Punkte aus der Releasenotes enthalten, welche aber erst im nicht komprimierten
    /// Firmwareupdate verfügbar wären)
    /// </summary>
    [Column("internal_notes")]
    public required string InternalNotes { get; set; }

    /// <summary>
    /// Deklariert, ob vom Firmwareupdate kritische Funktionen betroffenen sind, welche für den weiteren Betrieb
    /// der Anlage zwingend erforderlich sind
    /// </summary>
    [Column("critical_update")]
    public required bool CriticalUpdate { get; set; }

    /// <summary>
    /// Die Releasenotes in Deutsch. HTML!
    /// </summary>
    [Column("release_notes_de")]
    public required string ReleaseNotesDe { get; set; }
    
    /// <summary>
    /// Die Releasenotes in Englisch. HTML!
    /// </summary>
    [Column("release_notes_en")]
    public required string ReleaseNotesEn { get; set; }
    
    /// <summary>
    /// Die Releasenotes in Spanisch. HTML!
    /// </summary>
    [Column("release_notes_es")]
    public required string ReleaseNotesEs { get; set; }
    
    /// <summary>
    /// Die Releasenotes in Französisch. HTML!
    /// </summary>
    [Column("release_notes_fr")]
    public required string ReleaseNotesFr { get; set; }
    
    /// <summary>
    /// Die Releasenotes in Niederländisch. HTML!
    /// </summary>
    [Column("release_notes_nl")]
    public required string ReleaseNotesNl { get; set; }
    
    /// <summary>
    /// Die Releasenotes in Polnisch. HTML!
    /// </summary>
    [Column("release_notes_pl")]
    public required string ReleaseNotesPl { get; set; }
    
    /// <summary>
    /// Resolved from the service container; the null-forgiving operator assumes the manager is
    /// registered.
    /// </summary>
    public static IBaseDataManager<Firmwareupdate> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IFirmwareupdatesManager>()!;
    }

    public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
    {
        return FeldsteuerungObjektId.Firmwareupdate;
    }

    /// <summary>
    /// Get-only and initialised to an empty list, so it is never null. Add or remove items instead
    /// of replacing the collection.
    /// </summary>
    public ICollection<FirmwareupdateKompatibilitaet> FirmwareupdateKompatibilitaeten { get; } = new List<FirmwareupdateKompatibilitaet>();
}
