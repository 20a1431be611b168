using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{ 
    /// <summary>
    /// Zu der AlarmEinstellung können mehrere Benutzer konfiguriert werden. Diese Benutzer erhalten dann per Mail
    /// eine Nachricht, wenn der Alarm (Eintellung) aufgetreten ist.
    /// </summary>
    [Table("tblAlarmEinstellungBenutzer")]
    public class AlarmEinstellungBenutzer : BaseDataFields, IHasDataManager<AlarmEinstellungBenutzer>, IHasFeldsteuerungObjektId<AlarmEinstellungBenutzer>
    {
        /// <summary>
        /// AlarmeinstellungId aus der Alarmeinstellungen, wo die Alarmkonfiguration gespeichert ist.
        /// </summary>
        [Required]
        [Column("alarmeintellung_Id")]
        [ForeignKey("AlarmeintellungId")]
        public long AlarmeinstellungId { get; set; }

        /// <summary>
        /// Die Konfiguration zu den Alarm.
        /// </summary>
        public AlarmEinstellung Alarmeinstellung { get; set; } = null!;

        /// <summary>
        /// Optional – BenutzerId aus der Benutzereinstellungen, wo der Empfänger fuer den Alarm festgelegt ist.
        /// </summary>
        [Column("benutzer_Id")]
        [ForeignKey("BenutzerId")]
        public long? BenutzerId { get; set; }

        /// <summary>
        /// Optional – Der konfigurierten Empfänger für den Alarm.
        /// </summary>
        public Benutzer? Benutzer { get; set; }

        /// <summary>
        /// Optional – Wenn keine BenutzerId angegeben wird, dann die E-Mail Adresse vom Empfänger konfiguriert werden.
        /// </summary>
        [MaxLength(50)]
        [Column("email_adresse")]
        [FeldAlsEMailAnonymisieren]
        public string? EmailAdresse { get; set; }

        /// <inheritdoc/>
        public static IBaseDataManager<AlarmEinstellungBenutzer> GetDataManager(IApiEnvironment apiEnvironment)
           => apiEnvironment.ResolveService<IAlarmEinstellungenBenutzerManager>();

        /// <inheritdoc/>
        public static FeldsteuerungObjektId GetFeldsteuerungObjektId() => FeldsteuerungObjektId.AlarmEinstellungBenutzer;
    }
}
