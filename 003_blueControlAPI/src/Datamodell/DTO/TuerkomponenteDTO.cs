using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// This is a data object for a single lock or reader. Nullable properties mean "not supplied"
/// rather than "false" or "0". The translation methods map enums to localized text and return an
/// empty string when nothing can be translated.
/// </summary>
public class TuerkomponenteDTO : BaseDataFieldsDTO, ITuerkomponenteVersionInfos, IOptionalFirmwareversion, IOptionalHardwareversion, ITuerkomponentePermanentUnlockingConfig, IHydrateableTuerkomponenteDTO
{
    #region Properties

    /// <summary>
    /// Betriebsart der Komponente (Standard, Präsenzberechtigung, EMA)
    /// </summary>
    #nullable enable
    public Betriebsarten? Betriebsart { get; set; } = Betriebsarten.Standard;

    /// <summary>
    /// Aktiver Flag der Komponente
    /// </summary>
    #nullable enable
    public bool? Aktiv { get; set; } = true;

    /// <summary>
    /// Server-ID der Komponente
    /// <para>Pflichtfeld</para>
    /// </summary>
    [Required]
    public long LanbeNex { get; set; }

    /// <summary>
    /// Komponenten-ID der Komponente.
    /// <para>Pflichtfeld</para>
    /// </summary>
    [Required]
    public int KomponentenId { get; set; }

    /// <summary>
    /// Zusatzkennung der Komponente
    /// </summary>
    public string? Zusatzkennung { get; set; }

    /// <summary>
    /// Datensatz-ID der verbundenen Tür
    /// </summary>
    #nullable enable
    public long? TuerId { get; set; }

    /// <summary>
    /// Türnummer der Tür die der Komponente zugewiesen ist
    /// </summary>
    #nullable enable
    public int? Tuernummer { get; set; }

    /// <summary>
    /// Türname der Tür die der Komponente zugewiesen ist
    /// </summary>
    public string? Tuername { get; set; }
    
    /// <summary>
    /// Nutzte Pin-Funktion
    /// </summary>
    public bool MitPinFunktion { get; set; }

    /// <summary>
    /// Datensatz-ID der verbundenen Türgruppe. Die ID ist dabei nie NULL, wenn die Tür auch einer Türgruppe zugeordnet ist
    /// </summary>
    #nullable enable
    public long? TuergruppeId { get; set; }

    /// <summary>
    /// Sicherheitsbereich der Komponente
    /// </summary>
    public byte Sicherheitsbereich { get; set; }

    /// <summary>
    /// Teilsicherheitsbereich der Komponente
    /// </summary>
    public byte Teilsicherheitsbereich { get; set; }

    /// <summary>
    /// Datensatz-ID des verbundenen Standorts
    /// </summary>
    #nullable enable
    public long? StandortId { get; set; }

    /// <summary>
    /// Datensatz-ID des verbundenen Mandanten
    /// </summary>
    #nullable enable
    public long? MandantId { get; set; }

    /// <summary>
    /// Definiert ob eine Komponente im Depot ist
    /// </summary>
    public bool Depot { get; set; }

    /// <summary>
    /// Bemerkungen zur Komponente
    /// </summary>
    public string? Bemerkungen { get; set; }

    /// <summary>
    /// Bezeichnung des Produktes
    /// </summary>
    public string? Produktname { get; set; }

    /// <summary>
    /// Unter Produktyp wird der String aus ProduktName abgelegt, weil die ProduktName-Datenbank-Spalte Grenzen hat, aber der Name aus der WHU größer sein kann
    /// </summary>
    public string ProduktTyp { get; set; } = "";

    /// <summary>
    /// Sonderausführung dieser Tuerkomponente (von der WHU)
    /// Die Sonderausführung besteht aus 2 Stellen:
    /// - Stelle 1: Bereich
    /// - Stelle 2: Lfd Nr
    /// 
    /// z.B. 12: Bereich 1, Sonderausführung Nr.2
    /// </summary>
    public string Sonderausfuehrung { get; set; } = "";

    /// <summary>
    /// Bauform der Komponente
    /// </summary>
    #nullable enable
    public Bauformen? Bauform { get; set; }

    /// <summary>
    /// Definiert ob es sich um eine VDS Komponente handelt
    /// </summary>
    #nullable enable
    public bool? VdsKomponente { get; set; }

    /// <summary>
    /// Definiert ob es sich um eine Ex Komponente handelt
    /// </summary>
    #nullable enable
    public bool? ExKomponente { get; set; }

    /// <summary>
    /// Schließzylinderlänge der Innenseite
    /// </summary>
    #nullable enable
    public int? Laengea { get; set; }

    /// <summary>
    /// Schließzylinderlänge der Außenseite
    /// </summary>
    #nullable enable
    public int? Laengeb { get; set; }

    /// <summary>
    /// Passiver Zylinder der Komponente
    /// </summary>
    public bool PassivZylinder { get; set; }

    /// <summary>
    /// Färbung der Komponente als Hex
    /// </summary>
    public string? Faerbung { get; set; }

    /// <summary>
    /// Freigabezeit der Komponente
    /// </summary>
    #nullable enable
    public int? Freigabezeit { get; set; }

    /// <summary>
    /// Zweite Freigabezeit der Komponente
    /// </summary>
    #nullable enable
    public int? Freigabezeit2 { get; set; }

    /// <summary>
    /// Die Wiederholzeit der Komponente
    /// </summary>
    #nullable enable
    public int? Sperrwiederholzeit { get; set; }

    /// <summary>
    /// Enthält die Türöffnungszeit der Schließkomponente. Die Einheit der Zeit hängt
    /// vom Komponententyp ab (Minuten bei Sesam, Fingerprint; Sekunden bei ZKZ).
    /// 
    /// Wird auch als Kanalfreigabezeit für ZKZ verwendet
    /// </summary>
    #nullable enable
    public int? TuerOffenzeit { get; set; }

    /// <summary>
    /// DFG-Praesenz-Signal aktiv
    /// </summary>
    #nullable enable
    public bool? DfgPraesenzSignalAktiv { get; set; }

    /// <summary>
    /// Das DFG-Praesenz-Signal-Interval
    /// </summary>
    #nullable enable
    public int? DfgPraesenzSignalInterval { get; set; }

    /// <summary>
    /// Gibt an, wie lange das Signal noch auf durchgeschaltet bleibt, nachdem es nach DfgPraesenzSignalInterval
    /// abgesenkt wurde. Wird in Minuten angenommen.
    /// </summary>
    #nullable enable
    public int? DfgPraesenzAbsenzzeit { get; set; }

    /// <summary>
    /// Das DFG-Praesenz-Signal-Nachlaufzeit
    /// </summary>
    #nullable enable
    public int? DfgPraesenzNachlaufzeit { get; set; }

    /// <summary>
    /// Definiert ob die Komponente eine Dauerfreigabe besitzt
    /// </summary>
    #nullable enable
    public bool? MitDauerfreigabe { get; set; }

    /// <summary>
    /// Die Art der Dauerfreigabe
    /// </summary>
    #nullable enable
    public DauerfreigabeModi? ArtDauerfreigabeCbNr { get; set; }

    /// <summary>
    /// Wenn die Komponente mit dem DFG-Modus <see cref="DauerfreigabeModi.AutoAusRelativ"/> konfiguriert ist, definiert
    /// dieser Wert die Zeit in der eine Tuere offen ist.
    /// </summary>
    #nullable enable
    public int? DfgRelativeAbschaltzeit { get; set; }

    /// <summary>
    /// Datensatz-Id des zugewiesene Dauerfreigabekalender {@link
    /// DfgKalender}
    /// </summary>
    #nullable enable
    public long? ZeitprofildauerfreigabeId { get; set; }

    #nullable enable
    /// <summary>
    /// When this is null, presence authorization is treated as not configured. The operating mode
    /// Praesenzberechtigung is held separately in Betriebsart.
    /// </summary>
    public bool? MitPraesenzberechtigung { get; set; }

    #nullable enable
    /// <summary>
    /// For the Standard and EMA operating modes,
    /// DefaultValues.PraesenzzeitBeiBetriebsartStandardOderEmaSekunden (1 second) is defined as the
    /// default.
    /// </summary>
    public int? Praesenzzeit { get; set; }

    /// <summary>
    /// Servicekomponente
    /// </summary>
    public bool Servicekomponente { get; set; }

    /// <summary>
    /// EMA-Komponente
    /// </summary>
    #nullable enable
    public bool? EmaKomponente { get; set; }

    /// <summary>
    /// Status Präsenzanforderung des Schlosses
    /// </summary>
    #nullable enable
    public int? EmaStatus { get; set; }

    /// <summary>
    /// Umschaltmodus der EMA
    /// </summary>
    #nullable enable
    public EmaUmschaltmodus? EmaUmschaltmodusCbNr { get; set; }

    /// <summary>
    /// Umschaltzeit der EMA
    /// </summary>
    #nullable enable
    public uint? EmaUmschaltzeitMs { get; set; }

    /// <summary>
    /// Pulslänge der EMA
    /// </summary>
    #nullable enable
    public uint? EmaPulslaengeMs { get; set; }

    /// <summary>
    /// Pegel in scharfgeschaltetem Zustand der EMA
    /// </summary>
    #nullable enable
    public EmaPegelScharfschaltbereit? EmaPegelWennScharfschaltbereitCbNr { get; set; }

    /// <summary>
    /// Pegel in scharfgeschaltetem Zustand der EMA
    /// </summary>
    #nullable enable
    public EmaPegelScharfgeschaltet? EmaPegelWennScharfgeschaltetCbNr { get; set; }

    /// <summary>
    /// Pegel bei Alarm der EMA
    /// </summary>
    #nullable enable
    public EmaPegelAlarm? EmaPegelBeiAlarmCbNr { get; set; }

    /// <summary>
    /// Umschaltzeit bei Alarm der EMA
    /// </summary>
    #nullable enable
    public uint? EmaUmschaltungPraesenzzeitMs { get; set; }

    /// <summary>
    /// Gibt an, ob keine Ereignisse von der Tür gelesen werden dürfen
    /// </summary>
    #nullable enable
    public bool EreignisseAus { get; set; }

    /// <summary>
    /// Gibt an, ob die Komponente Ereignisse des Typs "Buchung Berechtigt" liefert
    /// </summary>
    #nullable enable
    public bool? EreignisseBuchungBerechtigt { get; set; }

    /// <summary>
    /// Gibt an, ob die Komponente Ereignisse des Typs "Buchung Unberechtigt" liefert
    /// </summary>
    #nullable enable
    public bool? EreignisseBuchungUnberechtigt { get; set; }

    /// <summary>
    /// Gibt an, ob die Komponente Ereignisse des Typs "Systemereignisse" liefert
    /// </summary>
    #nullable enable
    public bool? EreignisseSystem { get; set; }

    /// <summary>
    /// Gibt an, ob die Komponente Ereignisse des Typs "Überwachungsereignisse" liefert
    /// </summary>
    #nullable enable
    public bool? EreignisseUeberwachung { get; set; }

    /// <summary>
    /// Gibt an, ob die Komponente Ereignisse des Typs "Transportereignisse" liefert
    /// </summary>
    public bool EreignisseTransport { get; set; } = true;

    /// <summary>
    /// Gibt an, ob ein Unlock-Ende gesetzt wird.
    /// </summary>
    public bool DisableGueltigBis { get; set; }

    /// <summary>
    /// Gibt an, ob ein Unlock-Ende gesetzt wird.
    /// </summary>
    public bool DisableGueltigBisFuerPoweradapterschliessung { get; set; }

    /// <summary>
    /// Ob die Komponente defekt ist
    /// </summary>
    #nullable enable
    public bool? Defekt { get; set; }

    /// <summary>
    /// Indicates whether the Component supports the "Free Locker Selection" feature
    /// </summary>
    public bool MitFreierSchrankwahl { get; set; }

    /// <summary>
    /// The currently configured mode for the "Free Locker Selection" feature. Is null if there is no data yet (eg
    /// the components communication device hasn't connected since the last update to the free-locker-selection config).
    /// </summary>
    public FreieSchrankwahlModes? FreieSchrankwahlModeCbNr { get; set; }

    /// <summary>
    /// If FreieSchrankwahlMode is one of <see cref="FreieSchrankwahlModes.AutoOpenFixedTime"/> or <see cref="FreieSchrankwahlModes.AutoLockFixedTime"/>: the TimeOnly value that is configured. Otherwise null.
    /// </summary>
    public TimeOnly? FreieSchrankwahlAutoOpenOrLockFixedTime { get; set; }

    /// <summary>
    /// If FreieSchrankwahlMode is one of <see cref="FreieSchrankwahlModes.AutoOpenRelativeTime"/> or <see cref="FreieSchrankwahlModes.AutoLockRelativeTime"/>: the time after which an auto open / auto lock should happen
    /// after a lock was occupied. Otherwise null.
    /// </summary>
    public ushort? FreieSchrankwahlAutoOpenOrLockRelativeMinutes { get; set; }
    
    /// <summary>
    /// The configured display mode for occupied lockers.
    /// If this mode is set to something other than <see cref="FreieSchrankwahlDisplayModes.Disabled"/>, then a lock will show a message about if it is occupied or not based on which mode and interval is configured.
    /// </summary>
    public FreieSchrankwahlDisplayModes? FreieSchrankwahlDisplayMode { get; set; }

    /// <summary>
    /// The interval in seconds in which an occupied lock will change the message between occupied and free.
    /// The messages will be shown in all communication languages supported by the lock, e.g. German
    /// and English and randomly be alternated between these languages.
    /// </summary>
    public byte? FreieSchrankwahlDisplayIntervalSeconds { get; set; }

    /// <summary>
    /// The start time at which the interval defined in <see cref="FreieSchrankwahlDisplayIntervalSeconds"/> should be activated. Displays the configured thing
    /// outside of this config value.
    /// </summary>
    public TimeOnly? FreieSchrankwahlDisplayStartTime { get; set; }

    /// <summary>
    /// The stop time at which the interval defined in <see cref="FreieSchrankwahlDisplayIntervalSeconds"/> should stop. After this time the component will show the opposite message of what is configured.
    /// E.g. if the <see cref="FreieSchrankwahlDisplayStartTime"/> is crossed we show for example occupied messages, when we cross this value we show free messages instead.
    /// </summary>
    public TimeOnly? FreieSchrankwahlDisplayStopTime { get; set; }

    /// <summary>
    /// Is this a HotelKomponente
    /// </summary>
    public bool Hotelkomponente { get; set; } = false;

    /// <summary>
    /// Version of the hotelkompoentne;
    /// </summary>
    [Range(0d, 0xffffff)]
    public uint Hotelversion { get; set; }

    /// <summary>
    /// Batteriemanagement aktiv
    /// </summary>
    #nullable enable
    public bool? MitBatteriemanagement { get; set; }

    /// <summary>
    /// Anzahl der Schließungen
    /// </summary>
    #nullable enable
    public uint? Anzahlschliessungen { get; set; }

    /// <summary>
    /// Datensatz-ID des Batterietyps
    /// </summary>
    #nullable enable
    public long? BatterietypId { get; set; }

    /// <summary>
    /// Zeitpunkt des letzten Batteriewechsels
    /// </summary>
    #nullable enable
    public DateTime? BatterieLetzterWechsel { get; set; }

    /// <summary>
    /// Bootloader-Version
    /// </summary>
    public string? Bootloaderversion { get; set; }

    /// <summary>
    /// Hardwareversion
    /// </summary>
    public string? Hardwareversion { get; set; }

    /// <summary>
    /// Hardwareversion: SystemId
    /// </summary>
    #nullable enable
    public int? HardwareversionSystemId { get; set; }

    /// <summary>
    /// Hardwareversion: TypId
    /// </summary>
    #nullable enable
    public int? HardwareversionTypId { get; set; }

    /// <summary>
    /// Hardwareversion: Iteration
    /// </summary>
    #nullable enable
    public int? HardwareversionIteration { get; set; }

    /// <summary>
    /// Firmwareversion
    /// </summary>
    public string? Firmwareversion { get; set; }

    /// <summary>
    /// Firmwareversion: Major
    /// </summary>
    #nullable enable
    public int? FirmwareversionMajor { get; set; }

    /// <summary>
    /// Firmwareversion: Minor
    /// </summary>
    #nullable enable
    public int? FirmwareversionMinor { get; set; }

    /// <summary>
    /// Firmwareversion: Patch
    /// </summary>
    #nullable enable
    public int? FirmwareversionPatch { get; set; }

    /// <summary>
    /// Available Firmware (NodeApi.GetSuggestedFirmwareUpdate) of the same kind as this
    /// component != FirmwareversionMajor.x.y (maj/min/patch). Updated daily by job.
    /// </summary>
    #nullable enable
    public bool? FirmwareupdateAvailable { get; set; }
    
    /// <summary>
    /// Steuereinheit gepaart: Ja / Nein
    /// </summary>
    #nullable enable
    public bool? MitAnbindungSteuereinheit { get; set; }


    /// <summary>
    /// Server ID der verlinkten Steuereinheit
    /// </summary>
    #nullable enable
    public long? LanbeNexSteuereinheit { get; set; }

    /// <summary>
    /// Hardwareversion der verlinkten Steuereinheit
    /// (device.hardwareVersion, intern: Tuerkomponenten.Hardwareversion_Text)
    /// </summary>
    public string? HardwareversionSteuereinheit { get; set; }

    /// <summary>
    /// Hardwareversion: SystemId
    /// </summary>
    #nullable enable
    public int? HardwareversionSystemIdSteuereinheit { get; set; }

    /// <summary>
    /// Hardwareversion: TypId
    /// </summary>
    #nullable enable
    public int? HardwareversionTypIdSteuereinheit { get; set; }

    /// <summary>
    /// Hardwareversion: Iteration
    /// </summary>
    #nullable enable
    public int? HardwareversionIterationSteuereinheit { get; set; }

    /// <summary>
    /// Firmwareversion der verlinkten Steuereinheit
    /// (device.firmwareVersion, intern: Tuerkomponenten.Firmwareversion_Text)
    /// </summary>
    public string? FirmwareversionSteuereinheit { get; set; }

    /// <summary>
    /// Firmwareversion: Major
    /// </summary>
    #nullable enable
    public int? FirmwareversionMajorSteuereinheit { get; set; }

    /// <summary>
    /// Firmwareversion: Minor
    /// </summary>
    #nullable enable
    public int? FirmwareversionMinorSteuereinheit { get; set; }

    /// <summary>
    /// Firmwareversion: Patch
    /// </summary>
    #nullable enable
    public int? FirmwareversionPatchSteuereinheit { get; set; }

    /// <summary>
    /// Bootloader-Version der verlinkten Steuereinheit
    /// (device.bootloaderVersion / deviceBootloaderVersion, intern: Tuerkomponenten.Bootloaderversion)
    /// </summary>
    public string? BootloaderversionSteuereinheit { get; set; }

    /// <summary>
    /// Letzte SW-Zeit
    /// </summary>
    #nullable enable
    public DateTime? LetzteSwZeit { get; set; }

    /// <summary>
    /// Letzte Feiertagzeit
    /// </summary>
    #nullable enable
    public DateTime? LetzteFeiertagZeit { get; set; }

    /// <summary>
    /// Liste der Schlossaktoren dieser Komponente (Aktualisierung durch den Inventory-Job).
    /// </summary>
    #nullable enable
    public List<AktorDTO>? AktorenList { get; set; }
    
    /// <summary>
    /// Anzahl Aktoren
    /// </summary>
    #nullable enable
    public int? AnzahlAktoren { get; set; }

    /// <summary>
    /// Anzahl genutzter Aktoren
    /// </summary>
    #nullable enable
    public int? AnzahlVerwendeteAktoren { get; set; }

    /// <summary>
    /// Türzustandserkennung vorhanden
    /// </summary>
    #nullable enable
    public bool? MitTuerzustandserkennung { get; set; }

    /// <summary>
    /// Funkvernetzung aktiv
    /// </summary>
    #nullable enable
    public bool? MitFunkvernetzung { get; set; }

    /// <summary>
    /// Akustische Signalisierung vorhanden
    /// </summary>
    #nullable enable
    public bool? MitAkustischerSignalisierung { get; set; }

    /// <summary>
    /// Optische Signalisierung vorhanden
    /// </summary>
    #nullable enable
    public bool? MitOptischerSignalisierung { get; set; }

    #nullable enable
    /// <summary>
    /// This is non-nullable and false by default, so a DTO without this field keeps the normal
    /// unlock time.
    /// </summary>
    public bool UseKeyUnlockTime { get; set; }

    /// <summary>
    /// Maximal zwischen 2 Kommunikationen zu erwartende Offlinezeit in Tagen
    /// </summary>
    [Range(0, 31)]
    #nullable enable
    public int? MaxOfflineTage { get; set; } = 30;

    /// <summary>
    /// Tür mit der die Schließkomponente verknüpft ist
    /// </summary>
    #nullable enable
    public TuerDTO? Tuer { get; set; }

    /// <summary>
    /// Handelt es sich um eine Online-Schließkomponente
    /// </summary>
    public bool OnlineKomponente { get; set; }
    
    /// <summary>
    /// Datensatz Id des Kommunikationsgeräts mit dem die Komponente verknüpft ist
    /// </summary>
    #nullable enable
    public long? KommunikationsgeraetId { get; set; }

    /// <summary>
    /// Wird gesetzt, wenn das InitialInventory noch ausgeführt wird. Ist das Inventory nicht möglich liegt der Status im Fehlerbereich.
    /// </summary>
    public InitialsynchronisierungsStatus InitialsynchronisierungStatus { get; set; }

    /// <summary>
    /// Datensatz Id der Zutrittskontrolle
    /// </summary>
    #nullable enable
    public long? ZkzId { get; set; }

    /// <summary>
    /// Die ZKZ
    /// </summary>
    public ZkzKurzDTO? Zkz { get; set; }
    
    /// <summary>
    /// Modul Adresse an Zutrittskontrolle
    /// </summary>
    public int? ZkzModulAdresse { get; set; }

    /// <summary>
    /// Zutritt aktiv
    /// </summary>
    public bool ZutrittAktiv { get; set; }
    
    /// <summary>
    /// Typ der Komponente
    /// </summary>
    public BatterietypDTO.ComponentType KomponentenTyp { get; set; }

    /// <summary>
    /// Verfallszeit der Batterie
    /// </summary>
    #nullable enable
    public DateTime? BatterieVerfallszeit { get; set; }

    /// <summary>
    /// Anzahl der Schließungen der aktuellen Batterie
    /// </summary>
    #nullable enable
    public uint? Batterieanzahlschliessungen { get; set; }

    /// <summary>
    /// Einbauseite der Schließkomponente
    /// </summary>
    public string? InstallationSide { get; set; }

    /// <summary>
    /// Server-ID der aktuell verlinkten Schließkomponente
    /// </summary>
    #nullable enable
    public long? LanbeNexOtherKnob { get; set; }

    /// <summary>
    /// Geschätzte Restkapazität der Batterie laut tabellenbasierter Schätzung [Ah]
    /// </summary>
    #nullable enable
    public int? BatterieRestkapazitaet { get; set; }

    /// <summary>
    /// Innenwiderstand der Batterie zeigt, dass Batterietausch dringend notwendig (siehe NodeApi.BatteryInformationStruct2.internalResistanceBad)
    /// </summary>
    public bool BatterieInnenwiderstandKritisch { get; set; }

    /// <summary>
    /// Batterie-Zertifikat ist abgelaufen (siehe NodeApi.BatteryInformationStruct2.lifeTimeExceeded)
    /// </summary>
    public bool BatterieLebensdauerUeberschritten { get; set; }

    /// <summary>
    /// Die berechnete Restkapazität der Batterie ist negativ. (siehe NodeApi.BatteryInformationStruct2.remainingCapacityBad)
    /// </summary>
    public bool BatterieKapazitaetVerbraucht { get; set; }

    /// <summary>
    /// Zeitpunkt, an dem das letzte Batterieereignis (Bootup, Battery-LED-on, o.ä...) stattgefunden hat [lokale Serverzeit]
    /// </summary>
    #nullable enable
    public DateTime? BatterieLetztesEreignis { get; set; }

    /// <summary>
    /// Verzögerung beim Abfragen der Ereignisse in Millisekunden
    /// </summary>
    #nullable enable
    public int? ReadEventsPollingDelayMilliseconds { get; set; }

    /// <summary>
    /// Ausführung der Online-Komponente (nur gültig wenn es sich um einen Onlineleser handelt)
    /// </summary>
    #nullable enable
    public OnlineleserAusfuehrung? OnlineleserAusfuehrungCbNr { get; set; }

    /// <summary>
    /// Das TouchTerminal
    /// </summary>
    #nullable enable
    public TouchTerminalDTO? TouchTerminal { get; set; }

    /// <summary>
    /// Datensatz-ID Verweis auf ein {@link TouchTerminal} Objekt bzw. den DB-Datensatz
    /// </summary>
    #nullable enable
    public long? TouchTerminalId { get; set; }

    /// <summary>
    /// Das Dfg Kalender
    /// </summary>
    public DfgKalenderDTO? DfgKalender { get; set; }

    /// <summary>
    /// DfgKalender DatensatzID
    /// </summary>
    #nullable enable
    public long? DfgKalenderId { get; set; }

    /// <summary>
    /// Definiert ob die Komponente an ein Touch Terminal angebunden ist
    /// </summary>
    public bool MitAnbindungTouchTerminal { get; set; }

    /// <summary>
    /// Gibt an, ob der Komponente ein Touch Terminal zugewiesen ist
    /// </summary>
    public bool TouchTerminalAngebunden => TouchTerminalId.HasValue;

    /// <summary>
    /// Empfohlene Wartungsarbeiten
    /// </summary>
    public RecommendedRepair RecommendedRepairs { get; set; }
    #endregion

    /// <summary>
    /// Batteriewechselinformation
    /// </summary>
    /// <param name="BatteryTypeId">Batterietyp</param>
    /// <param name="TableVersion">tabellenbasierte Schätzung Version</param>
    public record BatteryChangeInfo(int BatteryTypeId, int TableVersion);

    /// <summary>
    /// Schließungen und Batterienutzung
    /// </summary>
    /// <param name="EventTime">Zeit</param>
    /// <param name="EventType">TU - Transport Unlock / R - Request Time / KB - Key Blocked / TF - Tap forgotten / V - Valid / P - Pulling / L - Lock / K - Keyinserted / U - Unlock</param>
    /// <param name="Restkapazitaet">Restkapazitaet</param>
    /// <param name="BatterieStatus">Batteriestatus</param>
    /// <param name="NumberOfAccessAttempts">Anzahl Schließversuche</param>
    /// <param name="NumberOfAccessAttemptsSinceLastBatteryChange">Anzahl Schließversuche seitdem letztem Wechsel</param>
    /// <param name="BatteryChangeInfo">Batteriewechselinformation</param>
    public record SchliessungenUndBatterieNutzung(DateTime EventTime, TuerkomponentenSchliessungenHistorieDTO.EventTypen EventType, int Restkapazitaet, TuerkomponenteDTO.BatterieStatus BatterieStatus, uint NumberOfAccessAttempts, uint NumberOfAccessAttemptsSinceLastBatteryChange, TuerkomponenteDTO.BatteryChangeInfo BatteryChangeInfo = null);

    #region Nested Types
    /// <summary>
    /// Enum für die Darstellung des Batteriestatus
    /// </summary>
    public enum BatterieStatus
    {
        /// <summary>
        /// Numbering starts at 1, so a default-initialized value of 0 matches no named status.
        /// </summary>
        Voll = 1,
        FastVoll = 2,
        HalbVoll = 3,
        FastLeer = 4,
        Leer = 5
    }

    /// <summary>
    /// Enum für mögliche Komponentenarten
    /// </summary>
    public enum OnlineTuerkomponentenArt : int
    {
        /// <summary>
        /// Onlineleser für Schlossysteme
        /// </summary>
        Onlineleser = 1,
        /// <summary>
        /// Ikonenleser: Touch Terminal (WICHTIG: OnlineTuerkomponentenArt.ITM ist der interne Name
        /// der im gesamten System verwendet wird. Die kundenseitige Bezeichnung ist TOUCH-TERMINAL</summary>
        ITM = 2,
        /// <summary>
        /// Timeaccess Panel: LED-Display - ITM2
        /// <para><b>(Obsolet, wird nicht mehr verwendet.)</b></para>
        /// </summary>
        TAP = 3,
        /// <summary>
        /// Türüberwachungssensor
        /// </summary>
        Tuerueberwachung = 4,
        /// <summary>
        /// Ein Sensor für Bewegungsmelder der an einen Schlossautomaten angeschlossen wird.
        /// </summary>
        Relaisbox = 5,
        /// <summary>
        /// Onlineleser der einen Display hat
        /// </summary>
        OnlineleserMitDisplay = 6,
        /// <summary>
        /// Onlineleser mit Pinterminal (LCD Tasten)
        /// </summary>
        OnlineleserMitPinTerminal = 7,
        /// <summary>
        /// Onlineleser mit Touchterminal.
        /// <b>Achtung die Ausführung bezieht sich auf die Ausführung in blueControl und nicht nur direkt auf die NFC-Ausführung.</b>
        /// </summary>
        OnlineleserMitTouchTerminal = 8
    }

    /// <summary>
    /// Enum für die Darstellung der Bauformen
    /// </summary>
    public enum Bauformen 
    {
        /// <summary>
        /// The value 8 is intentionally skipped, and existing numbers must stay fixed because they
        /// are stored values.
        /// </summary>
        Undefiniert = 0,
        Zylinder = 1,
        Doppelknaufzylinder = 2,
        Vorhaengeschloss = 3,
        Moebelschloss = 4,
        Beschlag = 5,
        Offlineleser = 6,
        Onlineleser = 7,
        Aufbuchleser = 9,
        Zkz = 10,
        ZkzIoModul = 11,
        TouchTerminal = 12,
        ReglerAnzeige = 13,
        FreigabeAnzeige = 14,
        MdeS = 15,
        MdeRs = 16,
        MdeWs = 17,
        MdeEs = 18,
        ZkH5SS = 19,
        Mechanisch = 20,
        InnenGMS = 21
    }

    /// <summary>
    /// Enum für die Darstellung der Betriebsarten
    /// </summary>
    public enum Betriebsarten 
    {
        /// <summary>
        /// The default of the Betriebsart property is Standard = 0, which is also the zero value of
        /// the enum.
        /// </summary>
        Standard = 0,
        Praesenzberechtigung = 1,
        EmaBerechtigung = 2
    }

    /// <summary>
    /// Enum für die Darstellung der Dauerfreigabe-Modi
    /// </summary>
    public enum DauerfreigabeModi : byte
    {
        /// <summary>
        /// The members have implicit byte values starting at 0 in declaration order, so Deaktiviert
        /// = 0 and AutoAusRelativ = 8. Insert new members only at the end so that stored values
        /// keep their meaning.
        /// </summary>
        Deaktiviert,
        ManuellEinManuellAusSchlBerech,
        ManuellEinManuellAusUneinge,
        AutoEinAutoAusKeinManuell,
        AutoEinAutoAusManuellDfgZp,
        AutoEinAutoAusManuellSchlBerech,
        AutoAusManuellEinManuellDfgZp,
        AutoAusManuellEinManuellSchlBerech,
        AutoAusRelativ,
        Praesenzdauerfreigabe,
        DauerfreigabeEmA
    }

    /// <summary>
    /// Enum für die Darstellung der EMA-Umschaltmodi
    /// </summary>
    public enum EmaUmschaltmodus
    {
        /// <summary>
        /// Statisch = 0 and Puls = 1. The default lives in DefaultValues.EmaUmschaltmodusCbNr
        /// rather than in the enum's zero value.
        /// </summary>
        Statisch,
        Puls
    }

    /// <summary>
    /// Enum für die Darstellung des Pegels beim Scharfschalten
    /// </summary>
    public enum EmaPegelScharfschaltbereit
    {
        /// <summary>
        /// Low = 0 and High = 1. The default in DefaultValues is Low.
        /// </summary>
        Low,
        High,
        NoChange
    }

    /// <summary>
    /// Enum für die Darstellung des Pegels beim Gescharfgeschaltet
    /// </summary>
    public enum EmaPegelScharfgeschaltet
    {
        /// <summary>
        /// Low = 0 and High = 1. The default in DefaultValues is High, unlike the other two level
        /// settings.
        /// </summary>
        Low,
        High
    }

    /// <summary>
    /// Enum für die Darstellung des Pegels beim Alarm
    /// </summary>
    public enum EmaPegelAlarm
    {
        /// <summary>
        /// Low = 0 and High = 1. The default in DefaultValues is Low.
        /// </summary>
        Low,
        High,
        NoChange
    }

    /// <summary>
    /// The mode of the "Free Locker selection" feature.
    /// </summary>
    public enum FreieSchrankwahlModes : byte
    {
        /// <summary>
        /// Only Disabled is numbered explicitly. The rest count on from it, so Standard = 1 through
        /// AutoLockFixedTime = 5, and reordering would change stored values.
        /// </summary>
        Disabled = 0,
        Standard,
        AutoOpenRelativeTime, 
        AutoOpenFixedTime,
        AutoLockRelativeTime,
        AutoLockFixedTime
    }


    /// <summary>
    /// The mode of the "Free Locker selection" feature when displaying the messages that indicate occupation.
    /// </summary>
    public enum FreieSchrankwahlDisplayModes : byte
    {
       /// <summary>
       /// The values are implicit: Disabled = 0, Occupied = 1, Free = 2, OccupiedAndFree = 3.
       /// </summary>
       Disabled,
       Occupied,
       Free,
       /// <summary>
       /// The display will be alternated between free and occupied messages.
       /// </summary>
       OccupiedAndFree
    }

    /// <summary>
    /// Enum für die Darstellung des Latch-Batterie Update Status
    /// </summary>
    public enum BatterieTypUpdateTimings : byte
    {
        /// <summary>
        /// The explicit values 0 to 3 are ordered by increasing urgency of the update.
        /// </summary>
        KeinUpdateVorhanden = 0,
        KeinUpdateNoetig = 1,
        UpdateBeiNaechsterGelegenheit = 2,
        SofortigesUpdateNoetig = 3
    }


    /// <summary>
    /// Enum für die Darstellung der Flags der empfohlenen Reparaturen der Tuerkomponenten.
    /// </summary>
    [Flags]
    public enum RecommendedRepair
    {
        /// <summary>
        /// This is a flags enum, so each new repair must take its own bit, such as 0b0010 or
        /// 0b0100. Ok = 0 means no flag is set.
        /// </summary>
        Ok = 0,
        AktorConfigDef = 0b0001
    }

    #endregion

    /// <summary>
    /// Returns the localization key for a build type, not translated text. An empty string means
    /// there is no key, both for Undefiniert and for null or numeric values outside the enum, so
    /// callers must check for empty before looking the key up.
    /// </summary>
    public static string GetTranslationKeyForBauform(Bauformen? bauform)
    {
        // A null build type falls through to the default arm and yields an empty key, just like
        // Undefiniert.
        return bauform switch
        {
            Bauformen.Undefiniert => string.Empty,
            Bauformen.Zylinder => L10n.Zylinder,
            Bauformen.Doppelknaufzylinder => L10n.Doppelknaufzylinder,
            Bauformen.Vorhaengeschloss => L10n.Vorhaengeschloss,
            Bauformen.Moebelschloss => L10n.Moebelschloss,
            Bauformen.Beschlag => L10n.Beschlag,
            Bauformen.Offlineleser => L10n.Offlineleser,
            Bauformen.Onlineleser => L10n.Onlineleser,
            Bauformen.Aufbuchleser => L10n.Aufbuchleser,
            Bauformen.Zkz => L10n.ZKZ,
            Bauformen.ZkzIoModul => L10n.ZkzIoModul,
            Bauformen.TouchTerminal => L10n.TouchTerminal,
            _ => string.Empty
        };
    }
    /// <summary>
    /// Übersetzt eine Bauform mit dem Localizer.
    /// </summary>
    /// <param name="bauform">Zu übersetzende Bauform.</param>
    /// <param name="loc">Localizer.</param>
    /// <returns>Übersetzte Bauform.</returns>
    public static string BauformUebersetzen(Bauformen? bauform, IStringLocalizer<L10n> loc)
    {
        // The empty-key check must come before the lookup, so that Undefiniert or null yields an
        // empty string rather than a localizer lookup of an empty key.
        var key = GetTranslationKeyForBauform(bauform);
        if (string.IsNullOrEmpty(key))
            return string.Empty;

        // By this point the key is non-empty, so only known build types reach the localizer.
        return loc.ValueForKey(key);
    }

    /// <summary>
    /// Any mode outside the listed members, including null, falls back to the "Deaktiviert" text.
    /// As a result, a missing mode is displayed exactly like an explicitly disabled one.
    /// </summary>
    public static string DauerfreigabeModusUebersetzen(DauerfreigabeModi? dauerfreigabeModus, IStringLocalizer<L10n> loc)
    {
        // Each DFGModeN key follows the enum order: mode 1 is ManuellEinManuellAusSchlBerech (byte
        // value 1), up to mode 9 Praesenzdauerfreigabe (byte value 9). If members are inserted
        // into DauerfreigabeModi, this mapping and the stored byte values shift.
        return dauerfreigabeModus switch
        {
            DauerfreigabeModi.Deaktiviert => loc.ValueForKey(L10n.Deaktiviert),
            DauerfreigabeModi.ManuellEinManuellAusSchlBerech => loc.ValueForKey(L10n.DFGMode1),
            DauerfreigabeModi.ManuellEinManuellAusUneinge => loc.ValueForKey(L10n.DFGMode2),
            DauerfreigabeModi.AutoEinAutoAusKeinManuell => loc.ValueForKey(L10n.DFGMode3),
            DauerfreigabeModi.AutoEinAutoAusManuellDfgZp => loc.ValueForKey(L10n.DFGMode4),
            DauerfreigabeModi.AutoEinAutoAusManuellSchlBerech => loc.ValueForKey(L10n.DFGMode5),
            DauerfreigabeModi.AutoAusManuellEinManuellDfgZp => loc.ValueForKey(L10n.DFGMode6),
            DauerfreigabeModi.AutoAusManuellEinManuellSchlBerech => loc.ValueForKey(L10n.DFGMode7),
            DauerfreigabeModi.AutoAusRelativ => loc.ValueForKey(L10n.DFGMode8),
            DauerfreigabeModi.Praesenzdauerfreigabe => loc.ValueForKey(L10n.DFGMode9),
            _ => loc.ValueForKey(L10n.Deaktiviert)
        };
    }

    /// <summary>
    /// These are compile-time constants used as defaults. The properties themselves are nullable
    /// and start as null, so these values are not applied automatically to a new DTO. The EMA times
    /// are in milliseconds, for example a 5000 ms switching time with a 2000 ms pulse.
    /// </summary>
    public struct DefaultValues
    {
        /// <summary>
        /// Standardmäßiger EMA-Umschaltmodus.
        /// </summary>
        public const EmaUmschaltmodus EmaUmschaltmodusCbNr = EmaUmschaltmodus.Puls;

        /// <summary>
        /// Standardmäßige EMA-Umschaltzeit in Millisekunden.
        /// </summary>
        public const uint EmaUmschaltzeitMs = 5000;

        /// <summary>
        /// Standardmäßige EMA-Pulslänge in Millisekunden.
        /// </summary>
        public const uint EmaPulslaengeMs = 2000;

        /// <summary>
        /// Pegel, wenn die EMA scharfgeschaltet werden kann.
        /// </summary>
        public const EmaPegelScharfschaltbereit EmaPegelWennScharfschaltbereitCbNr = EmaPegelScharfschaltbereit.Low;

        /// <summary>
        /// Pegel, wenn die EMA scharfgeschaltet ist.
        /// </summary>
        public const EmaPegelScharfgeschaltet EmaPegelWennScharfgeschaltetCbNr = EmaPegelScharfgeschaltet.High;

        /// <summary>
        /// Pegel, wenn ein Alarm ausgelöst wird.
        /// </summary>
        public const EmaPegelAlarm EmaPegelBeiAlarmCbNr = EmaPegelAlarm.Low;

        /// <summary>
        /// Standardmäßige EMA-Umschaltzeit bei Präsenz in Millisekunden.
        /// </summary>
        public const uint EmaUmschaltungPraesenzzeitMs = 3000;

        /// <summary>
        /// Präsenzzeit in Sekunden (Standard oder EMA-Typ).
        /// </summary>
        public const int PraesenzzeitBeiBetriebsartStandardOderEmaSekunden = 1;

        /// <summary>
        /// TAP-Offline in Tagen.
        /// </summary>
        public const int TapOfflineTage = 30;
    }

    /// <summary>
    /// Ughh 90s-style manuelles pflegen von IDs um abwärtskompatibel zum blc-File-format zu bleiben.
    /// </summary>
    public enum FeldId : ushort
    {
        /// <summary>
        /// These numeric values are persisted field identifiers in the blc file format, so an
        /// existing member must never be renumbered or reused. New fields take the next free
        /// number, which after Hotelkomponente is 52; reordering members is harmless only because
        /// every value is written explicitly.
        /// </summary>
        Auswahl = 0,
        Bauform = 1,
        LANBENEX=2,
        Zusatzkennung=3,
        Tuername=4,
        Bemerkungen=5,
        Defekt=6,
        /// <summary>
        /// This refers to the computed TouchTerminalAngebunden property, which is derived from
        /// TouchTerminalId and has no stored value of its own.
        /// </summary>
        TouchTerminalAngebunden=7,
        Depot=8,
        Produktname=9,
        Laengea=10,
        Laengeb=11,
        Faerbung=12,
        Freigabezeit=13,
        ArtDauerfreigabe=14,
        ZeitprofilDauerfreigabe=15,
        AnzahlSchliessungen=16,
        Batterietyp=17,
        BatterieRestkapazitaet=18,
        BatterieLetztesEreignis=19,
        BatterieLetzterWechsel=20,
        BatterieVerfallszeit=21,
        BatterieAnzahlSchliessungen=22,
        Firmwareversion=23,
        Firmwareupdate=24,
        DisableGueltigBis=25,
        EreignisseAus=26,
        DfgRelativeAbschaltzeit=27,
        AnzahlVerwendeteAktoren=28,
        Praesenzzeit=29,
        Betriebsart=30,
        DfgPraesenzSignalAktiv=31,
        DfgPraesenzNachlaufzeit=32,
        VdsKomponente=33,
        ExKomponente=34,
        MitFreierSchrankwahl=35,
        FreieSchrankwahlMode=36,
        Bezeichnung=37,
        Konfiguration=38,
        Offlinezeit=39,
        Aenderungsdatum=40,
        Erstellt=41,
        TouchTerminalAnzeigesprache=42,
        TouchTerminalDoorType=43,
        FreieSchrankwahlAutoOpenOrLockFixedTime=44,
        FreieSchrankwahlAutoOpenOrLockRelativeMinutes=45,
        FreieSchrankwahlDisplayMode=46,
        FreieSchrankwahlDisplayIntervalSeconds=47,
        /// <summary>
        /// This identifier stands for the start/stop time pair FreieSchrankwahlDisplayStartTime and
        /// FreieSchrankwahlDisplayStopTime as a single field, so both properties share one field
        /// id.
        /// </summary>
        FreieSchrankwahlDisplayFixedTimeRange=48,
        Servicekomponente=49,
        PassivZylinder=50,
        Hotelkomponente=51
    }

    /// <summary>
    /// Übersetzt einen Freie-Schrankwahl-Modus mit dem Localizer.
    /// </summary>
    /// <param name="freieSchrankwahlModus">Zu übersetzender Modus.</param>
    /// <param name="loc">Localizer.</param>
    /// <returns>Übersetzter Modus.</returns>
    public static string FreieSchrankwahlModusUebersetzen(FreieSchrankwahlModes? freieSchrankwahlModus,
        IStringLocalizer<L10n> loc)
    {
        // Unlike the Dauerfreigabe translation, null or an unknown value here yields an empty
        // string instead of the "Disabled" text, so "no data yet" stays distinguishable from an
        // explicit Disabled.
        return freieSchrankwahlModus switch
        {
            FreieSchrankwahlModes.Disabled => loc.ValueForKey(L10n.FreieSchrankwahlMode.Disabled),
            FreieSchrankwahlModes.Standard => loc.ValueForKey(L10n.FreieSchrankwahlMode.Standard),
            FreieSchrankwahlModes.AutoOpenRelativeTime => loc.ValueForKey(L10n.FreieSchrankwahlMode.AutoOpenRelativeTime),
            FreieSchrankwahlModes.AutoOpenFixedTime => loc.ValueForKey(L10n.FreieSchrankwahlMode.AutoOpenFixedTime),
            FreieSchrankwahlModes.AutoLockRelativeTime => loc.ValueForKey(L10n.FreieSchrankwahlMode.AutoLockRelativeTime),
            FreieSchrankwahlModes.AutoLockFixedTime => loc.ValueForKey(L10n.FreieSchrankwahlMode.AutoLockFixedTime),
            _ => ""
        };
    }

    /// <summary>
    /// Übersetzt einen Freie-Schrankwahl-Anzeigemodus mit dem Localizer.
    /// </summary>
    /// <param name="modus">Zu übersetzender Anzeigemodus.</param>
    /// <param name="loc">Localizer.</param>
    /// <returns>Übersetzter Anzeigemodus.</returns>
    public static string FreieSchrankwahlDisplayModeUebersetzen(FreieSchrankwahlDisplayModes? modus,
        IStringLocalizer<L10n> loc)
    {
        // Null or an unknown display mode yields an empty string, and only the four listed modes
        // have a translation.
        return modus switch
        {
            FreieSchrankwahlDisplayModes.Disabled => loc.ValueForKey(L10n.FreieSchrankwahlDisplayMode.Disabled),
            FreieSchrankwahlDisplayModes.Occupied => loc.ValueForKey(L10n.FreieSchrankwahlDisplayMode.Occupied),
            FreieSchrankwahlDisplayModes.Free => loc.ValueForKey(L10n.FreieSchrankwahlDisplayMode.Free),
            FreieSchrankwahlDisplayModes.OccupiedAndFree => loc.ValueForKey(L10n.FreieSchrankwahlDisplayMode.OccupiedAndFree),
            _ => ""
        };
    }


    /// <summary>
    /// None = 0 is the default for a new DTO, so a component counts as "nothing planned" until the
    /// status is set explicitly.
    /// </summary>
    public enum InitialsynchronisierungsStatus
    {
        /// <summary>
        /// Nichts geplant.
        /// </summary>
        None,
        /// <summary>
        /// Die Initialsynchronisierung ist geplant aber noch nicht erfolgreich.
        /// </summary>
        Scheduled,
        /// <summary>
        /// Die Initialsynchronisierung ist abgeschlossen.
        /// </summary>
        Done,
        Pending
    }

    /// <summary>
    /// MaximaleVerfuegbarkeit = 0, Normal = 1 and MaximaleBatterieausnutzung = 2, in order of
    /// increasing battery use before a warning is raised.
    /// </summary>
    public enum WarnLevel
    {
        /// <summary>
        /// Die Komponente ist auf maximale Verfügbarkeit ausgelegt.
        /// Die Komponente wird in den letzten Kapazitätsphasen nur noch selten verwendet. Es wird
        /// von Anfang an eine höhere Batterie-Restkapazität reserviert, damit bei einem Ausfall
        /// die Batterie möglichst schnell gewechselt werden kann. Bei einem Batteriewechselstatus
        /// "Sofort" bedeutet, die Komponente ist nur noch für einen Batteriewechsel zu gebrauchen.
        /// Bei der Einstellung "keine Meldung" wird nur bei leerer Batterie gewarnt, bei "Spätestens"
        /// wird auch schon bei der vorhergehenden Kapazitätsstufe gewarnt.
        /// </summary>
        MaximaleVerfuegbarkeit,
        /// <summary>
        /// This is the middle level between maximum availability and maximum battery use.
        /// </summary>
        Normal,
        /// <summary>
        /// Die Komponente ist auf maximale Batterieausnutzung ausgelegt.
        /// Es wird die Batterie-Restkapazität sehr genau einzuschätzen versucht und die
        /// Lebensdauer-Warnung wird immer mehr als eine Konsumkapazitätsstufe verwendet.
        /// </summary>
        MaximaleBatterieausnutzung
    }

    /// <summary>
    /// This is only meaningful for online readers. The values are implicit, 0 to 3 in declaration
    /// order.
    /// </summary>
    public enum OnlineleserAusfuehrung
    {
        /// <summary>
        /// Standard = 0 is the zero value, so an unset value reads as a plain online reader.
        /// </summary>
        Standard,
        MitDisplay,
        MitPinTerminal,
        MitTouchTerminal,
    }


    /// <summary>
    /// These are filter parameters for the component list. Empty lists and null values mean the
    /// filter is not applied, since every list starts out empty.
    /// </summary>
    public class ListQueryParameters : PagingQueryParameters
    {
        /// <summary>
        /// The empty string overrides the base value and means no explicit sort field was given.
        /// </summary>
        public override string SortBy { get; set; } = "";
        public List<long> Tueren { get; set; } = [];
        public List<long> Mandanten { get; set; } = [];
        public long? Mandant { get; set; }
        public List<Bauformen> Bauformen { get; set; } = [];
        /// <summary>
        /// This is a list of long values rather than a bool, as is Defekt below, so the filter can
        /// select several states at once.
        /// </summary>
        public List<long> Depot { get; set; } = [];
        public List<long> Defekt { get; set; } = [];
        /// <summary>
        /// Null leaves this filter off. true or false selects components with or without a repair
        /// recommendation.
        /// </summary>
        public bool? AnyRecommendedRepair { get; set; }
        /// <summary>
        /// An empty string means there is no text filter.
        /// </summary>
        public string FilterText { get; set; } = "";
        /// <summary>
        /// The actor list is loaded by default and has to be switched off explicitly to keep the
        /// result lighter.
        /// </summary>
        public bool WithActorList { get; set; } = true;
        public bool? ZutrittAktiv { get; set; }
        public bool? OnlineKomponente { get; set; }
        public List<long> Kommunikationsgeraete { get; set; } = [];
        public List<long> ZkzIds { get; set; } = [];
        /// <summary>
        /// The entries are flag values of RecommendedRepair. Ok = 0 sets no bit and so cannot be
        /// combined with other flags.
        /// </summary>
        public List<RecommendedRepair> RecommendedRepairs { get; set; } = [];
        public List<long> DfgKalender { get; set; } = [];
    }
}
