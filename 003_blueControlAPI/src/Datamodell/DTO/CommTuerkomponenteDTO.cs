/*
 * Carries a door component's configuration, version strings, battery state and actuator list as
 * one mutable object that implements ITuerkomponenteBatteryInfos. It holds no logic, so any rule
 * about which combinations of values are valid lives in the code that fills or reads it. Most
 * string members start as empty strings rather than null. Nullable members stay null until they
 * are assigned.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.WhComm;


namespace blueControlAPI.Datamodell.DTO;


/// <summary>
/// Die DTO kann an WH-Wago-Komponenten gesendet werden.
/// </summary>
public class CommTuerkomponenteDTO : ITuerkomponenteBatteryInfos
{
    public long LanbeNex { get; set; }


    public int KomponentenId { get; set; }


    public string? Bemerkungen { get; set; }


    /// <summary>
    /// Initialized with null!, which only silences nullable warnings: the value really is null
    /// until a caller assigns it, so readers must not assume it is set.
    /// </summary>
    public string Produktname { get; set; } = null!;


    public TuerkomponenteDTO.Bauformen Bauform { get; set; }


    public bool VdsKomponente { get; set; }


    public bool ExKomponente { get; set; }


    public int Laengea { get; set; }


    public int Laengeb { get; set; }


    public int Freigabezeit { get; set; }


    public int Freigabezeit2 { get; set; }


    public bool MitDauerfreigabe { get; set; }


    public bool MitPraesenzberechtigung { get; set; }


    public string Zusatzkennung { get; set; } = "";


    public string Faerbung { get; set; } = "";


    public string Hardwareversion { get; set; } = "";


    /// <summary>
    /// Kann Platzhalter in Form von verschiedenen Zeichen enthalten.
    /// </summary>
    public string Firmwareversion { get; set; } = "";


    public bool EmaKomponente { get; set; }


    public TuerkomponenteDTO.EmaUmschaltmodus? EmaUmschaltmodusCbNr { get; set; }


    /// <summary>
    /// Nullable like the other EMA settings, so null (no value given) stays distinguishable from an
    /// explicit 0 ms.
    /// </summary>
    public uint? EmaUmschaltzeitMs { get; set; }


    public uint? EmaPulslaengeMs { get; set; }


    public TuerkomponenteDTO.EmaPegelScharfschaltbereit? EmaPegelWennScharfschaltbereitCbNr { get; set; }


    public TuerkomponenteDTO.EmaPegelScharfgeschaltet? EmaPegelWennScharfgeschaltetCbNr { get; set; }


    /// <summary>
    /// The explicit = null matches the default that the other nullable members get implicitly; it
    /// changes nothing.
    /// </summary>
    public TuerkomponenteDTO.EmaPegelAlarm? EmaPegelBeiAlarmCbNr { get; set; } = null;


    public uint? EmaUmschaltungPraesenzzeitMs { get; set; }


    public bool DisableGueltigBis { get; set; }


    public bool MitFreierSchrankwahl { get; set; }


    public TuerkomponenteDTO.FreieSchrankwahlModes? FreieSchrankwahlModeCbNr { get; set; }


    public TimeOnly? FreieSchrankwahlAutoOpenOrLockFixedTime { get; set; }


    public ushort? FreieSchrankwahlAutoOpenOrLockRelativeMinutes { get; set; }


    public TuerkomponenteDTO.FreieSchrankwahlDisplayModes? FreieSchrankwahlDisplayMode { get; set; }


    /// <summary>
    /// A byte, so the interval can only hold 0 through 255 seconds; larger values cannot be stored
    /// here.
    /// </summary>
    public byte? FreieSchrankwahlDisplayIntervalSeconds { get; set; }


    public TimeOnly? FreieSchrankwahlDisplayStartTime { get; set; }


    public TimeOnly? FreieSchrankwahlDisplayStopTime { get; set; }


    public bool Hotelkomponente { get; set; }


    public uint Hotelversion { get; set; }


    public bool MitBatteriemanagement { get; set; }


    public uint Anzahlschliessungen { get; set; }


    public long? BatterietypId { get; set; }


    public int? BatterieRestkapazitaet { get; set; }


    public uint Batterieanzahlschliessungen { get; set; }


    public bool MitAnbindungSteuereinheit { get; set; }


    public bool MitAnbindungPINTerminal { get; set; }


    public int AnzahlAktoren { get; set; }


    public int AnzahlVerwendeteAktoren { get; set; }


    public bool MitTuerzustandserkennung { get; set; }


    public bool MitFunkvernetzung { get; set; }


    public bool MitAkustischerSignalisierung { get; set; }


    public bool MitOptischerSignalisierung { get; set; }


    public BatterietypDTO.ComponentType KomponentenTyp { get; set; }


    public bool MitRelaisboxen { get; set; }


    /// <summary>
    /// Platzhalter von <see cref="WhActions.BYTE_NULL"/> = 255.
    /// </summary>
    public byte Sicherheitsbereich { get; set; }


    /// <summary>
    /// Platzhalter von <see cref="WhActions.BYTE_NULL"/> = 255.
    /// </summary>
    public byte Teilsicherheitsbereich { get; set; }


    /// <summary>
    /// Declared nullable but defaulted to an empty string, so null appears here only if a caller
    /// assigns it explicitly; the same holds for the nullable version strings below.
    /// </summary>
    public string? ProduktTyp { get; set; } = "";


    public string? Sonderausfuehrung { get; set; } = "";


    public bool UseKeyUnlockTime { get; set; }


    public DateTime? BatterieLetzterWechsel { get; set; }


    public DateTime? BatterieVerfallszeit { get; set; }


    public string? Bootloaderversion { get; set; } = "";


    public string? HardwareversionSteuereinheit { get; set; } = "";


    public string? FirmwareversionSteuereinheit { get; set; } = "";


    public string? BootloaderversionSteuereinheit { get; set; } = "";


    /// <summary>
    /// Unlike the nullable strings above, these four members have no initializer and start as null.
    /// </summary>
    public string? InstallationSide { get; set; }
    public long? LanbeNexOtherKnob { get; set; }
    public long? LanbeNexSteuereinheit { get; set; }
    public string? Anlagennummer { get; set; }


    public bool Servicekomponente { get; set; }


    /// <summary>
    /// The 2 is only the initial capacity: the list starts empty and grows past two entries if more
    /// are added, and its count is not checked against AnzahlAktoren.
    /// </summary>
    public List<AktorDTO> AktorenList { get; set; } = new(2);


    public bool PassivZylinder { get; set; }
}
