/*
 * Describes a standard access event as one row of tblEventsTkAccessStandard. The row starts with
 * an optional medium id and close count, followed by a long run of bool flags for time validity,
 * DFG and EMA states, lock flags and actuator results. Every bool from SeiteDerBetaetigung on
 * carries [Required] as well as its Column name. Each Aktor1 field has an Aktor2 twin, so a change
 * to one side has a counterpart on the other. GetDataManager resolves the service that persists
 * these rows.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblEventsTkAccessStandard")]
public class EventTkAccessStandard : BaseDataFields, IHasDataManager<EventTkAccessStandard>
{
    [Column("event_id")]
    public long EventId { get; set; }

    public Event Event { get; set; }

    [Column("schliessmedium_id")] 
    public int? SchliessmediumId { get; set; }

    [Column("anonyme_protkollierung")]
    public bool AnonymeProtokollierung { get; set; }

    /// <summary>
    /// uint? allows 0 through 4,294,967,295, or null.
    /// </summary>
    [Column("anzahl_schliessungen")]
    public uint? AnzahlSchliessungen { get; set; }

    [Column("auto_dfg_umschaltung")]
    public bool AutoDfgUmschaltung { get; set; }

    /// <summary>
    /// [Required] on a non-nullable bool never fails validation, because the value cannot be null
    /// and false passes just as true does. AnonymeProtokollierung and AutoDfgUmschaltung above lack
    /// the attribute yet validate the same way.
    /// </summary>
    [Required]
    [Column("seite_der_betaetigung")]
    public bool SeiteDerBetaetigung { get; set; }

    [Required]
    [Column("is_utc_zeit_gueltig")]
    public bool IsUTCZeitGueltig { get; set; }

    [Required]
    [Column("is_lokale_zeit_gueltig")]
    public bool IsLokaleZeitGueltig { get; set; }

    [Required]
    [Column("is_schliessmedium_zeit_gueltig")]
    public bool IsSchliessmediumZeitGueltig { get; set; }

    [Required]
    [Column("schliessung_mit_versionssteuerung")]
    public bool SchliessungMitVersionssteuerung { get; set; }

    [Required]
    [Column("schliessung_mit_freier_schrankwahl")]
    public bool SchliessungMitFreierSchrankWahl { get; set; }

    [Required]
    [Column("dfg_aktiviert")]
    public bool DFGAktiviert { get; set; }

    /// <summary>
    /// DFGAktiviert and DFGDeaktiviert, like the EMA aktiviert/deaktiviert pair, are separate
    /// columns, so a row may set both or neither.
    /// </summary>
    [Required]
    [Column("dfg_deaktiviert")]
    public bool DFGDeaktiviert { get; set; }

    [Required]
    [Column("ema_meldet_alarm")]
    public bool EMAmeldetAlarm { get; set; }

    [Required]
    [Column("ema_aktiviert")]
    public bool EMAaktiviert { get; set; }

    [Required]
    [Column("ema_deaktiviert")]
    public bool EMADeaktiviert { get; set; }

    [Required]
    [Column("ema_aktiv_und_kein_zutritt")]
    public bool EMAaktivUndKeinZutritt { get; set; }

    [Required]
    [Column("poweradapter_schliessung")]
    public bool PoweradapterSchliessung { get; set; }

    [Required]
    [Column("aufbuchvorgang_abgeschlossen")]
    public bool AufbuchVorgangAbgeschlossen { get; set; }

    [Required]
    [Column("sperrflag_tk_gesetzt")]
    public bool SperrflagTKGesetzt { get; set; }

    [Required]
    [Column("sperrflag_sm_gesetzt")]
    public bool SperrflagSMGesetzt { get; set; }

    [Required]
    [Column("pin_falsch_eingegeben")]
    public bool PinFalschEingegeben { get; set; }

    [Required]
    [Column("implizite_sperrung")]
    public bool ImpliziteSperrung { get; set; }

    [Required]
    [Column("fehler_bei_trans_ausfuehrung")]
    public bool FehlerBeiTransAusfuehrung { get; set; }

    /// <summary>
    /// Each actuator gets three independent lock-state flags, so explicit lock, implicit lock and
    /// freigegeben can all be stored as true together.
    /// </summary>
    [Required]
    [Column("aktor1_explizite_sperrung")]
    public bool Aktor1ExpliziteSperrung { get; set; }

    [Required]
    [Column("aktor1_implizite_sperrung")]
    public bool Aktor1ImpliziteSperrung { get; set; }

    [Required]
    [Column("aktor1_freigegeben")]
    public bool Aktor1Freigegeben { get; set; }

    [Required]
    [Column("aktor2_explizite_sperrung")]
    public bool Aktor2ExpliziteSperrung { get; set; }

    [Required]
    [Column("aktor2_implizite_sperrung")]
    public bool Aktor2ImpliziteSperrung { get; set; }

    [Required]
    [Column("aktor2_freigegeben")]
    public bool Aktor2Freigegeben { get; set; }

    [Required]
    [Column("temp_utc_zeit_verwendet")]
    public bool TempUTCZeitVerwendet { get; set; }

    [Required]
    [Column("at_least_one_auth_valid_in_time_aktor1")]
    public bool AtLeastOneAuthValidInTimeAktor1 { get; set; }

    [Required]
    [Column("at_least_one_auth_valid_in_time_aktor2")]
    public bool AtLeastOneAuthValidInTimeAktor2 { get; set; }

    [Required]
    [Column("at_least_one_auth_via_time_profile_aktor1")]
    public bool AtLeastOneAuthViaTimeProfileAktor1 { get; set; }

    [Required]
    [Column("at_least_one_auth_via_time_profile_aktor2")]
    public bool AtLeastOneAuthViaTimeProfileAktor2 { get; set; }

    /// <summary>
    /// The resolved IEventTkAccessStandardDataManager must derive from
    /// IBaseDataManager&lt;EventTkAccessStandard&gt; for this return to compile.
    /// </summary>
    public static IBaseDataManager<EventTkAccessStandard> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IEventTkAccessStandardDataManager>();
    }
}
