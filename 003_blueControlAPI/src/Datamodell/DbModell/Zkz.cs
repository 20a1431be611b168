using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using static blueControlAPI.Datamodell.DTO.ZkzDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using ICSharpCode.SharpZipLib.Tar;
using Serilog;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// Entspricht der Tabelle <c>tblZkz</c> nach Datenbankmigration v1.6.1 (ohne verknüpfte Objekte).
    /// </summary>
    [Table("tblZkz")]
    public class Zkz : BaseDataFields, IZkzVersionInfos, IHasBezeichnung, IHasDataManager<Zkz>, IHasFeldsteuerungObjektId<Zkz>
    {
        /// <summary>Liefert oder setzt die Bezeichnung.</summary>
        [Column("bezeichnung")]
        public string Bezeichnung { get; set; } = string.Empty;

        /// <summary>Liefert oder setzt sonstige Bemerkungen.</summary>
        [Column("bemerkungen")]
        public string? Bemerkungen { get; set; }

        /// <summary>Liefert oder setzt den vollständigen Produktnamen.</summary>
        [MaxLength(60)]
        [Column("produktname")]
        public string? Produktname { get; set; }

        /// <summary>Liefert oder setzt die LanbeNex.</summary>
        [Required]
        [Column("lanbenex")]
        public uint LanbeNex { get; set; }

        /// <summary>Liefert oder setzt die Referenz-ID des aktuell zugewiesenen Standortes.</summary>
        [Column("standort_id")]
        [ForeignKey(nameof(StandortId))]
        public long StandortId { get; set; }

        /// <summary>Liefert oder setzt den aktuell zugewiesenen Standort von <see cref="StandortId"/> zu Standort-ID.</summary>
        public Standort? Standort { get; set; }

        /// <summary>Liefert oder setzt den optionalen hostbasierten Verbindungsnachweis des Gerätes mit der Steuerungssoftware.</summary>
        [Column("ip_or_host")]
        [FeldMitPrefixAnonymisieren("host")]
        public string? IpOrHost { get; set; }

        /// <summary>Liefert oder setzt den optionalen TCP-Port.</summary>
        [Column("port")]
        public int? Port { get; set; }

        /// <summary>Liefert oder setzt die Referenz-ID des aktuell zugewiesenen Kommunikationsgerätes.</summary>
        [Column("kommunikationsgeraet_id")]
        public long? KommunikationsgeraetId { get; set; }

        /// <summary>Liefert oder setzt das aktuell zugewiesene Kommunikationsgerät von
        /// <see cref="KommunikationsgeraetId"/> zu Kommunikationsgeraet-ID.
        /// </summary>
        public Kommunikationsgeraet? Kommunikationsgeraet { get; set; }

        /// <summary>Liefert ob dieses Gerät im System freigegeben ist.</summary>
        [Column("aktiv")]
        public bool Aktiv { get; set; }

        /// <summary>Liefert oder setzt, ob sich dieses Gerät auf der Anlage befindet.</summary>
        [Column("ist_auf_anlage")]
        [FeldAenderungIgnorieren]
        public bool IstAufAnlage { get; set; }

        /// <summary>Liefert oder setzt, ob die Initialsynchronisierung der Gerätedaten von blueControl in das Gerät erfolgt ist.</summary>
        [Column("initialsynchronisierung_erfolgt")]
        [FeldAenderungIgnorieren]
        public bool InitialsynchronisierungErfolgt { get; set; }

        /// <summary>Liefert oder setzt die MAC-Adresse des Steuergeräts.</summary>
        [Column("mac_adresse")]
        [MaxLength(17)]
        public string? MacAdresse { get; set; }

        /// <summary>Liefert oder setzt eine Hardware-/Firmwareupdate-Möglichkeit vorhanden ist.</summary>
        [Column("firmwareupdate_available")]
        [FeldAenderungIgnorieren]
        public bool FirmwareupdateAvailable { get; set; }

        /// <summary>Liefert oder setzt die vollständigen Hardware-Version.</summary>
        [Column("hardwareversion")]
        [MaxLength(11)]
        public string? Hardwareversion { get; set; }

        /// <summary>Liefert oder setzt die Hardware <c>hardwaresystem_id</c> aus der Hardwareversion (optional).</summary>
        [Column("hardwareversion_system_id")]
        [FeldAenderungIgnorieren]
        public int? HardwareversionSystemId { get; set; }

        /// <summary>Liefert oder setzt die Hardware <c>hardwaretyp_id</c> aus der Hardwareversion (optional).</summary>
        [Column("hardwareversion_typ_id")]
        [FeldAenderungIgnorieren]
        public int? HardwareversionTypId { get; set; }

        /// <summary>Liefert oder setzt die Hardware <c>iteration</c> aus der Hardwareversion (optional).</summary>
        [Column("hardwareversion_iteration")]
        [FeldAenderungIgnorieren]
        public int? HardwareversionIteration { get; set; }

        /// <summary>Liefert oder setzt die vollständigen Firmware-Version.</summary>
        [Column("firmwareversion")]
        [MaxLength(11)]
        public string? Firmwareversion { get; set; }

        /// <summary>Liefert oder setzt die Firmware <c>major</c> aus der Firmwareversion (optional).</summary>
        [Column("firmwareversion_major")]
        [FeldAenderungIgnorieren]
        public int? FirmwareversionMajor { get; set; }

        /// <summary>Liefere oder setzt die Firmware <c>minor</c> aus der Firmwareversion (optional).</summary>
        [Column("firmwareversion_minor")]
        [FeldAenderungIgnorieren]
        public int? FirmwareversionMinor { get; set; }

        /// <summary>Liefere oder setzt die Firmware <c>patch</c> aus der Firmwareversion (optional).</summary>
        [Column("firmwareversion_patch")]
        [FeldAenderungIgnorieren]
        public int? FirmwareversionPatch { get; set; }

        /// <summary>Liefert oder setzt die vollständigen Bootloader-Version.</summary>
        [Column("bootloaderversion")]
        [MaxLength(11)]
        public string? Bootloaderversion { get; set; }

        /// <summary>Liefert oder setzt AD2000 Modul 1 Hardware- und Firmware-Version Informationen.</summary>
        [FeldAenderungBezeichnungPrefix("Modul1")]
        public ZkzModul1 Modul1 { get; set; } = new ZkzModul1();

        /// <summary>Liefert oder setzt AD2000 Modul 2 Hardware- und Firmware-Version Informationen.</summary>
        [FeldAenderungBezeichnungPrefix("Modul2")]
        public ZkzModul2 Modul2 { get; set; } = new ZkzModul2();

        /// <summary>Liefert oder setzt AD2000 Modul 3 Hardware- und Firmware-Version Informationen.</summary>
        [FeldAenderungBezeichnungPrefix("Modul3")]
        public ZkzModul3 Modul3 { get; set; } = new ZkzModul3();

        /// <summary>Liefert oder setzt die Sicherung der ZKZ-Konfiguration.</summary>
        public ZkzConfigBackup ConfigBackup { get; set; } = new ZkzConfigBackup();

        /// <summary>
        /// Explicit implementation hands the concrete module objects out through the interface;
        /// these are the same instances, so changes made through the class are visible here too.
        /// </summary>
        IZkzModulVersionInfos IZkzVersionInfos.Modul1 { get { return Modul1; } }

        /// <summary>
        /// Module 2 is exposed the same way as module 1; replacing the Modul2 property also changes
        /// what the interface returns.
        /// </summary>
        IZkzModulVersionInfos IZkzVersionInfos.Modul2 { get { return Modul2; } }

        /// <summary>
        /// Module 3 follows the same pattern; the interface view has no setter, so code that holds
        /// only IZkzVersionInfos cannot swap modules.
        /// </summary>
        IZkzModulVersionInfos IZkzVersionInfos.Modul3 { get { return Modul3; } }

        /// <summary>
        /// Infos zur Ausführung des ZKZ
        /// </summary>
        [Column("ausfuehrung")]
        public Ausfuehrung AusfuehrungCbNr { get; set; } = Ausfuehrung.NurHauptmodul;

        /// <summary>
        /// Zeitpunkt der letzten Sommerwende-Berechnung
        /// </summary>
        [Column("letzte_sommerwende_zeit")]
        public DateTime? LetzteSwZeit { get; set; }
        /// <summary>
        /// Letzte Zeit, zu der Vergleichsdaten MABD-Feiertag erzeugt wurden.
        /// </summary>
        [Column("letzte_feiertag_zeit")]
        public DateTime? LetzteFeiertagZeit { get; set; }


        /// <summary>Datum des letzten erfolgreichen Kontaktes zwischen ZKZ und Steuerungssoftware</summary>
        [Column("letzter_kontakt")]
        public DateTime? LetzterKontakt { get; set; }

        /// <summary>
        /// Liefert oder setzt die Anfrage-Verzögerung in Millisekunden zwischen aufeinanderfolgenden Readevents-Anfragen.
        /// </summary>
        [Column("read_events_polling_delay_ms")]
        public int? ReadEventsPollingDelayMilliseconds { get; set; }

        /// <summary>Liefert oder setzt das Datum bis wann der Servicemodus aktiv ist (Null = nicht aktiv)</summary>
        [Column("service_mode_active_until")]
        public DateTime? ServiceModeActiveUntil { get; set;}


        /// <inheritdoc />
        public static IBaseDataManager<Zkz> GetDataManager(IApiEnvironment apiEnvironment)
        {
            // Resolved through the environment like the other entities; the static method lets
            // generic code obtain the manager from the type without an instance.
            return apiEnvironment.ResolveService<IZkzManager>();
        }

        /// <inheritdoc />
        public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
        {
            // Must stay unique per entity type, because field-control settings are looked up by
            // this key.
            return FeldsteuerungObjektId.Zkz;
        }
    }

    /// <summary>
    /// Modell der ZKZ-Config Sicherung
    /// </summary>
    public class ZkzConfigBackup
    {
        /// <summary>
        /// Datum an dem das Backup vom Zkz ausgelesen wurde
        /// </summary>
        [Column("config_backup_date")]
        [FeldAenderungIgnorieren]
        public DateTime? Date { get; set; }

        /// <summary>
        /// Backup Daten des Zkz
        /// </summary>
        [Column("config_backup_data")]
        [FeldAenderungIgnorieren]
        public string? Data { get; set; }
    }

    /// <summary>
    /// Spezialisierung von <see cref="ZkzModul"/> für Modul 1.
    /// </summary>
    public class ZkzModul1 : ZkzModul { }

    /// <summary>
    /// Spezialisierung von <see cref="ZkzModul"/>, für Modul 2.
    /// </summary>
    public class ZkzModul2 : ZkzModul { }

    /// <summary>
    /// Spezialisierung von <see cref="ZkzModul"/>, für Modul 3.
    /// </summary>
    public class ZkzModul3 : ZkzModul { }

    /// <summary>
    /// Stellt die Hardware- / Firmwareversions-Informationen eines Zkz-Moduls (sofern vorhanden) dar.
    /// </summary>
    public abstract class ZkzModul : IZkzModulVersionInfos
    {
        /// <summary>Liefert oder setzt die LanbeNex des Moduls.</summary>
        [Column("lanbenex")]
        public uint? LanbeNex { get; set; }

        /// <summary>Liefert oder setzt die vollständigen Hardware-Version.</summary>
        [Column("hardwareversion")]
        [MaxLength(11)]
        public string? Hardwareversion { get; set; }

        /// <summary>Liefert oder setzt die Hardware <c>hardwaresystem_id</c> aus der Hardwareversion (optional).</summary>
        [Column("hardwareversion_system_id")]
        [FeldAenderungIgnorieren]
        public int? HardwareversionSystemId { get; set; }

        /// <summary>Liefert oder setzt die Hardware <c>hardwaretyp_id</c> aus der Hardwareversion (optional).</summary>
        [Column("hardwareversion_typ_id")]
        [FeldAenderungIgnorieren]
        public int? HardwareversionTypId { get; set; }

        /// <summary>Liefert oder setzt die Hardware <c>iteration</c> aus der Hardwareversion (optional).</summary>
        [Column("hardwareversion_iteration")]
        [FeldAenderungIgnorieren]
        public int? HardwareversionIteration { get; set; }

        /// <summary>Liefert oder setzt die vollständigen Firmware-Version.</summary>
        [Column("firmwareversion")]
        [MaxLength(11)]
        public string? Firmwareversion { get; set; }

        /// <summary>Liefert oder setzt die Firmware <c>major</c> aus der Firmwareversion (optional).</summary>
        [Column("firmwareversion_major")]
        [FeldAenderungIgnorieren]
        public int? FirmwareversionMajor { get; set; }

        /// <summary>Liefere oder setzt die Firmware <c>minor</c> aus der Firmwareversion (optional).</summary>
        [Column("firmwareversion_minor")]
        [FeldAenderungIgnorieren]
        public int? FirmwareversionMinor { get; set; }

        /// <summary>Liefere oder setzt die Firmware <c>patch</c> aus der Firmwareversion (optional).</summary>
        [Column("firmwareversion_patch")]
        [FeldAenderungIgnorieren]
        public int? FirmwareversionPatch { get; set; }

        /// <summary>Liefert oder setzt die vollständigen Bootloader-Version.</summary>
        [Column("bootloaderversion")]
        [MaxLength(11)]
        public string? Bootloaderversion { get; set; }
    }
}
