/*
 * Maps one door component row of the table tblTuerkomponenten onto an entity, with columns for
 * configuration, operating modes, battery, version data and links to related entities. It also
 * supplies static members: one resolves the data manager, one returns the field-control object id,
 * and one builds change-log entries for four properties. GetFeldAenderungsprotokollAsync picks a
 * helper by property name. The two free-locker-selection helpers compare enum values only while
 * the old entity has that feature on. The touch-terminal helper compares ids, loads the terminal
 * navigations and logs the terminals' LanbeNex values, and the service helper logs this
 * component's own LanbeNex when a service link is added or removed.
 */
#nullable enable

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Helper.Attributes;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// Every mapped property carries a Column attribute naming its database column. The static
    /// members at the end implement the static interface members of IHasDataManager,
    /// IHasFeldsteuerungObjektId and IHasAenderungSonderlocke for this type.
    /// </summary>
    [Table("tblTuerkomponenten")]
    public class Tuerkomponente : BaseDataFields,
                                  ITuerkomponenteVersionInfos,
                                  IOptionalFirmwareversion,
                                  IOptionalHardwareversion,
                                  ITuerkomponenteBatteryInfos,
                                  ITuerkomponentePermanentUnlockingConfig,
                                  IServiceTuerkomponenteOriginalBackupValues,
                                  IHasDataManager<Tuerkomponente>,
                                  IHasFeldsteuerungObjektId<Tuerkomponente>,
                                  IHasAenderungSonderlocke<Tuerkomponente>
    {
        #region general

        /// <summary>
        /// Required long that the change-log helpers below write out as a decimal string. It is
        /// this component's own value, used when the service component link changes, and the
        /// LanbeNex on TouchTerminal is used for terminal changes.
        /// </summary>
        [Required]
        [Column("lanbenex")]
        public long LanbeNex { get; set; }

        /// <summary>
        /// Required, and a non-nullable int, so a new instance holds 0 until it is set.
        /// </summary>
        [Required]
        [Column("komponentenid")]
        public int KomponentenId { get; set; }

        [Column("zusatzkennung")]
        public string? Zusatzkennung { get; set; }

        /// <summary>
        /// Nullable key paired with the Tuer navigation below. The navigation stays null until it
        /// is loaded, so code that only needs the key should read TuerId.
        /// </summary>
        [Column("tuer_id")]
        [ForeignKey(nameof(TuerId))]
        public long? TuerId { get; set; }
        public Tuer? Tuer { get; set; }

        [Column("sicherheitsbereich")]
        public byte Sicherheitsbereich { get; set; }

        [Column("teilsicherheitsbereich")]
        public byte Teilsicherheitsbereich { get; set; }

        [Column("mandant_id")]
        [ForeignKey(nameof(MandantId))]
        public long? MandantId { get; set; }
        public Mandant? Mandant { get; set; }

        [Column("depot")]
        public bool Depot { get; set; }

        [Column("bemerkungen")]
        public string? Bemerkungen { get; set; }

        /// <summary>
        /// The column stores a nullable enum declared in TuerkomponenteDTO, so entity and DTO share
        /// the same numeric values. The other DTO-typed enum columns in this class work the same
        /// way.
        /// </summary>
        [Column("bauform")]
        public TuerkomponenteDTO.Bauformen? Bauform { get; set; }

        [Column("produktname")]
        public string? Produktname { get; set; }

        [Column("produkttyp")]
        public string? ProduktTyp { get; set; }

        [Column("sonderausfuehrung")]
        public string? Sonderausfuehrung { get; set; }

        /// <summary>
        /// The enum type comes from BatterietypDTO, not from TuerkomponenteDTO like the other enum
        /// columns.
        /// </summary>
        [Column("komponententyp")]
        public BatterietypDTO.ComponentType? KomponentenTyp { get; set; }

        [Column("grafik")]
        public int? Grafik { get; set; }

        [Column("wartungsfrei")]
        public bool? Wartungsfrei { get; set; }

        [Column("vds_komponente")]
        public bool? VdsKomponente { get; set; }

        [Column("ex_komponente")]
        public bool? ExKomponente { get; set; }

        /// <summary>
        /// This initializer and the one for Intervallereignisse only set the values of instances
        /// built in code. When a row is read from the database, the stored values replace them.
        /// </summary>
        [Column("ereignissetransport")]
        public bool EreignisseTransport { get; set; } = true;

        [Column("intervallereignisse")]
        public int Intervallereignisse { get; set; } = 1;

        #region Zkz

        /// <summary>
        /// Nullable key paired with the Kommunikationsgruppe navigation. A null key means no group
        /// is linked.
        /// </summary>
        [Column("kommunikationsgruppe_id")]
        [ForeignKey(nameof(KommunikationsgruppeId))]
        public long? KommunikationsgruppeId { get; set; }
        public Kommunikationsgruppe? Kommunikationsgruppe { get; set; }



        [Column("zkz_id")]
        [ForeignKey("FK_tblTuerkomponenten_tblZkz_zkz_id")]
        public long? ZkzId { get; set; }
        public Zkz? Zkz { get; set; }

        [Column("zkz_modul_adresse")]
        public int? ZkzModulAdresse { get; set; }

        #endregion Zkz

        #endregion general

        #region softwareupdate

        [Column("letzterdownload")]
        public DateTime? Letzterdownload { get; set; }

        [Column("letzterupload")]
        public DateTime? Letzterupload { get; set; }

        [Column("letzter_kontakt")]
        public DateTime? LetzterKontakt { get; set; }

        [Column("letzter_reset_nach_fehler")]
        public DateTime? LetzterResetNachFehler { get; set; }

        #endregion softwareupdate

        #region geometrie

        [Column("laengea")]
        public int? Laengea { get; set; }

        [Column("laengeb")]
        public int? Laengeb { get; set; }

        [Column("faerbung")]
        public string? Faerbung { get; set; }

        #endregion geometrie

        #region betriebsart

        [Column("freigabezeit")]
        public int? Freigabezeit { get; set; }

        [Column("freigabezeit_2")]
        public int? Freigabezeit2 { get; set; }

        [Column("sperrwiederholzeit")]
        public int? Sperrwiederholzeit { get; set; }

        [Column("tueroffenzeit")]
        public int? TuerOffenzeit { get; set; }

        [Column("betriebsart")]
        public TuerkomponenteDTO.Betriebsarten? Betriebsart { get; set; }

        #region DFG und Präsenzsignal

        [Column("dfgpraesenzsignalaktiv")]
        public bool? DfgPraesenzSignalAktiv { get; set; }

        [Column("dfgpraesenzsignalinterval")]
        public int? DfgPraesenzSignalInterval { get; set; }

        [Column("dfgpraesenzabsenzzeit")]
        public int? DfgPraesenzAbsenzzeit { get; set; }

        [Column("dfgpraesenznachlaufzeit")]
        public int? DfgPraesenzNachlaufzeit { get; set; }

        [Column("mitdauerfreigabe")]
        public bool? MitDauerfreigabe { get; set; }

        [Column("artdauerfreigabe")]
        public TuerkomponenteDTO.DauerfreigabeModi? ArtDauerfreigabeCbNr { get; set; }

        [Column("dfgrelativeabschaltzeit")]
        public int? DfgRelativeAbschaltzeit { get; set; }

        /// <summary>
        /// Nullable key of the ZeitprofilHeader that the Zeitprofildauerfreigabe navigation below
        /// points to. The navigation is null until it is loaded.
        /// </summary>
        [Column("zeitprofildauerfreigabe_id")]
        [ForeignKey(nameof(ZeitprofildauerfreigabeId))]
        public long? ZeitprofildauerfreigabeId { get; set; }
        public ZeitprofilHeader? Zeitprofildauerfreigabe { get; set; }

        [Column("mitpraesenzberechtigung")]
        public bool? MitPraesenzberechtigung { get; set; }

        [Column("praesenzzeit")]
        public int? Praesenzzeit { get; set; }

        #endregion DFG und Präsenzsignal

        #region EMA

        [Column("emakomponente")]
        public bool? EmaKomponente { get; set; }

        [Column("emastatus")]
        public int? EmaStatus { get; set; }

        [Column("ema_umschaltmodus")]
        public TuerkomponenteDTO.EmaUmschaltmodus? EmaUmschaltmodusCbNr { get; set; }

        [Column("ema_umschaltzeit")]
        public uint? EmaUmschaltzeitMs { get; set; }

        [Column("ema_pulslaenge")]
        public uint? EmaPulslaengeMs { get; set; }

        [Column("ema_pegel_scharfschaltbereit")]
        public TuerkomponenteDTO.EmaPegelScharfschaltbereit? EmaPegelWennScharfschaltbereitCbNr { get; set; }

        [Column("ema_pegel_scharfgeschaltet")]
        public TuerkomponenteDTO.EmaPegelScharfgeschaltet? EmaPegelWennScharfgeschaltetCbNr { get; set; }

        [Column("ema_pegel_alarm")]
        public TuerkomponenteDTO.EmaPegelAlarm? EmaPegelBeiAlarmCbNr { get; set; }

        [Column("ema_umschaltung_praesenzzeit")]
        public uint? EmaUmschaltungPraesenzzeitMs { get; set; }

        #endregion EMA

        #endregion betriebsart

        #region Ereignismeldungen

        /// <summary>
        /// Starts as false on new instances. Its companion EreignisseAusChange is a non-nullable
        /// DateTime, so it holds DateTime.MinValue until it is set.
        /// </summary>
        [Column("ereignisseaus")]
        public bool EreignisseAus { get; set; } = false;

        [Column("ereignisseaus_change")]
        [FeldAenderungIgnorieren]
        public DateTime EreignisseAusChange { get; set; }

        [Column("ereignisse_buchung_berechtigt")]
        public bool? EreignisseBuchungBerechtigt { get; set; }

        [Column("ereignisse_buchung_unberechtigt")]
        public bool? EreignisseBuchungUnberechtigt { get; set; }

        [Column("ereignisse_system")]
        public bool? EreignisseSystem { get; set; }

        [Column("ereignisse_ueberwachung")]
        public bool? EreignisseUeberwachung { get; set; }
        #endregion Ereignismeldungen

        #region rechte

        [Column("disablegueltigbis")]
        public bool DisableGueltigBis { get; set; }

        [Column("disablegueltigbis_poweradapterschliessung")]
        public bool DisableGueltigBisFuerPoweradapterschliessung { get; set; }

        [Column("defekt")]
        public bool? Defekt { get; set; }

        [Column("aktiv")]
        public bool? Aktiv { get; set; }

        [Column("leuchtringaus")]
        public bool? LeuchtringAus { get; set; }

        [Column("maxofflinetage")]
        public int? MaxOfflineTage { get; set; }

        #endregion rechte

        #region freier Schrankwahl

        /// <summary>
        /// The change-log helpers for FreieSchrankwahlModeCbNr and FreieSchrankwahlDisplayMode
        /// check this flag on the old entity. While it is false there, changes to either mode write
        /// no log entry.
        /// </summary>
        [Column("mitfreierschrankwahl")]
        public bool MitFreierSchrankwahl { get; set; } = false;

        [Column("freieschrankwahlmode")]
        public TuerkomponenteDTO.FreieSchrankwahlModes? FreieSchrankwahlModeCbNr { get; set; }

        [Column("freieschrankwahl_auto_open_or_lock_fixed_time")]
        public TimeOnly? FreieSchrankwahlAutoOpenOrLockFixedTime { get; set; }

        /// <summary>
        /// A ushort limits the stored minute count to 0 through 65535.
        /// </summary>
        [Column("freieschrankwahl_auto_open_or_lock_relative_minutes")]
        public ushort? FreieSchrankwahlAutoOpenOrLockRelativeMinutes { get; set; }

        [Column("freieschrankwahl_display_mode")]
        public TuerkomponenteDTO.FreieSchrankwahlDisplayModes? FreieSchrankwahlDisplayMode { get; set; }

        /// <summary>
        /// A byte limits the interval to 0 through 255.
        /// </summary>
        [Column("freieschrankwahl_display_interval_seconds")]
        public byte? FreieSchrankwahlDisplayIntervalSeconds { get; set; }

        [Column("freieschrankwahl_display_start_time")]
        public TimeOnly? FreieSchrankwahlDisplayStartTime { get; set; }

        [Column("freieschrankwahl_display_stop_time")]
        public TimeOnly? FreieSchrankwahlDisplayStopTime { get; set; }

        #endregion freier Schrankwahl
        #region batterie

        #region konfiguration

        [Column("hotelkomponente")]
        public bool Hotelkomponente { get; set; } = false;

        /// <summary>
        /// The Range check uses doubles and runs only where data-annotation validation is applied.
        /// The uint type alone would allow values above 16777215, which is 2^24 − 1, the largest
        /// 24-bit unsigned value.
        /// </summary>
        [Column("hotelversion")]
        [FeldAenderungIgnorieren]
        [Range(0d, 16777215d)]
        public uint Hotelversion { get; set; }

        [Column("mitbatteriemanagement")]
        public bool? MitBatteriemanagement { get; set; }

        [Column("anzahlschliessungen")]
        [FeldAenderungIgnorieren]
        public uint? Anzahlschliessungen { get; set; }

        [Column("batterietyp_id")]
        [FeldAenderungIgnorieren]
        public long? BatterietypId { get; set; }

        [Column("neue_batterietyp_id")]
        [FeldAenderungIgnorieren]
        public long? NeueBatterietypId { get; set; }

        /// <summary>
        /// Non-nullable enum, so a new instance holds the enum's zero value until it is set.
        /// </summary>
        [Column("batterietyp_update_timing")]
        [FeldAenderungIgnorieren]
        public TuerkomponenteDTO.BatterieTypUpdateTimings BatterieTypUpdateTiming { get; set; }

        [Column("batterierestkapazitaet")]
        [FeldAenderungIgnorieren]
        public int? BatterieRestkapazitaet { get; set; }

        /// <summary>
        /// The property name differs from the column name batteriedatum. Queries in C# use the
        /// property name.
        /// </summary>
        [Column("batteriedatum")]
        [FeldAenderungIgnorieren]
        public DateTime? BatterieLetzterWechsel { get; set; }

        [Column("batterieanzahlschliessungen")]
        [FeldAenderungIgnorieren]
        public uint? Batterieanzahlschliessungen { get; set; }

        #endregion konfiguration

        #region monitoring

        [Column("ipexport")]
        public bool? IPexport { get; set; }

        [Column("statuswechsel")]
        public int? Statuswechsel { get; set; }

        [Column("leserstatus")]
        [FeldAenderungIgnorieren]
        public int? Leserstatus { get; set; }

        [Column("maxoffenzeit")]
        public int? Maxoffenzeit { get; set; }

        #endregion monitoring

        #endregion batterie

        #region versioninfos

        [Column("hardwareversion")]
        public string? Hardwareversion { get; set; }

        [Column("hardwareversion_system_id")]
        [FeldAenderungIgnorieren]
        public int? HardwareversionSystemId { get; set; }

        [Column("hardwareversion_typ_id")]
        [FeldAenderungIgnorieren]
        public int? HardwareversionTypId { get; set; }

        [Column("hardwareversion_iteration")]
        [FeldAenderungIgnorieren]
        public int? HardwareversionIteration { get; set; }

        [Column("firmwareversion")]
        public string? Firmwareversion { get; set; }

        [Column("firmwareversion_major")]
        [FeldAenderungIgnorieren]
        public int? FirmwareversionMajor { get; set; }

        [Column("firmwareversion_minor")]
        [FeldAenderungIgnorieren]
        public int? FirmwareversionMinor { get; set; }

        [Column("firmwareversion_patch")]
        [FeldAenderungIgnorieren]
        public int? FirmwareversionPatch { get; set; }

        [Column("bootloaderversion")]
        public string? Bootloaderversion { get; set; }

        /// <summary>
        /// The columns from here to BootloaderversionSteuereinheit mirror the hardware and firmware
        /// fields above, but belong to the component's control unit.
        /// </summary>
        [Column("lanbenex_steuereinheit")]
        [FeldAenderungIgnorieren]
        public long? LanbeNexSteuereinheit { get; set; }

        [Column("hardwareversion_steuereinheit")]
        [FeldAenderungIgnorieren]
        public string? HardwareversionSteuereinheit { get; set; }

        [Column("hardwareversion_system_id_steuereinheit")]
        [FeldAenderungIgnorieren]
        public int? HardwareversionSystemIdSteuereinheit { get; set; }

        [Column("hardwareversion_typ_id_steuereinheit")]
        [FeldAenderungIgnorieren]
        public int? HardwareversionTypIdSteuereinheit { get; set; }

        [Column("hardwareversion_iteration_steuereinheit")]
        [FeldAenderungIgnorieren]
        public int? HardwareversionIterationSteuereinheit { get; set; }

        [Column("firmwareversion_steuereinheit")]
        [FeldAenderungIgnorieren]
        public string? FirmwareversionSteuereinheit { get; set; }

        [Column("firmwareversion_major_steuereinheit")]
        [FeldAenderungIgnorieren]
        public int? FirmwareversionMajorSteuereinheit { get; set; }

        [Column("firmwareversion_minor_steuereinheit")]
        [FeldAenderungIgnorieren]
        public int? FirmwareversionMinorSteuereinheit { get; set; }

        [Column("firmwareversion_patch_steuereinheit")]
        [FeldAenderungIgnorieren]
        public int? FirmwareversionPatchSteuereinheit { get; set; }

        [Column("bootloaderversion_steuereinheit")]
        public string? BootloaderversionSteuereinheit { get; set; }

        [Column("firmwareupdate_available")]
        [FeldAenderungIgnorieren]
        public bool? FirmwareupdateAvailable { get; set; }

        [Column("aenderungsnummer")]
        public int? Aenderungsnummer { get; set; }

        [Column("funkmodulinformationen")]
        public string? Funkmodulinformationen { get; set; }

        #endregion versioninfos

        #region basismerkmale

        [Column("anzahl_aktoren")]
        public int? AnzahlAktoren { get; set; }

        [Column("anzahl_verwendete_aktoren")]
        public int? AnzahlVerwendeteAktoren { get; set; }

        [Column("mitakustischersignalisierung")]
        public bool? MitAkustischerSignalisierung { get; set; }

        [Column("mitoptischersignalisierung")]
        public bool? MitOptischerSignalisierung { get; set; }

        /// <summary>
        /// das Produkt blueCompact-e hat Optionen in der Steuereinheit einzubauen z.b. für Signalisierung und Relaisboxen
        /// </summary>
        [Column("mitanbindungsteuereinheit")]
        public bool? MitAnbindungSteuereinheit { get; set; }

        [Column("mitrelaisboxen")]
        public bool? MitRelaisboxen { get; set; }

        [Column("mittuerzustandserkennung")]
        public bool? MitTuerzustandserkennung { get; set; }

        [Column("mitfunkvernetzung")]
        public bool? MitFunkvernetzung { get; set; }

        #endregion basismerkmale

        [Column("programZeitZone")]
        public string? ProgrammierteZeitZone { get; set; }

        [Column("letzteSwZeit")]
        public DateTime? LetzteSwZeit { get; set; }

        [Column("letzteFeiertagZeit")]
        public DateTime? LetzteFeiertagZeit { get; set; }

        /// <summary>
        /// Non-nullable long, so a new instance holds 0 until it is set.
        /// </summary>
        [Column("bdeAuftragsnummer")]
        public long BdeAuftragsnummer { get; set; }

        [Column("useKeyUnlockTime")]
        public bool UseKeyUnlockTime { get; set; }

        [Column("onlineKomponente")]
        public bool OnlineKomponente { get; set; }

        [Column("KommunikationsgeraetId")]
        [ForeignKey("kommunikationsgeraet_id")]
        public long? KommunikationsgeraetId { get; set; }
        public Kommunikationsgeraet? Kommunikationsgeraet { get; set; }

        /// <summary>
        /// Non-nullable enum, so a new instance starts at the enum's zero value. RecommendedRepairs
        /// below behaves the same way.
        /// </summary>
        [Column("initialsynchronisierung_status")]
        public TuerkomponenteDTO.InitialsynchronisierungsStatus InitialsynchronisierungStatus { get; set; }

        /// <summary>
        /// NotMapped keeps this list out of the table, so it is never loaded from or saved to the
        /// database. It holds only what code assigns in memory. It has no initializer, so it is
        /// null until assigned.
        /// </summary>
        [NotMapped]
        public List<AktorDTO> AktorenList { get; set; }

        [Column("zutrittAktiv")]
        public bool ZutrittAktiv { get; set; }

        #region Zufallsgenerator

        [Column("batterieverfallszeit")]
        [FeldAenderungIgnorieren]
        public DateTime? BatterieVerfallszeit { get; set; }

        #endregion Zufallsgenerator

        #region OnlineComp

        [Column("installation_side")]
        public string? InstallationSide { get; set; }

        [Column("lanbenex_other_knob")]
        public long? LanbeNexOtherKnob { get; set; }

        [Column("onlineleser_ausfuehrung")]
        public TuerkomponenteDTO.OnlineleserAusfuehrung? OnlineleserAusfuehrungCbNr { get; set; }

        [Column("read_events_polling_delay_ms")]
        public int? ReadEventsPollingDelayMilliseconds { get; set; }

        [Column("session_inactivity_timeout_seconds")]
        public ushort? SessionInactivityTimeoutSeconds { get; set; }
        #endregion OnlineComp
        #region TouchComp

        /// <summary>
        /// Plain nullable key for the TouchTerminal navigation below. A change to it is logged by
        /// GetTouchTerminalIdFeldAenderungsprotokollAsync, which loads this navigation on demand to
        /// read the terminal's LanbeNex.
        /// </summary>
        [Column("touchterminal_id")]
        public long? TouchTerminalId { get; set; }
        [FeldAenderungBezeichnungPrefix("TouchTerminal")]
        public TouchTerminal? TouchTerminal { get; set; }

        #endregion TouchComp
        #region Service

        /// <summary>
        /// Plain id with no navigation property. GetServiceTuerkomponenteIdFeldAenderungsprotokoll
        /// logs only whether this id is added or removed, never the id itself.
        /// </summary>
        [Column("service_tuerkomponente_id")]
        public long? ServiceTuerkomponenteId { get; set; }

        [Column("recommended_repairs")]
        public TuerkomponenteDTO.RecommendedRepair RecommendedRepairs { get; set; }

        [Column("passiv_zylinder")]
        public bool PassivZylinder { get; set; } = false;

        #endregion Service

        #region Permanentöffnung

        /// <summary>
        /// Nullable key paired with the DfgKalender navigation. A null key means no calendar is
        /// linked.
        /// </summary>
        [Column("dfgkalender_id")]
        [ForeignKey(nameof(DfgKalenderId))]
        public long? DfgKalenderId { get; set; }
        public DfgKalender? DfgKalender { get; set; }

        #endregion Permanentöffnung

        #region IHasDataManager implementation

        /// <summary>
        /// Resolves ITuerkomponentenManager from the environment's services on each call and
        /// returns it as the generic IBaseDataManager of this entity. Nothing is cached here.
        /// </summary>
        public static IBaseDataManager<Tuerkomponente> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<ITuerkomponentenManager>();
        #endregion IHasDataManager implementation
        #region IHasFeldsteuerungObjektId
        /// <summary>
        /// Returns a fixed enum member, so every Tuerkomponente maps to the same field-control
        /// object id.
        /// </summary>
        public static FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => FeldsteuerungDTO.FeldsteuerungObjektId.Tuerkomponente;
        #endregion
        #region GetFeldAenderungsprotokoll
        /// <summary>
        /// Dispatches on the changed property's name, compared against nameof of the property. Only
        /// the TouchTerminalId branch is awaited, because only that branch may load data. Every
        /// other property name gives OptionalResult.NoResult rather than a log entry. Each helper's
        /// nullable FeldAenderungsprotokoll is converted into the OptionalResult the switch
        /// returns.
        /// </summary>
        public static async Task<OptionalResult<FeldAenderungsprotokoll>> GetFeldAenderungsprotokollAsync(IApiEnvironment apiEnvironment, Tuerkomponente? alteEntity, Tuerkomponente? neueEntity, string propertyName)
            => propertyName switch
            {
                nameof(FreieSchrankwahlDisplayMode) => GetFreieSchrankwahlDisplayModeFeldAenderungsprotokoll(alteEntity, neueEntity),
                nameof(FreieSchrankwahlModeCbNr) => GetFreieSchrankwahlModeFeldAenderungsprotokoll(alteEntity, neueEntity),
                nameof(TouchTerminalId) => await GetTouchTerminalIdFeldAenderungsprotokollAsync(apiEnvironment, alteEntity, neueEntity),
                nameof(ServiceTuerkomponenteId) => GetServiceTuerkomponenteIdFeldAenderungsprotokoll(alteEntity, neueEntity),
                _ => OptionalResult.NoResult<FeldAenderungsprotokoll>(),
            };

        /// <summary>
        /// Builds the log entry for a changed display mode. The D format writes the enum's numeric
        /// value, not its member name.
        /// </summary>
        private static FeldAenderungsprotokoll? GetFreieSchrankwahlDisplayModeFeldAenderungsprotokoll(Tuerkomponente? alteEntity, Tuerkomponente? neueEntity)
        {
            // GetValueOrDefault turns a null mode into the enum's zero value, so a change from
            // null to the zero member counts as no change. Example: with the flag set on the old
            // entity, a change from value 1 to value 2 logs WertAlt "1" and WertNeu "2". If the
            // feature is switched on in the same update, the old flag is false and nothing is
            // logged.
            if (alteEntity.MitFreierSchrankwahl
                && alteEntity.FreieSchrankwahlDisplayMode.GetValueOrDefault() != neueEntity.FreieSchrankwahlDisplayMode.GetValueOrDefault())
            {
                // If exactly one side is null and the other is non-zero, interpolating the null
                // side gives an empty string, not null.
                return new FeldAenderungsprotokoll
                {
                    FeldBezeichnung = nameof(FreieSchrankwahlDisplayMode),
                    WertAlt = $"{alteEntity.FreieSchrankwahlDisplayMode:D}",
                    WertNeu = $"{neueEntity.FreieSchrankwahlDisplayMode:D}"
                };
            }

            // A null result means this property change produces no log entry.
            return null;
        }

        /// <summary>
        /// Works like the display-mode helper, but for FreieSchrankwahlModeCbNr. It also checks the
        /// old entity's MitFreierSchrankwahl flag and treats null as the enum's zero value.
        /// </summary>
        private static FeldAenderungsprotokoll? GetFreieSchrankwahlModeFeldAenderungsprotokoll(Tuerkomponente? alteEntity, Tuerkomponente? neueEntity)
        {
            if (alteEntity.MitFreierSchrankwahl
                && alteEntity.FreieSchrankwahlModeCbNr.GetValueOrDefault() != neueEntity.FreieSchrankwahlModeCbNr.GetValueOrDefault())
            {

                // Both values are written as numbers with the D format, for example WertAlt "0"
                // and WertNeu "3" for a change from the zero member to the member with value 3.
                return new FeldAenderungsprotokoll
                {
                    FeldBezeichnung = nameof(FreieSchrankwahlModeCbNr),
                    WertAlt = $"{alteEntity.FreieSchrankwahlModeCbNr:D}",
                    WertNeu = $"{neueEntity.FreieSchrankwahlModeCbNr:D}"
                };
            }

            return null;
        }

        /// <summary>
        /// Logs a terminal change by the terminals' LanbeNex values, not by their keys. It may load
        /// the TouchTerminal navigation of either entity before comparing them.
        /// </summary>
        private static async Task<FeldAenderungsprotokoll?> GetTouchTerminalIdFeldAenderungsprotokollAsync(IApiEnvironment apiEnvironment, Tuerkomponente? alteEntity, Tuerkomponente? neueEntity)
        {
            // The keys are compared first, so an unchanged key, including null on both sides,
            // returns at once without any database access.
            if (alteEntity.TouchTerminalId == neueEntity.TouchTerminalId)
            {
                return null;
            }

            // Loads the navigation only when a key is set but the navigation is not yet present,
            // so an already loaded terminal is not fetched again. This must happen before LanbeNex
            // is read, or an unloaded navigation would look like no terminal.
            if (alteEntity?.TouchTerminalId != null && alteEntity.TouchTerminal == null)
            {
                await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(alteEntity, tk => tk.TouchTerminal);
            }

            // Same load step for the new entity. Example: a key change from null to 12 skips the
            // old side and loads only terminal 12.
            if (neueEntity?.TouchTerminalId != null && neueEntity.TouchTerminal == null)
            {
                await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(neueEntity, tk => tk.TouchTerminal);
            }

            // The log records the terminals' WHUIds instead of their database ids. If both ids
            // point to terminals with the same LanbeNex, no entry is written.
            var alteLANBENEX = alteEntity.TouchTerminal?.LanbeNex;
            var neueLANBENEX = neueEntity.TouchTerminal?.LanbeNex;
            // Compares nullable longs. Two nulls are equal, and a null against a number counts as
            // a change.
            if (alteLANBENEX == neueLANBENEX)
            {
                return null;
            }

            // For example, a change from a terminal with LanbeNex 4711 to no terminal gives WertAlt
            // "4711" and WertNeu null. A missing terminal is written as null, not as an empty
            // string.
            return new FeldAenderungsprotokoll
            {
                FeldBezeichnung = "TouchTerminalLanbeNex",
                WertAlt = alteLANBENEX != null ? $"{alteLANBENEX:D}" : null,
                WertNeu = neueLANBENEX != null ? $"{neueLANBENEX:D}" : null
            };
        }

        /// <summary>
        /// Logs only whether a service component link is added or removed. In both cases the value
        /// written is this component's own LanbeNex.
        /// </summary>
        private static FeldAenderungsprotokoll? GetServiceTuerkomponenteIdFeldAenderungsprotokoll(Tuerkomponente? alteEntity, Tuerkomponente? neueEntity)
        {
            // Equal ids, including both null, produce no entry.
            if (alteEntity.ServiceTuerkomponenteId == neueEntity.ServiceTuerkomponenteId)
            {
                return null;
            }

            // Hier speichern wir die LanbeNex der Servicekomponente (neue bzw. alte) nicht, da der Wert bei einem Restore nicht mwehr verfügbar ist
            if (alteEntity.ServiceTuerkomponenteId == null
                && neueEntity.ServiceTuerkomponenteId != null)
            {
                // The logged value is this component's own LanbeNex. The service component's LanbeNex is
                // not used. For example, a component with LanbeNex 1234 that gets a service component
                // logs WertAlt null and WertNeu "1234".
                return new FeldAenderungsprotokoll
                {
                    FeldBezeichnung = "TuerkomponenteServicekomponenteLanbeNex",
                    WertAlt = null,
                    WertNeu = $"{neueEntity.LanbeNex:D}"
                };
            }

            // Runs only when the link existed before and is gone now. Together with the case
            // above, this covers every transition between null and non-null.
            if (alteEntity.ServiceTuerkomponenteId != null
                && neueEntity.ServiceTuerkomponenteId == null)
            {
                // Removing the service component logs this component's own LanbeNex as the old value
                // and null as the new value.
                return new FeldAenderungsprotokoll
                {
                    FeldBezeichnung = "TuerkomponenteServicekomponenteLanbeNex",
                    WertAlt = $"{alteEntity.LanbeNex:D}",
                    WertNeu = null
                };
            }

            // Reached when both ids are set but differ. Switching from one service component to
            // another therefore writes no log entry.
            return null;
        }
        #endregion GetFeldAenderungsprotokoll

    }
}
