/*
 * Maps one locking medium to a row of tblSchliessmedien through data annotations, where each
 * property names its column and each navigation property (Mandant, Person, AufbuchIntervall,
 * Aufbuchberechtigung, Tuerkomponenteletzteaufbuchung and six ZeitprofilHeader references) sits
 * next to the nullable long key that points at it. The class holds the medium's firmware settings,
 * its status and PIN data, and version and battery values read from the medium. It joins the
 * generic data layer through two static members: GetDataManager resolves ISchliessmedienManager
 * from the IApiEnvironment passed in, and GetFeldsteuerungObjektId identifies the type with a
 * fixed FeldsteuerungObjektId value.
 */
using System.Text.Json.Serialization;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using static blueControlAPI.Datamodell.DTO.SchliessmediumAktionDTO;
using static blueControlAPI.Datamodell.DTO.SchliessmediumDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Helper.DbColumnEncryption.Attribute;
using blueControlAPI.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell;

/// <summary>
/// Common columns come from BaseDataFields, and the interface list lets generic code treat this
/// class as a physical medium with optional firmware and hardware versions and reach its manager
/// and field-control id without an instance.
/// </summary>
[Table("tblSchliessmedien")]
public class Schliessmedium : BaseDataFields, IPhysikalischesSchliessmedium, IHasDataManager<Schliessmedium>, IHasFeldsteuerungObjektId<Schliessmedium>, IOptionalFirmwareversion, IOptionalHardwareversion
{
    /// <summary>
    /// A long is a value type and always has a value, so [Required] never rejects it and 0 passes
    /// validation.
    /// </summary>
    [Required]
    [Column("lanbenex")]
    public long              LanbeNex                  { get; set; }
    
	#region Schließmedien Einstellungen / Programmierung
	
	// Alle Einstellungen / Programmierung beziehen sich auf die Schließmedien-Firmware.
    
	[Required]
	[Column("nxpid")]
	public string            NXPId                  { get; set; } = "";
    /// <summary>
    /// As with LanbeNex, [Required] on an int cannot catch an unset value, because 0 counts as
    /// present.
    /// </summary>
    [Required]
    [Column("whschliessmediumid")]
    [FeldAenderungIgnorieren]
    public int               WHSchliessmediumId	    { get; set; }
    /// <summary>
    /// A list of ints is stored in a single column, and the empty initializer means a newly built
    /// object never holds null here.
    /// </summary>
    [Column("whschliessmediumids_alt")]
    [FeldAenderungIgnorieren]
    public List<int>         WHSchliessmediumIdsAlt { get; set; } = [];
    /// <summary>
    /// Zusatzkennung starts as an empty string, while Bemerkungen below is nullable, so code that
    /// reads both must handle each case.
    /// </summary>
    [Column("zusatzkennung")]
    public string            Zusatzkennung          { get; set; } = "";
    [Column("bemerkungen")]
    public string?           Bemerkungen            { get; set; }
    /// <summary>
    /// These three enum columns have explicit starting values: a new object reads
    /// Transpondertypen.Unknown, Konfiguration.Big and Bauformen.Nutzerschluessel until they are
    /// set.
    /// </summary>
    [Column("transpondertyp")]
    public Transpondertypen  Transpondertyp         { get; set; } = Transpondertypen.Unknown;
    [Column("schliessmediumkonfiguration_id")]
    public Konfiguration     Konfiguration          { get; set; } = Konfiguration.Big;
    [Column("bauform")]
    public Bauformen         Bauform                { get; set; } = Bauformen.Nutzerschluessel;
    /// <summary>
    /// GueltigVon and GueltigBis both start at ApiConst.MinBlueEvoDate, so on a new object the two
    /// bounds are equal.
    /// </summary>
    [Column("gueltigvon")]
    public DateTime          GueltigVon             { get; set; } = ApiConst.MinBlueEvoDate;
    [Column("gueltigbis")]
    public DateTime          GueltigBis             { get; set; } = ApiConst.MinBlueEvoDate;
    /// <summary>
    /// MaxLength(32) rejects a longer Ausweiscode during validation and also sets the column size
    /// in the mapping.
    /// </summary>
    [MaxLength(32)]
    [Column("ausweiscode")]
    public string            Ausweiscode            { get; set; } = "";
	[Column("sicherheitsbereich")]
    // Festes Merkmal des Schließmediums zur Dienstbetrieb abstimmung. SB im SM muss zu allen TKs gleich sein, für die
    // das SM zugebucht werden soll. Wichtig besonders bei DFDL = Levels in BC, die bei Aufbuchung miteinander verglichen
    // werden und nur identisch sein dürfen.
    public byte              Sicherheitsbereich     { get; set; }
    /// <summary>
    /// The count and the ten nullable id slots are stored independently, and nothing in this class
    /// ties the count to the number of filled slots, so code that changes one must keep the other
    /// in line.
    /// </summary>
    [Column("anzahl_teilsicherheitsbereiche")]
    public int               AnzahlTeilsicherheitsbereiche { get; set; }
    [Column("teilsicherheitsbereich_id_1")]
    public int?              TeilsicherheitsbereichId1 { get; set; }
    [Column("teilsicherheitsbereich_id_2")]
    public int?              TeilsicherheitsbereichId2 { get; set; }
    [Column("teilsicherheitsbereich_id_3")]
    public int?              TeilsicherheitsbereichId3 { get; set; }
    [Column("teilsicherheitsbereich_id_4")]
    public int?              TeilsicherheitsbereichId4 { get; set; }
    [Column("teilsicherheitsbereich_id_5")]
    public int?              TeilsicherheitsbereichId5 { get; set; }
    [Column("teilsicherheitsbereich_id_6")]
    public int?              TeilsicherheitsbereichId6 { get; set; }
    [Column("teilsicherheitsbereich_id_7")]
    public int?              TeilsicherheitsbereichId7 { get; set; }
    [Column("teilsicherheitsbereich_id_8")]
    public int?              TeilsicherheitsbereichId8 { get; set; }
    [Column("teilsicherheitsbereich_id_9")]
    public int?              TeilsicherheitsbereichId9 { get; set; }
    [Column("teilsicherheitsbereich_id_10")]
    public int?              TeilsicherheitsbereichId10 { get; set; }
    [Column("general")]
    public bool              General                { get; set; }
    [Column("aufbuchung")]
    public bool              Aufbuchung             { get; set; }
    /// <summary>
    /// Marked FeldAenderungIgnorieren, like the versions, battery, PIN hashes and last-booking
    /// fields further down.
    /// </summary>
    [Column("in_vn_konvertiert")]
    [FeldAenderungIgnorieren]
    public bool              InVnKonvertiert        { get; set; }
    /// <summary>
    /// Null when no Mandant is linked, and the Mandant navigation on the next line is then null as
    /// well.
    /// </summary>
    [Column("mandant_id")]
    [ForeignKey(nameof(MandantId))]
    public long?             MandantId              { get; set; }
    public Mandant?          Mandant                { get; set; }
    /// <summary>
    /// Depot is a plain flag stored independently of PersonId, so a medium can have both a depot
    /// flag and a person set at the same time.
    /// </summary>
    [Column("depot")]
    public bool              Depot                  { get; set; }
    [Column("person_id")]
    [ForeignKey(nameof(PersonId))]
    public long?             PersonId               { get; set; }
    public Person?           Person                 { get; set; }
    [Column("schliessmediumtyp")]
    public String?           Schliessmediumtyp      { get; set; }
	/// <summary>
	/// A plain int column that defaults to 0.
	/// </summary>
	[Column("version")]
    public int				 Version				{ get; set; }
	
	/// <summary>
	/// A new object references the interval with key 5 until another id is assigned, so inserting
	/// one unchanged needs that row to exist.
	/// </summary>
	[Column("aufbuchintervall_id")]
	[ForeignKey("AufbuchIntervallId")]
	public long?             AufbuchintervallId     { get; set; } = 5L;
	
	public AufbuchIntervall? AufbuchIntervall       { get; set; }
    /// <summary>
    /// The booking period bounds start at ApiConst.MinBlueEvoDate, the same sentinel that
    /// GueltigVon and GueltigBis use.
    /// </summary>
    [Column("aufbuchungszeitraumvon")]
    public DateTime          Aufbuchungszeitraumvon { get; set; } = ApiConst.MinBlueEvoDate;
    [Column("aufbuchungszeitraumbis")]
    public DateTime          Aufbuchungszeitraumbis { get; set; } = ApiConst.MinBlueEvoDate;

    [Column("aufbuchberechtigung_id")]
    [ForeignKey(nameof(AufbuchberechtigungId))]
    public long?             AufbuchberechtigungId  { get; set; }

    public Aufbuchberechtigung? Aufbuchberechtigung { get; set; }
	
	/// <summary>
	/// This starts at DateTime.MinValue rather than ApiConst.MinBlueEvoDate, so code testing
	/// whether it was ever set must compare it with DateTime.MinValue.
	/// </summary>
	[Column("zeitpunktletzteaufbuchung")]
	[FeldAenderungIgnorieren]
	public DateTime          Zeitpunktletzteaufbuchung { get; set; } = DateTime.MinValue;
    /// <summary>
    /// Key and navigation for the door component of the last booking; both are null until one is
    /// recorded.
    /// </summary>
    [Column("tuerkomponenteletzteaufbuchung_id")]
	[ForeignKey(nameof(TuerkomponenteletzteaufbuchungId))]
	[FeldAenderungIgnorieren]
    public long?             TuerkomponenteletzteaufbuchungId { get; set; }
	[FeldAenderungIgnorieren]
	public Tuerkomponente?   Tuerkomponenteletzteaufbuchung { get; set; }
    [Column("programmiergeraet")]
	public bool		         Programmiergeraet	    { get; set; }
	[Column("vn_befehl_favorit")]
	public bool		         VnBefehlFavorit	    { get; set; }
    [Column("zeitereignisse")]
	public bool				 Zeitereignisse		    { get; set; }
	[Column("anzahlereignisse")]
	public int?				 Anzahlereignisse		{ get; set; }
	[Column("transportfremddaten")]
	public bool				 Transportfremddaten    { get; set; }
	/// <summary>
	/// Six nullable keys all point at ZeitprofilHeader, so each navigation is paired with its own
	/// key through ForeignKey, and a null key leaves that slot without a profile.
	/// </summary>
	[Column("zeitprofilreferenz1_id")]
	[ForeignKey(nameof(Zeitprofilreferenz1Id))]
	public long?			 Zeitprofilreferenz1Id  { get; set; }
	public ZeitprofilHeader? Zeitprofilreferenz1    { get; set; }
	[Column("zeitprofilreferenz2_id")]
	[ForeignKey(nameof(Zeitprofilreferenz2Id))]
	public long?			 Zeitprofilreferenz2Id  { get; set; }
	public ZeitprofilHeader? Zeitprofilreferenz2    { get; set; }
	[Column("zeitprofilreferenz3_id")]
	[ForeignKey(nameof(Zeitprofilreferenz3Id))]
	public long?			 Zeitprofilreferenz3Id  { get; set; }
	public ZeitprofilHeader? Zeitprofilreferenz3    { get; set; }
	[Column("schluesselzeitprofil1_id")]
	[ForeignKey(nameof(Schluesselzeitprofil1Id))]
	public long?			 Schluesselzeitprofil1Id { get; set; }
	public ZeitprofilHeader? Schluesselzeitprofil1   { get; set; }
	[Column("schluesselzeitprofil2_id")]
	[ForeignKey(nameof(Schluesselzeitprofil2Id))]
	public long?			 Schluesselzeitprofil2Id { get; set; }
	public ZeitprofilHeader? Schluesselzeitprofil2   { get; set; }
	[Column("schluesselzeitprofil3_id")]
	[ForeignKey(nameof(Schluesselzeitprofil3Id))]
	public long?			 Schluesselzeitprofil3Id { get; set; }
	public ZeitprofilHeader? Schluesselzeitprofil3   { get; set; }
	/// <summary>
	/// Nullable, so a missing special number is told apart from 0.
	/// </summary>
	[Column("sondernummer")]
	public int?				 Sondernummer			{ get; set; }
	#endregion

	#region Schließmedium Status / Ereignisse

	// Alle Status / Ereignisse beziehen sich auf die GesehenNet-Datenbank.
	// Alle Aktionen zur Statusänderungen von Schließmedien im GesehenNet sind in blue-Control umgesetzt.
	// Ausnahme: Einige Aufgaben werden durch SeGeM durchgeführt.
	// Alle anderen Angaben können ohne Einfluss auf anderen Systeme durch unsere Anwender geändert werden.
	
	[Column("defekt")]
	public bool			   Defekt               { get; set; }
	/// <summary>
	/// Defekt, Neutralisiert and Gesperrt are three independent flags, and the class does not stop
	/// more than one from being set.
	/// </summary>
	[Column("neutralisiert")]
    public bool			   Neutralisiert        { get; set; }
	[Column("gesperrt")]
	public bool			   Gesperrt	            { get; set; }
    /// <summary>
    /// Sperrstatus and SperrstatusAlt are stored as two separate BerechtigungsSperrStatus columns,
    /// and nothing here copies one into the other.
    /// </summary>
    [Column("sperrstatus")]
    [FeldAenderungIgnorieren]
    public BerechtigungsSperrStatus Sperrstatus        { get; set; }
    [Column("sperrstatus_alt")]
    [FeldAenderungIgnorieren]
    public BerechtigungsSperrStatus SperrstatusAlt     { get; set; }
	/// <summary>
	/// Both timestamps are nullable, and null means no such event is stored.
	/// </summary>
	[Column("viral_gesperrt")]
	public DateTime?	   ViralGesperrt        { get; set; }
	[Column("viral_entsperrt")]
	public DateTime?	   ViralEntsperrt       { get; set; }
	[Column("freieschrankwahl")]
	public bool			   Freieschrankwahl     { get; set; }
	[Column("freigabezeit")]
	public int			   Freigabezeit         { get; set; }
	// Berechtigung für EMA und DFG
	[Column("dfgberechtigt")]
	public bool			   Dfgberechtigt	    { get; set; }
    [Column("emaberechtigt")]
	public bool			   Emaberechtigt	    { get; set; }

    #region PIN

    /// <summary>
    /// UsePinCode is a separate flag, so the hash and salt arrays below keep their 16-byte shape
    /// whether or not it is set.
    /// </summary>
    [Column("use_pin_code")]
    public bool               UsePinCode           { get; set; }
    /// <summary>
    /// [Length(16, 16)] demands exactly 16 bytes, and the initializer allocates 16 so that a new
    /// object passes the check; PinSilentAlarmHash and PinSalt below have the same shape and the
    /// same Encrypted attribute.
    /// </summary>
    [Length(16, 16)]
    [Encrypted]
    [FeldAenderungIgnorieren]
    [Column("pin_primary_hash")]
    public byte[]             PinPrimaryHash       { get; set; } = new byte[16];
    [Length(16, 16)]
    [Encrypted]
    [FeldAenderungIgnorieren]
    [Column("pin_silent_alarm_hash")]
    public byte[]             PinSilentAlarmHash   { get; set; } = new byte[16];
    [Length(16, 16)]
    [Encrypted]
    [FeldAenderungIgnorieren]
    [Column("pin_salt")]
    public byte[]             PinSalt              { get; set; } = new byte[16];
    [Column("pin_reset_requested")]
    public bool               PinResetRequested    { get; set; }
    /// <summary>
    /// The attempt counter and PinCodeLocked are separate columns, and this class derives neither
    /// from the other.
    /// </summary>
    [Column("pin_code_attempts")]
    public int                PinCodeAttempts      { get; set; }
    [Column("pin_code_locked")]
    public bool               PinCodeLocked        { get; set; }
    /// <summary>
    /// PinCodeChanged and PinCodeChangedBy are nullable and stay null until a change is stored.
    /// </summary>
    [Column("pin_code_changed")]
    [FeldAenderungIgnorieren]
    public DateTime?          PinCodeChanged       { get; set; }
    [Column("pin_code_changed_by")]
    [FeldAenderungIgnorieren]
    public long?              PinCodeChangedBy     { get; set; }

    #endregion
    
    [Column("bdeAuftragsnummer")]
	public long				  BdeAuftragsnummer    { get; set; }
	/// <summary>
	/// This is an AusgabeKennzeichen enum column, not a bool, so it can hold more than two states.
	/// </summary>
	[Column("ausgegeben")]
	public AusgabeKennzeichen Ausgegeben           { get; set; }
    // Bootloaderversion kommt zum vn oder vm Zeitpunkt umgesetzt von der evl (SM-Firmware)
    [FeldAenderungIgnorieren]
    [Column("bootloaderversion")]
    public string Bootloaderversion              { get; set; }
    
    // Firmwareversion kommt zum vn oder vm Zeitpunkt umgesetzt von der evl (SM-Firmware)
    [FeldAenderungIgnorieren]
    [Column("firmwareversion_major")]
    public int?   FirmwareversionMajor           { get; set; }
    /// <summary>
    /// Minor and patch are nullable like major, so a version that was never reported stays distinct
    /// from 0.0.0.
    /// </summary>
    [FeldAenderungIgnorieren]
    [Column("firmwareversion_minor")]
    public int?   FirmwareversionMinor           { get; set; }
    [FeldAenderungIgnorieren]
    [Column("firmwareversion_patch")]
    public int?   FirmwareversionPatch           { get; set; }

    // Firmwareupdate vorhanden
    [FeldAenderungIgnorieren]
    [Column("firmwareupdate_available")]
    public bool FirmwareupdateAvailable { get; set; }
    
    // Hardwareversion kommt zum vn oder vm Zeitpunkt umgesetzt von der evl (SM-Firmware)
    [FeldAenderungIgnorieren]
    [Column("hardwareversion_system_id")]
    public int?   HardwareversionSystemId        { get; set; }
    /// <summary>
    /// The three hardware version parts are each nullable, just like the firmware parts.
    /// </summary>
    [FeldAenderungIgnorieren]
    [Column("hardwareversion_typ_id")]
    public int?   HardwareversionTypId           { get; set; }
    [FeldAenderungIgnorieren]
    [Column("hardwareversion_iteration")]
    public int?   HardwareversionIteration       { get; set; }

    // Akkustand kommt zum vn oder vm Zeitpunkt umgesetzt von der evl (SM-Firmware)
	[FeldAenderungIgnorieren]
	[Column("akku_restkapazitaet_prozent")]
    public byte?  AkkuRestkapazitaetProzent { get; set; }
    
    #endregion
    
    // mit welcher Anwendung wurde das SM zugebucht (verwendet für DFG)
    [FeldAenderungIgnorieren]
    [Column("a_id")]
    public long   AId                    { get; set; }
    /// <summary>
    /// AIdBuchungen is a long that defaults to 0, like AId, and is marked FeldAenderungIgnorieren.
    /// </summary>
    [FeldAenderungIgnorieren]
    [Column("a_id_buchungen")]
    public long   AIdBuchungen           { get; set; }
    /// <summary>
    /// Static so that generic code can reach the manager through
    /// IHasDataManager&lt;Schliessmedium&gt;; it resolves ISchliessmedienManager from
    /// apiEnvironment and returns it typed as IBaseDataManager&lt;Schliessmedium&gt;.
    /// </summary>
    public static IBaseDataManager<Schliessmedium> GetDataManager(IApiEnvironment apiEnvironment)
    {
	    return apiEnvironment.ResolveService<ISchliessmedienManager>();
    }

    /// <summary>
    /// Returns the constant FeldsteuerungObjektId.Schliessmedium, which identifies this type for
    /// field control.
    /// </summary>
    public static FeldsteuerungObjektId GetFeldsteuerungObjektId() => FeldsteuerungObjektId.Schliessmedium;
}
