/*
 * Entity for table tblNotizen: a note with a title of up to 30 characters, remarks of up to 1000
 * characters, a reminder time, flags for all users, alarm, hint output and done state, and text
 * fields for a linked function, target, anchor and text. String fields default to empty strings
 * and flags to false. Static members supply the manager and the field-control id Notiz.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblNotizen")]
public class Notiz : BaseDataFields, IHasDataManager<Notiz>, IHasFeldsteuerungObjektId<Notiz>, IHasFeldsteuerungObjektId, IHasBezeichnung
{
    /// <summary>
    /// Required has little effect on the empty-string default, which counts as missing only where
    /// DataAnnotations validation runs.
    /// </summary>
    [Required]
    [MaxLength(30)]
    [Column("bezeichnung")]
    [FeldMitPrefixAnonymisieren("Notiz ")]
    public string Bezeichnung { get; set; } = "";

    [MaxLength(1000)]
    [Column("bemerkungen")]
    [FeldMitPrefixAnonymisieren("Bemerkungen ")]
    public string Bemerkungen { get; set; } = "";

    /// <summary>
    /// gültig für alle Benutzer 
    /// </summary>
    [Column("kennzeichen_fuer_alle_benutzer")]
    public bool KennzeichenFuerAlleBenutzer { get; set; } = false;

    [Column("hinweiszeitpunkt")]
    public DateTime? Hinweiszeitpunkt { get; set; } = DateTime.UnixEpoch;

    /// <summary>
    /// muss zusätzlich als Alarm ausgegeben werden 
    /// </summary>
    [Column("kennzeichen_hinweis_zusätzlich_als_alarm")]
    public bool KennzeichenHinweisZusätzlichAlsAlarm { get; set; } = false;
    /// <summary>
    /// als Hinweis ausgeben 
    /// </summary>
    [Column("kennzeichen_als_hinweis_ausgeben")]
    public bool KennzeichenAlsHinweisAusgeben { get; set; } = false;
    /// <summary>
    /// erledigt
    /// </summary>
    [Column("kennzeichen_erledigt")]
    public bool Kennzeichenerledigt { get; set; } = false;

    [Column("funktionsverknuepfung ")]
    public string Funktionsverknuepfung { get; set; } = "";

    [Column("target ")]
    public string Target { get; set; } = "";

    [Column("anker")]
    public string Anker { get; set; } = "";

    [Column("text")]
    public string Text { get; set; } = "";


    public static IBaseDataManager<Notiz> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<INotizenManager>();
    }

    public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
    {
        return FeldsteuerungObjektId.Notiz;
    }
}
