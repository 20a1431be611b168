using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO.EventDTO;
using blueControlAPI.Datamodell.DbModell.ExternalRef;
using blueControlAPI.Datamodell.DbModell.Promentor;

using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DatabaseContext;

/// <summary>
/// Sealed context for the whole data layer. Each DbSet maps one table; the region names follow the
/// table names. Only Feldsteuerung has explicit key and index configuration in OnModelCreating; all
/// other entities rely on conventions and their own attributes.
/// </summary>
public sealed class ApiDbContext : DbContext
{

    /// <summary>
    /// Options are supplied by dependency injection; the context sets no provider or connection
    /// itself.
    /// </summary>
    public ApiDbContext(DbContextOptions<ApiDbContext> options) : base(options) { }

    /// <summary>
    /// Conventions set here apply before OnModelCreating, so any explicit configuration there for
    /// the same property takes precedence over these defaults.
    /// </summary>
    protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
    {
        // Registered as a model-building convention, so PrecisionDateTimeConvention runs for every
        // entity in this context rather than per property; a DateTime column that needs another
        // precision has to be configured explicitly on that property.
        configurationBuilder.Conventions.Add(_ => new PrecisionDateTimeConvention());

        // WICHTIG: ExcludeProperty für MediumNummer
        // Aktuell sind die Nummernkreise noch Int64, das hält uns in der Weiterentwicklung auf.
        configurationBuilder.Properties<blueControlAPI.Datamodell.DTO.SchliessmediumDTO.MediumNummer>().HaveConversion<blueControlAPI.Datamodell.DTO.SchliessmediumDTO.MediumNummerConverter, blueControlAPI.Datamodell.DTO.SchliessmediumDTO.MediumNummerComparer>();

        // Every bool property in the model, across all entities, is mapped through
        // boolTintConverter instead of the provider's default bit mapping. An entity that needs a
        // real bit column must override its property conversion explicitly, because this
        // convention applies to all of them.
        configurationBuilder.Properties<bool>().HaveConversion(typeof(boolTintConverter)); // Tinyint statt BIT, sonst ölt der EntraId-Identitysync auf der MSSQL-DB

    }


    #region tblAbteilung

    public DbSet<Abteilung> TblAbteilung { get; set; }
    public DbSet<Datamodell.DbModell.Firmeneinheit> TblFirmeneinheit { get; set; }

    #endregion
    #region tblAlarmEinstellung

    public DbSet<AlarmEinstellung> TblAlarmEinstellung { get; set; }
    public DbSet<AlarmEinstellungBenutzer> TblAlarmEinstellungBenutzer { get; set; }
    public DbSet<AlarmEmailWeiterleitung> TblAlarmEmailWeiterleitung { get; set; }
    public DbSet<Alarm> TblAlarm { get; set; }

    #endregion
    #region tblAktor
    public DbSet<Aktor> TblAktor { get; set; }

    #endregion
    #region tblAnzeigeeinstellung
    public DbSet<Anzeigeeinstellung> TblAnzeigeeinstellung { get; set; }

    public DbSet<AnzeigeFilter> TblAnzeigeFilter { get; set; }

    #endregion
    #region tblAufbuchberechtigung
    public DbSet<Aufbuchberechtigung> TblAufbuchberechtigung { get; set; }
    public DbSet<AufbuchberechtigungZeit> TblAufbuchberechtigungZeit { get; set; }
    public DbSet<AufbuchberechtigungOrt> TblAufbuchberechtigungOrt { get; set; }
    #endregion
    #region tblAufbuchIntervall
    public DbSet<AufbuchIntervall> TblAufbuchIntervall { get; set; }
    #endregion
    #region tblBdeDatei
    public DbSet<BdeDatei> TblBdeDatei { get; set; }
    #endregion
    #region tblBenutzer
    public DbSet<Benutzer> TblBenutzer { get; set; }

    // Gruppenfilter für Bediener.
    public DbSet<Benutzergruppe> TblBenutzergruppe { get; set; }
    public DbSet<BenutzergruppeBerechtigung> TblBenutzergruppeBerechtigung { get; set; }
    public DbSet<Berechtigung> TblBerechtigung { get; set; }

    /// <summary>
    /// The property name has no Tbl prefix, unlike the other sets in this region.
    /// </summary>
    public DbSet<TokenBlacklist> TokenBlacklist { get; set; }
    #endregion
    #region tblDuplo
    /// <summary>
    /// The table name tblDuplo differs from the entity name Einzelschliessung; the property name
    /// TblDuplo keeps queries aligned with the table.
    /// </summary>
    public DbSet<Einzelschliessung> TblDuplo { get; set; }
    /// <summary>
    /// Backup copies use the separate EinzelschliessungBackup entity, so rows here are not tracked
    /// together with TblDuplo rows.
    /// </summary>
    public DbSet<EinzelschliessungBackup> TblDuploBackup { get; set; }
    public DbSet<Gruppenschliessung> TblGruppenschliessung { get; set; }
    #endregion
    #region tblEntraId
    public DbSet<EntraIdVerbindung> TblEntraIdVerbindung { get; set; }
    public DbSet<EntraIdUserAttributeMapping> TblEntraIdUserAttributeMapping { get; set; }
    public DbSet<EntraIdGroupMapping> TblEntraIdGroupMapping { get; set; }
    #endregion
    #region tblEvent

    public DbSet<Event> TblEvent { get; set; }
    public DbSet<EventOnlineComponentAccessAuthorized> TblEventOnlineComponentAccessAuthorized { get; set; }
    public DbSet<EventOnlineComponentAccessBlocked> TblEventOnlineComponentAccessBlocked { get; set; }
    public DbSet<EventOnlineComponentMonitoring> TblEventOnlineComponentMonitoring { get; set; }
    public DbSet<EventOnlineComponentSystem> TblEventOnlineComponentSystem { get; set; }
    public DbSet<EventTapBookUpError> TblEventTapBookUpError { get; set; }
    public DbSet<EventOnlineComponentFirmwareupdate> TblEventOnlineComponentFirmwareupdate { get; set; }
    public DbSet<EventOnlineComponentTime> TblEventOnlineComponentTime { get; set; }
    public DbSet<EventTkAccessFreeChoiceOfLocker> TblEventTkAccessFreeChoiceOfLocker { get; set; }
    public DbSet<EventTkAccessStandard> TblEventTkAccessStandard { get; set; }
    public DbSet<EventTkEventListLevelReached> TblEventTkEventListLevelReached { get; set; }
    public DbSet<EventUnknownComponent> TblEventUnknownComponent { get; set; }

    #endregion
    #region tblFeiertagAllgemein
    public DbSet<FeiertagAllgemein> TblFeiertagAllgemein { get; set; }
    public DbSet<FeiertagRegional> TblFeiertagRegional { get; set; }

    #endregion
    #region tblFeldAenderungsprotokoll
    public DbSet<FeldAenderungsprotokoll> TblFeldAenderungsprotokoll { get; set; }
    #endregion
    #region tblFeldsteuerung
    public DbSet<Feldsteuerung> TblFeldsteuerung { get; set; }
    #endregion
    #region tblFirma
    public DbSet<Firma> TblFirma { get; set; }
    #endregion
    #region tblFirmwareupdate 
    public DbSet<Firmwareupdateart> TblFirmwareupdateart { get; set; }
    public DbSet<Firmwareupdate> TblFirmwareupdate { get; set; }
    public DbSet<FirmwareupdateKompatibilitaet> TblFirmwareupdateKompatibilitaet { get; set; }
    public DbSet<FirmwareupdateTuerkomponente> TblFirmwareupdateTuerkomponente { get; set; }
    public DbSet<FirmwareupdateTouchTerminal> TblFirmwareupdateTouchTerminal { get; set; }
    public DbSet<FirmwareupdateZkz> TblFirmwareupdateZkz { get; set; }
    #endregion
    #region tblGebaeude
    public DbSet<Gebaeude> TblGebaeude { get; set; }
    #endregion
    #region tblKommunikationsgeraet
    public DbSet<Kommunikationsgeraet> TblKommunikationsgeraet { get; set; }
    public DbSet<Kommunikationsgruppe> TblKommunikationsgruppe { get; set; }
    #endregion
    #region tblKostenstelle
    public DbSet<Kostenstelle> TblKostenstelle { get; set; }
    #endregion
    #region tblKryptokey
    /// Filter: "herkunft";"Herkunft"
    public DbSet<Kryptokey> TblKryptokey { get; set; }
    #endregion
    #region tblLand
	public DbSet<Land> TblLand { get; set; }

    #endregion
    #region tblLdap
	public DbSet<LdapVerbindung> TblLdapVerbindung { get; set; }
	public DbSet<LdapUserAttributeMapping> TblLdapUserAttributeMapping { get; set; }
	public DbSet<LdapGroupMapping> TblLdapGroupMapping { get; set; }
	#endregion
	#region tblLizenz
	public DbSet<Lizenz> TblLizenz { get; set; }
    #endregion
    #region tblMandant
    public DbSet<Mandant> TblMandant { get; set; }

    public DbSet<MandantStandort> TblMandantStandort { get; set; }
    #endregion
    #region tblMiddlewareZugang
    public DbSet<MiddlewareZugang> TblMiddlewareZugang { get; set; }
    /// <summary>
    /// Ein Eintrag wird immer dann geschrieben wenn eine sicherheitsrelevante Aktion durchgeführt wird - egal ob es funktionierte oder nicht. Z.B.
    /// 1. Auslesezugriff einer ZKM ist fehlgeschlagen (ProtokollSecurityProtokoll)
    /// 2. Zugriff auf BMB wegen falscher API-Key-/Secret-Kombi lfehlgeschlagen (ProtokollSecurityProtokoll)
    /// 3. Verbindungsaufbau einer ZKM war erfolgreich (ProtokollZugriffsProtokoll)
    /// 4. BMB wurde erfolgreich mit einem Touch-Terminal verbunden (ProtokollZugriffsProtokoll)
    /// 5. Zugriff einer BMB auf das Zugangsmanagementsystem als Umsysteme und entsprechend mit dem Ergebnis der Berechtigungsprüfung (ProtokollZugriffsProtokoll)
    /// </summary>
    public DbSet<MiddlewareSecurityProtokoll> TblMiddlewareSecurityProtokoll { get; set; }
    /// <summary>
    /// Ein Eintrag wird immer dann geschrieben wenn ein Umsystem "eingeloggt" oder "ausgeloggt" wird.  Z.B.:
    /// 1. Verbindungsaufbau einer ZKM war erfolgreich (ProtokollZugriffsProtokoll)
    /// 2. BMB wurde erfolgreich mit einem Touch-Terminal verbunden (ProtokollZugriffsProtokoll)
    /// 3. Zugriff einer BMB auf das Zugangsmanagementsystem als Umsysteme und entsprechend mit dem Ergebnis der Berechtigungsprüfung (ProtokollZugriffsProtokoll)
    /// </summary>
    public DbSet<MiddlewareZugriffsProtokoll> TblMiddlewareZugriffsProtokoll { get; set; }
    #endregion
    #region tblNotiz
    public DbSet<Notiz> TblNotiz { get; set; }
    public DbSet<NotizBenutzer> TblNotizBenutzer { get; set; }
    #endregion
    #region tblPerson
    public DbSet<Person> TblPerson { get; set; }
    public DbSet<PersonReserveBezeichnung> TblPersonReserveBezeichnung { get; set; }
    public DbSet<PersonReserveWm1> TblPersonReserveWm1 { get; set; }
    public DbSet<PersonReserveWm2> TblPersonReserveWm2 { get; set; }
    public DbSet<PersonReserveWm3> TblPersonReserveWm3 { get; set; }
    public DbSet<PersonReserveWm4> TblPersonReserveWm4 { get; set; }
    public DbSet<PersonReserveWm5> TblPersonReserveWm5 { get; set; }
    #endregion
    #region tblPreCacheCounter
    public DbSet<PreCacheCounter> TblPreCacheCounter { get; set; }
    #endregion
    #region tblProgrammiergeraet
    /// <summary>
    /// The entity type ProgrammierAdapter maps to the set TblProgrammieradapter with a lower-case
    /// a.
    /// </summary>
    public DbSet<ProgrammierAdapter> TblProgrammieradapter { get; set; }

    public DbSet<Programmiergeraet> TblProgrammiergeraet { get; set; }
    public DbSet<NetzwerkKonfiguration> TblNetzwerkkonfiguration { get; set; }

    public DbSet<Programmierkarte> TblProgrammierkarte { get; set; }
    public DbSet<ProgrammierkartewechselHistorie> TblProgrammierkartewechselHistorie { get; set; }
    #endregion
    #region tblProtokollVorlage
    public DbSet<ProtokollVorlage> TblProtokollvorlage { get; set; }
    public DbSet<ProtokollArchiv> TblProtokollarchiv { get; set; }
    #endregion
    #region tblRegion
    public DbSet<Region> TblRegion { get; set; }
    #endregion
    #region tblSchliessgruppe
    public DbSet<Schliessgruppe> TblSchliessgruppe { get; set; }
    #endregion
    #region tblSchliessmedium
    public DbSet<Schliessmedium> TblSchliessmedium { get; set; }
    public DbSet<SchliessmediumAkkuHistorie> TblSchliessmediumAkkuHistorie { get; set; }
    public DbSet<SchliessmediumAktion> TblSchliessmediumAktion { get; set; }
    public DbSet<SchliessmediumwechselHistorie> TblSchliessmediumwechselHistorie { get; set; }
    #endregion
    #region tblSondertag
    public DbSet<Sondertag> TblSondertag { get; set; }
    #endregion
    #region tblStandort
    public DbSet<Standort> TblStandort { get; set; }
    #endregion
    #region tblSystemsoftwareVersion
    public DbSet<Systemdaten> TblSystemdaten { get; set; }
    public DbSet<Systemeinstellungen> TblSystemeinstellungen { get; set; }

    // Systeminfo-Wizard
    public DbSet<SysteminfoAnsprechpartner> TblSysteminfoAnsprechpartner { get; set; }
    public DbSet<SysteminfoHeader> TblSysteminfoHeader { get; set; }
    public DbSet<SysteminfoHistorie> TblSysteminfoHistorie { get; set; }
    #endregion
    #region tblSystemprotokoll
    public DbSet<Systemprotokoll> TblSystemprotokoll { get; set; }
    #endregion
    #region tblTouchTerminal
    public DbSet<TouchTerminal> TblTouchTerminal { get; set; }
    #endregion
    #region tblTransaktion
    public DbSet<Transaktion> TblTransaktion { get; set; }
    #endregion
    #region tblTuer
    public DbSet<Tuer> TblTuer { get; set; }
    public DbSet<Tuerart> TblTuerart { get; set; }
    public DbSet<Tuergruppe> TblTuergruppe { get; set; }
    public DbSet<HotelArbeitsplatz> TblHotelArbeitsplatz { get; set; }
    public DbSet<HotelBereich> TblHotelBereich { get; set; }
    /// <summary>
    /// The set names drop the n of the entity names, for example TuerkomponentenAktion maps to
    /// TblTuerkomponenteAktion.
    /// </summary>
    public DbSet<TuerkomponentenAktion> TblTuerkomponenteAktion { get; set; }
    public DbSet<TuerkomponentewechselHistorie> TblTuerkomponentewechselHistorie { get; set; }
    public DbSet<TuerkomponentenBatterieHistorie> TblTuerkomponenteBatterieHistorie { get; set; }
    public DbSet<TuerkomponentenSchliessungenHistorie> TblTuerkomponenteSchliessungenHistorie { get; set; }
    public DbSet<TuerkomponentenZeitprofil> TblTuerkomponenteZeitprofil { get; set; }
    #endregion
    #region tblTuerReserve
    public DbSet<TuerReserveBezeichnung> TblTuerReserveBezeichnung { get; set; }
    public DbSet<TuerReserveWm1> TblTuerReserveWm1 { get; set; }
    public DbSet<TuerReserveWm2> TblTuerReserveWm2 { get; set; }
    public DbSet<TuerReserveWm3> TblTuerReserveWm3 { get; set; }
    public DbSet<TuerReserveWm4> TblTuerReserveWm4 { get; set; }
    public DbSet<TuerReserveWm5> TblTuerReserveWm5 { get; set; }
    #endregion
    #region tblVerwaltungsstelle
    public DbSet<Verwaltungsstelle> TblVerwaltungsstelle { get; set; }
    #endregion
    #region tblVnBefehl
    public DbSet<VnBefehlGlobal> TblVnBefehlGlobal { get; set; }
    public DbSet<VnBefehlGlobalIdentmedium> TblVnBefehlGlobalIdentmedium { get; set; }
    public DbSet<VnBefehlGlobalResponse> TblVnBefehlGlobalResponse { get; set; }
    public DbSet<VnBefehlLocal> TblVnBefehlLocal { get; set; }
    public DbSet<VnBefehlLocalIdentmedium> TblVnBefehlLocalIdentmedium { get; set; }
    #endregion
    #region tblZeitprofil
    public DbSet<ZeitprofilHeader> TblZeitprofilHeader { get; set; }

    public DbSet<ZeitprofilTagesliste> TblZeitprofilTagesliste { get; set; }
    #endregion
    #region tblSatzAenderungsprotokoll
    public DbSet<SatzAenderungsprotokoll> TblSatzAenderungsprotokoll { get; set; }
    #endregion
    #region tblDatensatzsperre

    /// <summary>
    /// Filter: "mid";"MandantenID"
    /// </summary>
    public DbSet<Datensatzsperre> TblDatensatzsperre { get; set; }
    #endregion
    #region Allgemein   
    /// <summary>
    /// The property name uses ZKZ in capitals while the entity type is Zkz.
    /// </summary>
    public DbSet<Zkz> TblZKZ { get; set; }
    #endregion
    #region tblCollectionClosing

    public DbSet<CollectionClosing> TblCollectionClosing { get; set; }

    #endregion

    public DbSet<Webhook> TblWebhook { get; set; }

    public DbSet<ServiceHubProduct> TblServiceHubProduct { get; set; }

    #region EnumTables

	/// <summary>
	/// Sprachen, die auch die Java-Seite für die DisplayTexte kennt. tblEnum Sprache entspricht tblLand, z.B. EnumSprache.DE = 1 und tblLand.Land1 = 1.
	/// </summary>
	public DbSet<Enum.EnumSprache> TblEnumSprache { get; set; }
    /// <summary>
    /// ID auf tblFeldTyp. Namen der Datentypen und auch der Gruppen der Datentypen
    /// </summary>
    public DbSet<Enum.EnumFeldtyp> TblEnumFeldtyp { get; set; }
    /// <summary>
    /// Namen der Felder zu tblFeidltyp und Verknüpfung zu tblFeldGruppe die Gruppen der Datentypen
    /// </summary>
    public DbSet<Enum.EnumFeldid> TblEnumFeldid { get; set; }
    /// <summary>
    /// Namen der Datentypgruppen
    /// </summary>
    public DbSet<Enum.EnumFeldgruppe> TblEnumFeldgruppe { get; set; }
    /// <summary>
    /// Übersicht über alle Komponenten (Gerät beim DuO-S bzw. Schliesszylinder beim MC), Touch-Terminals, Türlaufwerke und Zeitgruppen
    /// </summary>
    public DbSet<Enum.EnumKomTypen> TblEnumKomTypen { get; set; }
    /// <summary>
    /// Ortskomponente, gekoppelt mit Nummernkreis der Kartennummer. Bei DuO-S 65533 (verifiziert), bei MC 42949672 (nicht verifiziert)
    /// </summary>
    /// <remarks>
    /// 65533 kommt auch tatsächlich in tblFeldAenderungsprotokoll als Veränderungsgrund vor!
    /// </remarks>
    public DbSet<Enum.EnumKomponentengrund> TblEnumKomponentengrund { get; set; }
    /// <summary>
    /// Übersicht über die Ortskarten, die Anwender aus diesem Kunden-Management-System rausziehen können.
    /// </summary>
    public DbSet<Enum.EnumKomNetworkFlag> TblEnumKomNetworkFlag { get; set; }
    /// <summary>
    /// Lookup table with no description; its values are read from the database as stored.
    /// </summary>
    public DbSet<Enum.EnumKomDeviceOption> TblEnumKomDeviceOption { get; set; }
    /// <summary>
    /// Übersicht über die Sprachen, die vom Display genutzt werden können. Z.Zt. d, e, es, fr
    /// </summary>
    public DbSet<Enum.EnumDisplSprache> TblEnumDisplSprache { get; set; }
    /// <summary>
    /// Sensorspannung (9V-Version und 12V-Version)
    /// </summary>
    public DbSet<Enum.EnumDoorSensor> TblEnumDoorSensor { get; set; }
    /// <summary>
    /// Übersicht über die möglichen Schließungszustände, in denen das System sein kann.
    /// </summary>
    public DbSet<Enum.EnumTurstatus> TblEnumTurstatus { get; set; }
    /// <summary>
    /// Zugriffstypen, die eine Person haben kann.
    /// </summary>
    public DbSet<Enum.EnumXconfigIdentmedia> TblEnumXconfigIdentmedia { get; set; }
    /// <summary>
    /// Öffnungsalgorithmen, die eine Person haben kann
    /// </summary>
    public DbSet<Enum.EnumTuramtransRightsUsetimeSettings> TblEnumTuramtransRightsUsetimeSettings { get; set; }
    /// <summary>
    /// OpenActionGrund 95 - 98 Übersicht des letzten Öffnungsversuchs
    /// </summary>
    public DbSet<Enum.TZEnumStandardreturn> TblEnumStandardReturn { get; set; }
    /// <summary>
    /// ChipType = 0x16 = 22 Übersicht Kartentypen
    /// </summary>
    public DbSet<Enum.EnumChiptype> TblEnumChiptype { get; set; }
    /// <summary>
    /// OpenActionGrund ist alles außer 0 (= Öffnungsversuch war in Ordnung) und 95-98 (= klassischer Öffnungsversuch).
    /// OpenActionSource = 0 Übersicht Aktion
    /// </summary>
    public DbSet<Enum.EnumOpenactionsource> TblEnumOpenactionsource { get; set; }
    /// <summary>
    /// Lookup table with no description; its values are read from the database as stored.
    /// </summary>
    public DbSet<Enum.EnumPersondatranfang> TblEnumPersondatranfang { get; set; }
    /// <summary>
    /// Wo tritt der Fehler auf - Komponenten
    /// Dieser Bereich ist alles außer 0.
    /// ErrorBits (m.a.W. Shift nach links um 6 Bits) ist 0 bzw. wird nicht genutzt. ErrorBit (16 Bit) hat einen Wert größer/gleich 1000000000 (im Binärcode 10000 00000000).
    /// Die über 16 Bit entsprechen dem, was es beim Schließungsereignis und bei den abgelaufenen Karten gibt. Es ist die Ausgabemaske für den Anwender bei allen Fehler/Korrekturprotokollen.
    /// Bei den Schließungsereignissen und den abgelaufenen Karten gibt es zwei Felder: ErrorByte (=Byte 14) und  ErrorBit (= Byte 15.0 - Byte 15.5)
    /// </summary>
    public DbSet<Enum.EnumFehlermaske> TblEnumFehlermaske { get; set; }
    /// <summary>
    /// Blockoptionen (Blockflags) - wieso wird nicht die Blocksource genommen? Nummernkreise sind identisch. Außerdem Übersicht welche Pflichtfelder für Benutzer gelten.
    /// </summary>
    public DbSet<Enum.EnumBlockierFlag> TblEnumBlockierFlag { get; set; }
    /// <summary>
    /// Aktionentypen, die durchgeführt werden können. Blockflag = 2 Übersicht Aktion
    /// </summary>
    public DbSet<Enum.EnumBlockierSource> TblEnumBlockierSource { get; set; }
    /// <summary>
    /// Elektronikvarianten: Welche Version habe ich vor mir (DuO-S/DuO-C/MC8)
    /// </summary>
    public DbSet<Enum.EnumTuranlagetype> TblEnumTuranlagetype { get; set; }
    /// <summary>
    /// Erste Übersicht über das statusflag für Türkomponenten
    /// </summary>
    public DbSet<Enum.EnumTurstatusflag> TblEnumTurstatusflag { get; set; }
    /// <summary>
    /// Erste Übersicht über das macflags für Türkomponenten
    /// </summary>
    public DbSet<Enum.EnumTurmacflag> TblEnumTurmacflag { get; set; }
    /// <summary>
    /// Erste Übersicht über den unlockmode für Türkomponenten
    /// </summary>
    public DbSet<Enum.EnumTurunlockMode> TblEnumTurunlockMode { get; set; }
    /// <summary>
    /// Erste Übersicht über den unlockMode und Menükommandos für Türkomponenten [BIT0 = OFF | BIT1 = OPEN | BIT2 = TOGGLE | BIT3 = PULSE | BIT4 = TIMED]
    /// </summary>
    public DbSet<Enum.EnumTurmenuCommandKoppel> TblEnumTurmenuCommandKoppel { get; set; }
    /// <summary>
    /// Lookup table with no description; its values are read from the database as stored.
    /// </summary>
    public DbSet<Enum.EnumTurwelschejosi> TblEnumTurwelschejosi { get; set; }
    /// <summary>
    /// Erste Inhaltsangabe des Feldes "MobilCode", der speziell mit dem MC8 zusammenhängt.
    /// als machine specific code for the Android App of blueControl (used in function ‚Offlinemodul'). TURMODE_TYPE_FLAG_REMOTECONTROL	1 TURMODE_TYPE_FLAG_WALKTHROUGH	2 TURMODE_TYPE_FLAG_ALARM	4 TURMODE_TYPE_FLAG_PANIC	8
    /// </summary>
    public DbSet<Enum.EnumTurmobilcode> TblEnumTurmobilcode { get; set; }
    /// <summary>
    /// Alarmflag, das für die Türkomponenten auftreten kann
    /// </summary>
    public DbSet<Enum.EnumTuralarm> TblEnumTuralarm { get; set; }

    /// <summary>
    /// Listentyp, der für die Türkomponenten auftreten kann
    /// </summary>
    public DbSet<Enum.EnumTurliststatus> TblEnumTurlist { get; set; }

	/// <summary>
	/// Die Werte der EnumTbl korrespondieren mit dem Character-Enum der Firmware
	/// Fürs erste sind die Word-Werte auch enthalten, beim MC ist es anders.
	/// </summary>
	public DbSet<Enum.EnumTurreturncode> TblEnumTurreturncode { get; set; }
    /// <summary>
    /// Liste der Firmenwarewerte, die man für das Service- und Info-Werkzeug braucht
    /// N_A_Flag N_A_Size	N_B_Flag N_B_Size	N_C_Flag N_C_Size	N_D_Flag N_D_Size	N_E_Flag	N_E_Size	N_F_Flag	N_F_Size	N_G_Flag	N_G_Size	N_H_Flag	N_H_Size	N_I_Flag	N_I_Size	N_J_Flag	N_J_Size	N_K_Flag N_K_Size	N_L_Flag
    /// </summary>
    public DbSet<Enum.TZEnumTurfunction> TblEnumTurfunction { get; set; }
    /// <summary>
    /// Lookup sets with the TZ prefix live in the Enum namespace like the others.
    /// </summary>
    public DbSet<Enum.TZEnumTurbatterieart> TblEnumTurbatterieart { get; set; }
    public DbSet<Enum.TZEnumTurtestAuffaelligkeit> TblEnumTurtestAuffaelligkeit { get; set; }
    public DbSet<Anzeigeart> TblAnzeigeart { get; set; }
    /// <summary>
    /// ZkzTyp and Anzeigeart are lookup sets placed among the enum tables but live outside the Enum
    /// namespace.
    /// </summary>
    public DbSet<ZkzTyp> TblZkzTyp { get; set; }

    #endregion

    /// <summary>
    /// Only Feldsteuerung is configured here. Its keys and unique indexes are enforced by the
    /// database, so callers must check for existing rows before inserting or handle the update
    /// failure.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Feldsteuerung>(entity =>
        {
            // The primary key name is fixed as PK_tblFeldsteuerung so the model matches the
            // existing constraint name in the database; without it EF Core would derive its own
            // name and migrations would try to rename the constraint.
            entity.HasKey(e => e.Id).HasName("PK_tblFeldsteuerung");

            // The key is never generated by the database, so every new Feldsteuerung row must get
            // its Id from the caller before SaveChanges. An insert that leaves Id at its default
            // value is sent with that value as the key, and a second such insert collides with the
            // primary key.
            entity.Property(e => e.Id).ValueGeneratedNever();

            // At most one field-control row may exist per pair of ObjektId and FeldId. The same
            // FeldId may appear under other ObjektId values, but a duplicate pair is rejected by
            // the database on SaveChanges.
            entity.HasIndex(e => new { e.ObjektId, e.FeldId }).HasDatabaseName("UQ_tblFeldsteuerung_ObjektId_FeldId").IsUnique();

            // OrgeinheitTyp alone is unique, so no two field-control rows may share the same
            // value, even for different objects or fields. Inserting a second row with an existing
            // OrgeinheitTyp fails at the database, not in the model.
            entity.HasIndex(e => e.OrgeinheitTyp).HasDatabaseName("UQ_tblFeldsteuerung_OrgeinheitTyp").IsUnique();
        });

    }

}
