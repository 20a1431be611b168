using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// Instanz eines Alarmes vom AlarmEinstellung.
    /// </summary>
    [Table("tblAlarme")]
    public class Alarm : BaseDataFields, IHasDataManager<Alarm>, IHasFeldsteuerungObjektId<Alarm>
    {
        /// <summary>
        /// Maximale Anzahl von Zeichen bei zusätzliche Informationen bei der Alarmmeldung vorhanden sind.
        /// </summary>
        public const int AlarmZusatzInfoLength = 200;

        /// <summary>
        /// AlarmeinstellungId aus der Alarmeinstellungen, wo die Alarmkonfiguration gespeichert ist.
        /// </summary>
        [Column("alarmeintellung_Id")]
        [ForeignKey("AlarmeintellungId")]
        public long AlarmeinstellungId { get; set; }

        /// <summary>
        /// Die Konfiguration zu den Alarm.
        /// </summary>
        public AlarmEinstellung Alarmeinstellung { get; set; } = null!;

        /// <summary>
        /// TuerkomponenteId aus der Türkompotente, wo der Alarm aufgetreten ist.
        /// Optional, da es nicht bei alle Alarmeinstellungen eine Türkomponente vorhanden ist.
        /// </summary>
        [Column("tuerkomponente_Id")]
        [ForeignKey("TuerkomponenteId")]
        public long? TuerkomponenteId { get; set; }

        /// <summary>
        /// Die Türkomponente, wo der Alarm aufgetreten ist.
        /// Optional, da es nicht bei alle Alarmeinstellungen eine Türkomponente vorhanden ist.
        /// </summary>
        public Tuerkomponente? Tuerkomponente { get; set; }

        /// <summary>
        /// IdentmediumId aus dem Schliessmedien, wo der Alarm aufgetreten ist.
        /// Optional, da es nicht bei alle Alarmeinstellungen eine Schliessmedium vorhanden ist.
        /// </summary>
        [Column("identmedium_Id")]
        [ForeignKey("IdentmediumId")]
        public long? IdentmediumId { get; set; }

        /// <summary>
        /// Das Schliessmedium, wo der Alarm aufgetreten ist.
        /// Optional, da es nicht bei alle Alarmeinstellungen eine Schliessmedium vorhanden ist.
        /// </summary>
        public Schliessmedium? Identmedium { get; set; }

        /// <summary>
        /// Referenzwert auf eine separaten Datensatz für weitere individuellen Angaben, abhängig von der Art des Alarms.
        /// </summary>
        public long? AlarmRefId { get; set; }

        /// <summary>
        /// Weitere Optionale Informationen zum Alarm.
        /// </summary>
        [MaxLength(AlarmZusatzInfoLength)]
        public string? AlarmZusatzInfo { get; set; }

        /// <summary>
        /// Zeitpunkt den der Alarm ausgelöst worden ist.
        /// </summary>
        public DateTime AlarmUhrzeit { get; set; }

        /// <summary>
        /// Optional - ID des Benutzers, wer den Alarm quittiert hat.
        /// </summary>
        [Column("benutzer_alarm_quittiert_id")]
        [ForeignKey("BenutzerAlarmQuittiertId")]
        public long? BenutzerAlarmQuittiertId { get; set; }

        /// <summary>
        /// Benutzer, wer den Alarm quittiert hat.
        /// </summary>
        public Benutzer? BenutzerAlarmQuittiert { get; set; }

        /// <summary>
        /// Optional - Zeitpunkt wo der Alarm quittiert worden ist.
        /// </summary>
        [Column("uhrzeit_alarm_quittiert")]
        public DateTime? UhrzeitAlarmQuittiert { get; set; }

        /// <summary>
        /// Anzahl, wie oft der gleiche Alarm als Einzelalarm erfasst worden ist.
        /// </summary>
        [Column("alarm_zaehler")]
        public long Alarmzaehler { get; set; } = 0;

        /// <inheritdoc/>
        public static IBaseDataManager<Alarm> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IAlarmeManager>();

        /// <inheritdoc/>
        public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => FeldsteuerungObjektId.Alarm;
    }
}
