using System.ComponentModel.DataAnnotations;
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Tuerkomponente, Identmedium and BenutzerAlarmQuittiert are short forms and may be null when no
/// related record is set.
/// </summary>
public class AlarmDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// Der Alarmtyp vom Alarm.
    /// </summary>
    public Alarmtypen AlarmTyp { get; set; }
    /// <summary>
    /// Info, ob der Alarm quittiert ist oder nicht. 
    /// </summary>
    public bool AlarmQuittierung { get; set; }
    /// <summary>
    /// Die zusätzliche Detailnfo vom Alarm. 
    /// </summary>
    public string? DetailInfo { get; set; }
    /// <summary>
    /// Die Türkomponente is aufgerufen und alarmiert. 
    /// </summary>
    public TuerkomponenteKurzDTO? Tuerkomponente { get; set; }
    /// <summary>
    /// Das Identmedium was den Alarm aufgerufen hat.
    /// </summary>
    public SchliessmediumKurzDTO? Identmedium { get; set; }

    /// <summary>
    /// Der Fremdschlüssel, der angibt welchen anderen Datensatz in welchem Db der Alarm gesetzt wurde.
    /// Usage Beispiel: AlarmBatteriemangelNdhfst kann ein AlarmGeraetefehler mit Ortsflaeche = Lesen setzen.
    /// Oder im Fall von AlarmTuerkomponenteAmok kann der AlarmRefIdein Vn der StateMachine sein
    /// </summary>
    public long? AlarmRefId { get; set; }
    /// <summary>
    /// Die Zusätzliche Info zum Alarm
    /// </summary>
    public string? AlarmZusatzInfo { get; set; }
    /// <summary>
    /// Die Uhrzeit wann der Alarm ausgelöst wurde. 
    /// </summary>
    public DateTime AlarmUhrzeit { get; set; }
    /// <summary>
    /// Wenn der Alarm quittiert worden ist, ist das der Fremdschlüssel vom Benutzer.
    /// </summary>
    public long? BenutzerAlarmQuittiertId { get; set; }
    /// <summary>
    /// The short form of the user named by BenutzerAlarmQuittiertId; null while the alarm is
    /// unacknowledged.
    /// </summary>
    public BenutzerKurzDTO? BenutzerAlarmQuittiert { get; set; }
    /// <summary>
    /// Uhrzeit vom Quittierung.
    /// </summary>
    public DateTime? UhrzeitAlarmQuittiert { get; set; }
    /// <summary>
    /// Alarmzähler, ob der Alarm x-mal ausgelöst wurde. 
    /// </summary>
    public long Alarmzaehler { get; set; }

    /// <summary>
    /// Every list starts empty rather than null, so a missing query value applies no filter on that
    /// field.
    /// </summary>
    public class ListQueryParameters : PagingQueryParameters
    {
        public List<Alarmtypen> Alarme { get; set; } = [];
        /// <summary>
        /// Ids of alarms to acknowledge, sent together with the list query.
        /// </summary>
        public List<long> ToQuitt { get; set; } = [];
        /// <summary>
        /// The default sort refers to the Erstellt column of the alarm rows, not to a property of
        /// this DTO.
        /// </summary>
        public override string SortBy { get; set; } = nameof(Alarm.Erstellt);
        /// <summary>
        /// Both bounds are optional, so the time range may be open at either end.
        /// </summary>
        public DateTime? DateTimeStart { get; set; }
        public DateTime? DateTimeEnd { get; set; }
        public List<long> BenutzerId { get; set; } = [];
    }
}
