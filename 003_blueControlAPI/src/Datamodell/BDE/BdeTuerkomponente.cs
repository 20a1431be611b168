using blueControlAPI.Datamodell.DTO;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.BDE
{
    #region BDE
    /// <summary>
    /// Auflistung der Komponenten die im JALSATIA für die Berechtigungen benötigt werden.
    /// </summary>
    /// <remarks>
    /// In dieser Liste befinden sich nur Komponenten im Zusammenhang mit den Berechtigungen im BDE. Es findet später eine Übernahme in die ZK Datenbank statt.
    /// </remarks>
    public class BdeTuerkomponente
    {
        /// <summary>
        /// Enthält die Nummer von LANBENEX. Die Zahl ist im 1. Byte codiert.
        /// </summary>
        [JsonPropertyName("lanbenex")]
        [JsonRequired]
        public long LANBENEX { get; set; }

        /// <summary>
        /// Enthält die Nummer von LANBENEX2. Die Zahl ist im 2. Byte codiert.
        /// </summary>
        [JsonPropertyName("lanbenex2")]
        public long LANBENEX2 { get; set; }
        /// <summary>
        /// Enthält die Nummer für LANBENEX3. Die Zahl ist im 3. Byte codiert
        /// </summary>
        [JsonPropertyName("lanbenex3")]
        public long LANBENEX3 { get; set; }
        /// <summary>
        /// Enthält die Nummer für LANBENEX4. Die Zahl ist im 4. Byte codiert.
        /// </summary>
        [JsonPropertyName("lanbenex4")]
        public long LANBENEX4 { get; set; }
        /// <summary>
        /// Gibt die Bauform der Komponente sowie des Endknotens als Komponente an.
        /// </summary>
        [JsonPropertyName("bauform")]
        public TuerkomponenteDTO.Bauformen Bauform { get; set; }

        /// <summary>
        /// Angabe des Produktnames der Komponente
        /// </summary>
        [JsonPropertyName("produktname")]
        public string? Produktname { get; set; }

        /// <summary>
        /// Angabe des verbauten Funkmodules
        /// </summary>
        /// <remarks>
        /// Gültige Werte sind: BluePort 868 MHz, LoRa 868 MHz und BPMCXX
        /// </remarks>
        [JsonPropertyName("funkmodulInfo")]
        public string? FunkmodulInfo { get; set; }

        /// <summary>
        /// Gibt den Sicherheitsbereich der Komponente an.
        /// </summary>
        /// <returns>Ganzzahliger Wert für den Sicherheitsbereich der Komponnente (1 - 32)</returns>
        [JsonPropertyName("sicherheitsbereich")]
        public int Sicherheitsbereich { get; set; }
        /// <summary>
        /// Gibt den zugehörigen Teilsicherheitsbereich der Komponente an.
        /// </summary>
        /// <remarks>Diese Property gehört zu <see cref="Sicherheitsbereich" /></remarks>
        [JsonPropertyName("teilsicherheitsbereich")]
        public int Teilsicherheitsbereich { get; set; }

        /// <summary>
        /// Gibt die MAC-Adresse der Komponente an.
        /// </summary>
        [JsonPropertyName("macAdresse")]
        public string? MacAdresse { get; set; }
        /// <summary>
        /// Gibt an, ob die Komponente im DHCP - Modus betrieben wird.
        /// </summary>
        [JsonPropertyName("dhcp")]
        public bool DHCP { get; set; }

        /// <summary>
        /// Enthält als Char String alle von der Komponente angeschlossenen Aktoren/ZK-Knoten
        /// </summary>
        /// <remarks>Derzeit wird hier ein char string mit max. 3 Einträgen im Format ZK0_ZK1_ZK2 hinterlegt.
        /// Die ZK-Knoten werden durch einen _ getrennt</remarks>
        [JsonPropertyName("aktorIds")]
        public string AktorIds { get; set; }

        /// <summary>
        /// Gibt die Anzahl der angeschlossenen Aktoren an
        /// </summary>
        [JsonPropertyName("anzahlAktoren")]
        public int AnzahlAktoren { get; set; }

        /// <summary>
        /// Komponente meldet akustische Signale
        /// </summary>
        [JsonPropertyName("akustischeSignalisierung")]
        public bool AkustischeSignalisierung { get; set; }

        /// <summary>
        /// Komponente hat optische Rückmeldungen
        /// </summary>
        [JsonPropertyName("optischeSignalisierung")]
        public bool OptischeSignalisierung { get; set; }

        /// <summary>
        /// Komponente ist an eine Steuereinheit angebunden
        /// </summary>
        /// <remarks>Erfordert Funkmodul</remarks>
        [JsonPropertyName("anbindungSteuereinheit")]
        public bool AnbindungSteuereinheit { get; set; }

        /// <summary>
        /// Enthält Flag für PIN-Terminal
        /// </summary>
        [JsonPropertyName("anbindungPinTerminal")]
        public bool AnbindungPinTerminal { get; set; }

        /// <summary>
        /// Mit Pin-Terminal = initiale Anzahl von Zugangsvorgängen wird beim Befüllen der Datenbank festgelegt.
        /// </summary>
        [JsonPropertyName("withpinterminal")]
        public bool MitPinTerminal { get; set; }

        /// <summary>
        /// Enthält Flag, ob Aktoren/ZK-Knoten an einem EMA angebunden sind.
        /// </summary>
        [JsonPropertyName("anbindungEma")]
        public bool AnbindungEMA { get; set; }
        /// <summary>
        /// Enthält Flag, ob an der Komponente Relaisboxen angebunden sind
        /// </summary>
        [JsonPropertyName("anbindungRelaisboxen")]
        public bool AnbindungRelaisboxen { get; set; }

        /// <summary>
        /// Enthält eine Angabe für eine Dauerfreigabe
        /// </summary>
        [JsonPropertyName("dauerfreigabe")]
        public bool Dauerfreigabe { get; set; }
        /// <summary>
        /// Enthält eine Angabe für eine Präsenzberechtigung
        /// </summary>
        [JsonPropertyName("praesenzberechtigung")]
        public bool Praesenzberechtigung { get; set; }

        /// <summary>
        /// Enthält Flag, ob es sich bei der Komponente um einen Zutritskontrollschrank handelt
        /// </summary>
        [JsonPropertyName("freieSchrankwahl")]
        public bool FreieSchrankwahl { get; set; }

        /// <summary>
        /// Enthält Flag, ob die Türzustandserkennung aktiviert ist.
        /// </summary>
        [JsonPropertyName("tuerzustandserkennung")]
        public bool Tuerzustandserkennung { get; set; }
        /// <summary>
        /// Gibt Auskunft, ob die Komponente im Funkverbund eingesetzt wird
        /// </summary>
        [JsonPropertyName("funkvernetzung")]
        public bool Funkvernetzung { get; set; }
        /// <summary>
        /// Batteriemanagement für Pin-Terminal ist aktiviert.
        /// </summary>
        [JsonPropertyName("batteriemanagement")]
        public bool Batteriemanagement { get; set; }

        /// <summary>
        /// Interne Tür-ID im BDE-Port.<br/>
        /// Entspricht der Nummer des Datensatzes in der Tabelle door.
        /// </summary>
        [JsonPropertyName("tuerkomponentenId")]
        public int TuerkomponentenId { get; set; }

        /// <summary>
        /// Interne Tür-ID der 2. Komponente am BDE-Port.
        /// </summary>
        [JsonPropertyName("tuerkomponentenId2")]
        public int TuerkomponentenId2 { get; set; }

        /// <summary>
        /// Zusatzkennung im BDE-Port.
        /// </summary>
        /// <remarks>
        /// Diese wird dort im 7 Zeichen langen Char-String verwaltet.
        /// Die Property von Type string muss zwingend diese Vorgabe einhalten, da die Information ansonsten verloren gehen kann.
        /// </remarks>
        [JsonPropertyName("zusatzkennung")]
        [MaxLength(7)]
        public string? Zusatzkennung { get; set; }

        /// <summary>
        /// Zweite Zusatzkennung im BDE-Port.
        /// </summary>
        /// <remarks>
        /// Diese wird dort im 7 Zeichen langen Char-String verwaltet.
        /// Die Property von Type string muss zwingend diese Vorgabe einhalten, da die Information ansonsten verloren gehen kann.
        /// </remarks>
        [JsonPropertyName("zusatzkennung2")]
        [MaxLength(7)]
        public string? Zusatzkennung2 { get; set; }
        /// <summary>
        /// Angabe ob die Komponente im Rohling-Status ist.
        /// </summary>
        [JsonPropertyName("rohling")]
        public bool Rohling { get; set; }

        /// <summary>
        /// Angabe zur Produktionsreihe der Komponenten
        /// </summary>
        [JsonPropertyName("baureihe")]
        public string? Baureihe { get; set; }
        /// <summary>
        /// Angabe des Produkttyps der Komponenten.
        /// </summary>
        [JsonPropertyName("typ")]
        public string? Typ { get; set; }

        /// <summary>
        /// Angabe, ob Sonderbedingungen vorliegen.
        /// </summary>
        [JsonPropertyName("sonderausfuehrung")]
        public string? Sonderausfuehrung { get; set; }

        /// <summary>
        /// Angabe zur Färbung des Produkts.
        /// </summary>
        [JsonPropertyName("faerbung")]
        public string? Faerbung { get; set; }

        /// <summary>
        /// Abmessung der Serienbaugruppe in mm.
        /// </summary>
        [JsonPropertyName("laengeA")]
        public int LaengeA { get; set; }

        /// <summary>
        /// Abmessung des Stahlrohrs in mm.
        /// </summary>
        [JsonPropertyName("laengeB")]
        public int LaengeB { get; set; }

        /// <summary>
        /// Komponente als VDS-Komponente angelegt.
        /// </summary>
        [JsonPropertyName("vdsKomponente")]
        public bool VdsKomponente { get; set; }

        /// <summary>
        /// Komponente als Ex-Komponente angelegt.
        /// </summary>
        [JsonPropertyName("exKomponente")]
        public bool ExKomponente { get; set; }

        /// <summary>
        /// Gibt die Freigabezeit der Komponente an.
        /// </summary>
        [JsonPropertyName("freigabezeit")]
        public int Freigabezeit { get; set; }

        /// <summary>
        /// Erste Beschreibung der Komponente
        /// </summary>
        [JsonPropertyName("beschreibung1")]
        public string Beschreibung1 { get; set; }

        /// <summary>
        /// Zweite Beschreibung der Komponente
        /// </summary>
        [JsonPropertyName("beschreibung2")]
        public string Beschreibung2 { get; set; }

        /// <summary>
        /// Not marked JsonRequired; with System.Text.Json a missing "batteriewechsel" leaves the
        /// default DateTime value rather than failing the import, so consumers cannot tell an
        /// absent date from a real one by null checks.
        /// </summary>
        [JsonPropertyName("batteriewechsel")]
        public DateTime Batteriewechsel { get; set; }

        // Batteriemanager-API
        // Wird vom Batteriemanager-API benötigt.
        // Damit in den Türkomponenten der Komponententyp angelegt wird, welcher zum verbauten Schloß passt.
        // Dadurch wird die Anzahl der einzustellende Zugänge in der Anlagengui ermittelt.
        [JsonPropertyName("bmcomponenttype")]
        public BatterietypDTO.ComponentType BmComponentType { get; set; }

        /// <summary>
        /// Serialized under "bmbatterietypeid" as an unsigned 32-bit number; System.Text.Json
        /// rejects negative or oversized values for uint, so a bad value fails deserialization of
        /// the whole payload instead of wrapping around.
        /// </summary>
        [JsonPropertyName("bmbatterietypeid")]

        public uint BmBatterieTypeId { get; set; }

        /// <summary>
        /// Belongs with BmComponentType and BmBatterieTypeId for the Batteriemanager-API; an absent
        /// "bmtableversion" deserializes as 0, which is indistinguishable from an explicit 0.
        /// </summary>
        [JsonPropertyName("bmtableversion")]
        public int BmTableversion { get; set; }

        /// <summary>
        /// First of three hardware/software/bootloader triples; the unsuffixed set has no number,
        /// the others carry the suffixes 2 and 3. Each is a free-form nullable string, so no format
        /// is enforced here and a missing JSON value stays null.
        /// </summary>
        [JsonPropertyName("hardwareversion")]
        public string? Hardwareversion { get; set; }

        /// <summary>
        /// Paired with Hardwareversion and Bootloaderversion of the same set; keep the three names
        /// in step when renaming, since the JSON keys differ only by suffix.
        /// </summary>
        [JsonPropertyName("softwareversion")]
        public string? Softwareversion { get; set; }

        /// <summary>
        /// Nullable; absent in the JSON means null, not an empty string.
        /// </summary>
        [JsonPropertyName("bootloaderversion")]
        public string? Bootloaderversion { get; set; }

        /// <summary>
        /// Second version set; the JSON key gets the "2" suffix, matching the pattern of
        /// TuerkomponentenId2 and Zusatzkennung2 for the second component.
        /// </summary>
        [JsonPropertyName("hardwareversion2")]
        public string? Hardwareversion2 { get; set; }

        /// <summary>
        /// Belongs to the second version set alongside Hardwareversion2 and Bootloaderversion2.
        /// </summary>
        [JsonPropertyName("softwareversion2")]
        public string? Softwareversion2 { get; set; }

        /// <summary>
        /// Nullable like the other version strings; no length limit is declared, unlike the
        /// 7-character Zusatzkennung fields.
        /// </summary>
        [JsonPropertyName("bootloaderversion2")]
        public string? Bootloaderversion2 { get; set; }

        /// <summary>
        /// Third version set; the JSON key carries the "3" suffix and all three fields are
        /// optional.
        /// </summary>
        [JsonPropertyName("hardwareversion3")]
        public string? Hardwareversion3 { get; set; }

        /// <summary>
        /// Belongs to the third version set alongside Hardwareversion3 and Bootloaderversion3.
        /// </summary>
        [JsonPropertyName("softwareversion3")]
        public string? Softwareversion3 { get; set; }

        /// <summary>
        /// Last property of the serialized contract; a new field needs its own JsonPropertyName so
        /// the camel-case key is fixed independently of the C# name.
        /// </summary>
        [JsonPropertyName("bootloaderversion3")]
        public string? Bootloaderversion3 { get; set; }
    }
    #endregion
}
