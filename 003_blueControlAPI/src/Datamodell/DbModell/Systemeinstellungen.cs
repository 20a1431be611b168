/*
 * Holds system-wide settings in tblSystemeinstellungen: country, limits, language and setup state,
 * database backup, password rules, mail server, retention periods for several kinds of data, hotel
 * checkout, numbering, remote logging and PIN entry. Most properties carry initializers, so a
 * newly constructed object already has those values. Validation attributes bound the password
 * length, the temporary password validity and the logging token, and the mail fields carry the
 * Feld…Anonymisieren attributes. The static methods return the ISystemeinstellungenManager service
 * and the Systemeinstellungen field-control id.
 */
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Datamodell.DTO;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblSystemeinstellungen")]
    public class Systemeinstellungen : BaseDataFields, IHasDataManager<Systemeinstellungen>, IHasFeldsteuerungObjektId<Systemeinstellungen>
    {
        [Column("land_id")]
        [ForeignKey(nameof(LandId))]
        public long? LandId { get; set; }
        public Land? Land { get; set; }

        /// <summary>
        /// The uint type keeps the limit non-negative, and a new object starts at 8000.
        /// </summary>
        [Column("max_aktor_nummer")]
        public uint MaxAktorNummer { get; set; } = 8000;

        /// <summary>
        /// The byte type limits this value to 0 to 255; the default is 1.
        /// </summary>
        [Column("max_anzahl_identmedium_schrankbelegungen")]
        public byte MaxAnzahlIdentmediumSchrankbelegungen { get; set; } = 1;

        [Column("zeitzone")]
        public string? ZeitZone { get; set; }

        /// <summary>
        /// Sprache and SetupStatus have no initializer, so a new object holds each enum's value 0.
        /// </summary>
        [Column("sprache")]
        public Sprache Sprache { get; set; }

        [Column("setup_status")]
        public SetupStatus SetupStatus { get; set; }

        /// <summary>
        /// A byte counter, so it can hold at most 255.
        /// </summary>
        [Column("hotline_code_counter")]
        public byte HotlineCodeCounter { get; set; }

        [Column("unbegrenzte_einzel_und_gruppenschliessungen")]
        public bool UnbegrenzteEinzelUndGruppenschliessungen { get; set; }

        [Column("database_backup_active")]
        public bool DatabaseBackupActive { get; set; }

        [Column("database_backup_time")]
        public DateTime? DatabaseBackupTime { get; set; }

        [Column("database_backup_path_host")]
        public string? DatabaseBackupPathHost { get; set; }

        /// <summary>
        /// Bestimmt, ob der Datenback alle wieviel Tage alarmieren soll:
        /// </summary>
        [Column("database_backup_alarm_after_number_days")]
        public int DatabaseBackupAlarmAfterNumberDays { get; set; } = 3;

        /// <summary>
        /// The range is inclusive: 4 and 99 pass, while 3 or 100 yields a validation error; the
        /// default of 8 lies inside it.
        /// </summary>
        [Column("min_password_length")]
        [Range(4, 99)]
        public int MinPasswordLength { get; set; } = 8;

        [Column("password_upper_lower_case")]
        public bool PasswortUpperLowerCase { get; set; } = true;

        [Column("password_numeral")]
        public bool PasswortNumeral { get; set; } = true;

        [Column("password_special_character")]
        public bool PasswortSpecialCharacter { get; set; } = true;

        /// <summary>
        /// Inclusive range of 1 to 24 with the default at the upper bound, so 25 fails validation.
        /// </summary>
        [Column("temporary_password_validity")]
        [Range(1, 24)]
        public int TemporaryPasswordValidity { get; set; } = 24;

        /// <summary>
        /// The constant arguments of these mail attributes are strings even where the column is an
        /// int, as with "1025" and "0".
        /// </summary>
        [Column("mail_host")]
        [FeldMitKonstanteAnonymisieren("localhost")]
        public string? MailHost { get; set; }

        [Column("mail_username")]
        [FeldAlsEMailAnonymisieren]
        public string? MailUsername { get; set; }

        [Column("mail_password")]
        [FeldAenderungAnonymisieren]
        [FeldAnonymisieren]
        public string? MailPassword { get; set; }

        [Column("mail_port")]
        [FeldMitKonstanteAnonymisieren("1025")]
        public int MailPort { get; set; }

        [Column("mail_encryption")]
        [FeldMitKonstanteAnonymisieren("0")]
        public int MailEncryption { get; set; }

        /// <summary>
        /// Each retention group below is an active flag, an interval type and a count.
        /// Bewegungsdaten and Transaktionen start at 90 with the interval enum's value 0,
        /// Personendaten starts at 30 with its own enum IntervalltypPersonendaten, and guest data
        /// starts at 3 Jahre but is inactive.
        /// </summary>
        [Column("bewegungsdaten_delete_active")]
        public bool BewegungsdatenDeleteActive { get; set; } = true;

        [Column("bewegungsdaten_delete_intervalltyp")]
        public ZeitIntervalltyp BewegungsdatenDeleteIntervalltyp { get; set; }

        [Column("bewegungsdaten_delete_value")]
        public int BewegungsdatenDeleteValue { get; set; } = 90;

        [Column("personendaten_delete_active")]
        public bool PersonendatenDeleteActive { get; set; } = true;

        [Column("personendaten_delete_intervalltyp")]
        public IntervalltypPersonendaten PersonendatenDeleteIntervalltyp { get; set; }

        [Column("personendaten_delete_value")]
        public int PersonendatenDeleteValue { get; set; } = 30;

        [Column("gast_personendaten_delete_active")]
        public bool GastPersonendatenDeleteActive { get; set; }

        [Column("gast_personendaten_delete_intervalltyp")]
        public ZeitIntervalltyp GastPersonendatenDeleteIntervalltyp { get; set; } = ZeitIntervalltyp.Jahre;

        [Column("gast_personendaten_delete_value")]
        public int GastPersonendatenDeleteValue { get; set; } = 3;

        /// <summary>
        /// Defaults to 17:00 through TimeOnly(17, 0).
        /// </summary>
        [Column("hotel_standard_checkout_zeit")]
        public TimeOnly HotelStandardCheckOutZeit { get; set; } = new TimeOnly(17, 0);

        [Column("personalnummer_auto_increment")]
        public bool PersonalnummerAutoIncrement { get; set; } = true;

        [Column("personalnummer_leading_zeroes")]
        public bool PersonalnummerLeadingZeros { get; set; } = true;

        [Column("tuernummer_auto_increment")]
        public bool TuernummerAutoIncrement { get; set; } = true;

        [Column("max_anzahl_schliessmedium_aenderungen")]
        public int MaxAnzahlSchliessmediumAenderungen { get; set; } = 5;

        [Column("transaktionen_delete_active")]
        public bool TransaktionenDeleteActive { get; set; } = true;

        [Column("transaktionen_delete_intervalltyp")]
        public ZeitIntervalltyp TransaktionenDeleteIntervalltyp { get; set; }
        
        [Column("transaktionen_delete_value")]
        public int TransaktionenDeleteValue { get; set; } = 90;

        /// <summary>
        /// Remote error monitoring is off by default, and RemoteLoggingAktivBis stays null until it
        /// is set.
        /// </summary>
        [Column("remote_error_monitoring")]
        public bool RemoteErrorMonitoring { get; set; } = false;

        [Column("remote_logging_aktiv_bis")]
        public DateTime? RemoteLoggingAktivBis { get; set; }

        /// <summary>
        /// MaxLength(32) fails a token of 33 or more characters, while null passes.
        /// </summary>
        [Column("remote_logging_token")]
        [MaxLength(32)]
        public string? RemoteLoggingToken { get; set; }

        /// <summary>
        /// PIN settings start with a length of 0 and both keyboard flags false; PinRetryCount has
        /// no initializer and starts at 0.
        /// </summary>
        [Column("pin_code_length")]
        public uint PinCodeLength { get; set; } = 0;

        [Column("pin_alphanumeric_keyboard")]
        public bool PinAlphanumericKeyboard { get; set; } = false;

        [Column("pin_randomize_keyboard")]
        public bool PinRandomizeKeyboard { get; set; } = false;

        /// <summary>
        /// Declared non-nullable yet initialized with null!, so it is null until assigned, and no
        /// [Required] enforces a value.
        /// </summary>
        [Column("pin_silent_alarm")]
        public string PinSilentAlarm { get; set; } = null!;

        [Column("pin_retry_count")]
        public uint PinRetryCount { get; set; }

        public static new IBaseDataManager<Systemeinstellungen> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<ISystemeinstellungenManager>();
        }

        public static new FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
        {
            return FeldsteuerungDTO.FeldsteuerungObjektId.Systemeinstellungen;
        }
    }
}
