/*
 * Describes a note with a title, remarks, a reminder time, link fields, flags, and lists of user
 * and alarm ids that start empty.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class NotizDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// Bezeichnung is required and capped at 30 characters, and Bemerkungen is capped at 1000.
    /// </summary>
    [Required, MaxLength(30)]
    public string Bezeichnung { get; set; } = "";

    [MaxLength(1000)]
    public string Bemerkungen { get; set; } = "";

    /// <summary>
    /// Unset, the reminder time is the Unix epoch rather than DateTime.MinValue.
    /// </summary>
    public DateTime Hinweiszeitpunkt { get; set; } = DateTime.UnixEpoch;

    public string Funktionsverknuepfung { get; set; } = "";
    public string Target { get; set; } = "";
    public string Anker { get; set; } = "";
    public string Text { get; set; } = "";

    public bool KennzeichenFuerAlleBenutzer { get; set; }
    public bool KennzeichenHinweisZusätzlichAlsAlarm { get; set; }
    public bool KennzeichenAlsHinweisAusgeben { get; set; }
    public bool Kennzeichenerledigt { get; set; }

    public List<long> BenutzerIdList { get; set; } = [];
    public List<long> AlarmIdList { get; set; } = [];
}
