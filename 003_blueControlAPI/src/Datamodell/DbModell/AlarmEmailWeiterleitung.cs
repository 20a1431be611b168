using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{ 
    /// <summary>
    /// Zu der Alarmkonfiguration kann eine Weiterleitung von E-Mails konfigurieren werden, dass ein Sammelpostfach diese
    /// E-Mail empfängt.
    /// Setting:
    /// Montags: E-Mails werden nur an diesen Wochentagen weitergeleitet.
    /// Dienstags: E-Mails werden nur an diesen Wochentagen weitergeleitet.
    /// Mittwochs: E-Mails werden nur an diesen Wochentagen weitergeleitet.
    /// Donnerstags: E-Mails werden nur an diesen Wochentagen weitergeleitet.
    /// Freitags: E-Mails werden nur an diesen Wochentagen weitergeleitet.
    /// Samstags: E-Mails werden nur an diesen Wochentagen weitergeleitet.
    /// Sonntags: E-Mails werden nur an diesen Wochentagen weitergeleitet.
    /// </summary>
    [Table("tblAlarmEmailweiterleitung")]
    public class AlarmEmailWeiterleitung : BaseDataFields
    {
        /// <summary>
        /// E-Mails werden nur an diesen Wochentagen weitergeleitet.
        /// </summary>
        [Column("email_montag")]
        public bool EmailMontag { get; set; } 

        /// <summary>
        /// E-Mails werden nur an diesen Wochentagen weitergeleitet.
        /// </summary>
        [Column("email_dienstag")]
        public bool EmailDienstag { get; set; } 

        /// <summary>
        /// E-Mails werden nur an diesen Wochentagen weitergeleitet.
        /// </summary>
        [Column("email_mittwoch")]
        public bool EmailMittwoch { get; set; } 

        /// <summary>
        /// E-Mails werden nur an diesen Wochentagen weitergeleitet.
        /// </summary>
        [Column("email_donnerstag")]
        public bool EmailDonnerstag { get; set; } 

        /// <summary>
        /// E-Mails werden nur an diesen Wochentagen weitergeleitet.
        /// </summary>
        [Column("email_freitag")]
        public bool EmailFreitag { get; set; } 

        /// <summary>
        /// E-Mails werden nur an diesen Wochentagen weitergeleitet.
        /// </summary>
        [Column("email_samstag")]
        public bool EmailSamstag { get; set; } 

        /// <summary>
        /// E-Mails werden nur an diesen Wochentagen weitergeleitet.
        /// </summary>
        [Column("email_sonntag")]
        public bool EmailSonntag { get; set; } 
    }
}
