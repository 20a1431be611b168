using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{        
    /// <summary>
    /// Eigenschaften eines Alarms.
    /// </summary>
    [Table("tblAlarmEinstellungen")]
    public class AlarmEinstellung : BaseDataFields, IHasDataManager<AlarmEinstellung>, IHasFeldsteuerungObjektId<AlarmEinstellung>
    {
        /// <summary>
        /// Alarmtyp zu der AlarmEinstellung.
        /// </summary>
        [Required]
        [Column("alarmtyp")]
        public Alarmtypen Alarmtyp { get; set; }

        /// <summary>
        /// Alarm ist aktiv
        /// </summary>
        [Column("alarm_active")]
        public bool AlarmActive { get; set; }

        /// <summary>
        /// Alarm wird im Dashboard angezeigt
        /// </summary>
        [Column("show_in_dashboard")]
        public bool ShowInDashboard { get; set; }

        /// <summary>
        /// Optional – Die konfigurierten Benutzer müssen den Alarm quittieren.
        /// </summary>
        [Column("quittierung")]
        public bool Quittierung { get; set; }

        /// <summary>
        /// Dringlichkeit des Alarms.
        /// </summary>
        [Column("dringlichkeit")]
        public Alarmdringlichkeiten Dringlichkeit { get; set; }

        /// <summary>
        /// Optional – Id aus der AlarmEmailWeiterleitung. E-Mails werden von einem Konto erzeugt.
        /// </summary>
        [Column("alarm_emailweiterleitung_id")]
        [ForeignKey("AlarmemailweiterleitungId")]
        public long? AlarmEmailweiterleitungId { get; set; }

        /// <summary>
        /// Optional – Die E-Mails werden von einem Konto erzeugt.
        /// </summary>
        public AlarmEmailWeiterleitung? AlarmEmailWeiterleitung { get; set; }

        /// <summary>
        /// Wird der gleiche Alarm mehrmals als Einzelalarm erfasst, so ist die Anzahl im Alarm-Objekt hinterlegt.
        /// </summary>
        [Column("einzelalarm")]
        public bool Einzelalarm { get; set; } = false;

        /// <inheritdoc/>
        public static IBaseDataManager<AlarmEinstellung> GetDataManager(IApiEnvironment apiEnvironment)
           => apiEnvironment.ResolveService<IAlarmEinstellungenManager>();

        /// <inheritdoc/>
        public static FeldsteuerungObjektId GetFeldsteuerungObjektId() => FeldsteuerungObjektId.AlarmEinstellung;
    }
}
