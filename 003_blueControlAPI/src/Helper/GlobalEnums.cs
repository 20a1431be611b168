/*
 * Declares the application's domain enums and turns their values into localized display text, all
 * inside one static class that keeps no state. Each ...Uebersetzen method is a switch expression.
 * It picks one or more resource keys for the given value and reads their text from the passed
 * IStringLocalizer<L10n> through the ValueForKey and ValueForPropertyName extensions. Values
 * without an arm go to a last arm that, depending on the method, looks the text up by name or
 * number, returns an empty string, or throws ArgumentOutOfRangeException. The three AenderungsTyp
 * constants mark bounds in that enum's numbering. No call order is needed, since every method
 * reads only its arguments.
 */
using System;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;
using DTO = blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Helper
{
    /// <summary>
    /// Static, so it is never instantiated. Outside code reaches the nested enums as
    /// GlobalEnums.AenderungsTyp and so on, while the constants and translation methods here use
    /// them unqualified.
    /// </summary>
    public static class GlobalEnums
    {
        /// <summary>
        /// Typed as AenderungsTyp but given the literal 0, so it equals AenderungsTyp.None and does
        /// not follow that member if None is ever renumbered. It is the low end of the span that
        /// ends at AenderungsTypEndeBerechtigungsaenderungen.
        /// </summary>
        public const AenderungsTyp AenderungsTypStart = 0;

        /// <summary>
        /// Refers to SperrenNeg by name, so its value, 19 here, moves with that member if it is
        /// renumbered. From AenderungsTypStart (0) up to this bound lie None, Gsb (1) through
        /// Sperren (9), and their Neg counterparts up to 19.
        /// </summary>
        public const AenderungsTyp AenderungsTypEndeBerechtigungsaenderungen = AenderungsTyp.SperrenNeg;

        /// <summary>
        /// Refers to Feiertage (20), one above SperrenNeg (19). The end of the previous span and
        /// this start are therefore adjacent numbers with no value between them.
        /// </summary>
        public const AenderungsTyp AenderungsTypStartParameteraenderungen = AenderungsTyp.Feiertage;

        #region Datamodell(Namespace)

        /// <summary>
        /// Reads each listed member's text from its key in L10n.AktionsTyp. ZutrittDeaktiviert (8)
        /// has no arm, so it reaches the last arm, which passes the type L10n.AktionsTyp and the
        /// text "ZutrittDeaktiviert" to ValueForPropertyName. A number cast into the enum with no
        /// member, such as 42, arrives there as "42", because Enum.ToString returns the digits when
        /// no name matches.
        /// </summary>
        public static string AktionsTypUebersetzen(AktionsTyp aktionsTyp, IStringLocalizer<L10n> loc) => aktionsTyp switch
        {
            AktionsTyp.None => loc.ValueForKey(L10n.AktionsTyp.None),
            AktionsTyp.Angelegt => loc.ValueForKey(L10n.AktionsTyp.Angelegt),
            AktionsTyp.Geaendert => loc.ValueForKey(L10n.AktionsTyp.Geaendert),
            AktionsTyp.Geloescht => loc.ValueForKey(L10n.AktionsTyp.Geloescht),
            AktionsTyp.AutoGeloescht => loc.ValueForKey(L10n.AktionsTyp.AutoGeloescht),
            AktionsTyp.Rueckgaengig => loc.ValueForKey(L10n.AktionsTyp.Rueckgaengig),
            AktionsTyp.Depot => loc.ValueForKey(L10n.AktionsTyp.Depot),
            AktionsTyp.Entfernt => loc.ValueForKey(L10n.AktionsTyp.Entfernt),
            _ => loc.ValueForPropertyName(typeof(L10n.AktionsTyp), aktionsTyp.ToString())
        };

        /// <summary>
        /// All fifteen SystemEreignisGruppe members have an arm. The last arm is reached only by
        /// numbers outside 0 to 14 cast into the enum. For (SystemEreignisGruppe)15 it passes
        /// L10n.SystemProtokollEreignisGruppe and "15" to ValueForPropertyName.
        /// </summary>
        public static string SystemEreignisGruppeUebersetzen(SystemEreignisGruppe systemEreignisGruppe, IStringLocalizer<L10n> loc) => systemEreignisGruppe switch
        {
            SystemEreignisGruppe.System => loc.ValueForKey(L10n.SystemProtokollEreignisGruppe.System),
            SystemEreignisGruppe.Benutzer => loc.ValueForKey(L10n.SystemProtokollEreignisGruppe.Benutzer),
            SystemEreignisGruppe.Kommunikation => loc.ValueForKey(L10n.SystemProtokollEreignisGruppe.Kommunikation),
            SystemEreignisGruppe.Subkommunikation => loc.ValueForKey(L10n.SystemProtokollEreignisGruppe.Subkommunikation),
            SystemEreignisGruppe.Admin => loc.ValueForKey(L10n.SystemProtokollEreignisGruppe.Admin),
            SystemEreignisGruppe.Comtask => loc.ValueForKey(L10n.SystemProtokollEreignisGruppe.Comtask),
            SystemEreignisGruppe.Hotel => loc.ValueForKey(L10n.SystemProtokollEreignisGruppe.Hotel),
            SystemEreignisGruppe.Transaktionen => loc.ValueForKey(L10n.SystemProtokollEreignisGruppe.Transaktionen),
            SystemEreignisGruppe.Tuerkomponenten => loc.ValueForKey(L10n.SystemProtokollEreignisGruppe.Tuerkomponenten),
            SystemEreignisGruppe.Schliessmedien => loc.ValueForKey(L10n.SystemProtokollEreignisGruppe.Schliessmedien),
            SystemEreignisGruppe.Ldap => loc.ValueForKey(L10n.SystemProtokollEreignisGruppe.Ldap),
            SystemEreignisGruppe.Zkz => loc.ValueForKey(L10n.SystemProtokollEreignisGruppe.Zkz),
            SystemEreignisGruppe.Import => loc.ValueForKey(L10n.SystemProtokollEreignisGruppe.Import),
            SystemEreignisGruppe.Export => loc.ValueForKey(L10n.SystemProtokollEreignisGruppe.Export),
            SystemEreignisGruppe.EntraId => loc.ValueForKey(L10n.SystemProtokollEreignisGruppe.EntraId),
            _ => loc.ValueForPropertyName(typeof(L10n.SystemProtokollEreignisGruppe), systemEreignisGruppe.ToString())
        };

        /// <summary>
        /// Keys come from L10n.SystemProtokollEreignis and mostly share the member's name. Members
        /// without an arm are SystemDatabaseUpdateStatsPermissionError (23),
        /// VnBefehleLocalGeloescht (910), VnBefehleGlobalGeloescht (920) and
        /// TuerkomponentenInfoErhalten (1012). These fall to the last arm, which looks up their
        /// member name within that same L10n type. A new event added to SystemEreignis without an
        /// arm here gets its text through that name-based lookup.
        /// </summary>
        public static string SystemEreignisUebersetzen(SystemEreignis systemEreignis, IStringLocalizer<L10n> loc) => systemEreignis switch
        {
            SystemEreignis.SystemStart => loc.ValueForKey(L10n.SystemProtokollEreignis.SystemStart),
            SystemEreignis.SystemEnde => loc.ValueForKey(L10n.SystemProtokollEreignis.SystemEnde),
            SystemEreignis.SystemJobStart => loc.ValueForKey(L10n.SystemProtokollEreignis.SystemJobStart),
            SystemEreignis.SystemJobPersonDeleted => loc.ValueForKey(L10n.SystemProtokollEreignis.SystemJobPersonDeleted),
            SystemEreignis.SystemJobGastPersonDeleted => loc.ValueForKey(L10n.SystemProtokollEreignis.SystemJobPersonDeleted),
            SystemEreignis.SystemBlacklistTokenDeleted => loc.ValueForKey(L10n.SystemProtokollEreignis.SystemBlacklistTokenDeleted),
            SystemEreignis.SystemKeyStoreFilled => loc.ValueForKey(L10n.SystemProtokollEreignis.SystemKeyStoreFilled),
            SystemEreignis.SystemJobBewegungsdatenDeleted => loc.ValueForKey(L10n.SystemProtokollEreignis.SystemJobBewegungsdatenDeleted),
            SystemEreignis.SystemUpdateCompleted => loc.ValueForKey(L10n.SystemProtokollEreignis.SystemUpdateCompleted),
            SystemEreignis.SystemJobCompleted => loc.ValueForKey(L10n.SystemProtokollEreignis.SystemJobCompleted),
            SystemEreignis.SystemDatabaseBackupOk => loc.ValueForKey(L10n.SystemProtokollEreignis.SystemDatabaseBackupOk),
            SystemEreignis.SystemDatabaseBackupOpenDeviceError => loc.ValueForKey(L10n.SystemProtokollEreignis.SystemDatabaseBackupOpenDeviceError),
            SystemEreignis.SystemDatabaseBackupDefaultError => loc.ValueForKey(L10n.SystemProtokollEreignis.SystemDatabaseBackupDefaultError),
            SystemEreignis.BenutzerLogin => loc.ValueForKey(L10n.SystemProtokollEreignis.BenutzerLogin),
            SystemEreignis.BenutzerTokenRefresh => loc.ValueForKey(L10n.SystemProtokollEreignis.BenutzerTokenRefresh),
            SystemEreignis.BenutzerLogout => loc.ValueForKey(L10n.SystemProtokollEreignis.BenutzerLogout),
            SystemEreignis.BenutzerLogoutAuto => loc.ValueForKey(L10n.SystemProtokollEreignis.BenutzerLogoutAuto),
            SystemEreignis.BenutzerNotActiv => loc.ValueForKey(L10n.SystemProtokollEreignis.BenutzerNotActiv),
            SystemEreignis.BenutzerLocked => loc.ValueForKey(L10n.SystemProtokollEreignis.BenutzerLocked),
            SystemEreignis.BenutzerTokenOnBlacklist => loc.ValueForKey(L10n.SystemProtokollEreignis.BenutzerTokenOnBlacklist),
            SystemEreignis.BenutzerBdeImportOk => loc.ValueForKey(L10n.SystemProtokollEreignis.BenutzerBdeImportOk),
            SystemEreignis.BenutzerCheckExternalDatabaseBackup => loc.ValueForKey(L10n.SystemProtokollEreignis.BenutzerCheckExternalDatabaseBackup),
            SystemEreignis.BenutzerLoginFailed => loc.ValueForKey(L10n.SystemProtokollEreignis.BenutzerLoginFailed),
            SystemEreignis.KommunikationBxpTimeDifference15Min => loc.ValueForKey(L10n.SystemProtokollEreignis.KommunikationBxpTimeDifference15Min),
            SystemEreignis.AlarmEmailWeiterleitung => loc.ValueForKey(L10n.SystemProtokollEreignis.AlarmEmailWeiterleitung),
            SystemEreignis.ImportTueren => loc.ValueForKey(L10n.SystemProtokollEreignis.ImportTueren),
            SystemEreignis.ImportPersonen => loc.ValueForKey(L10n.SystemProtokollEreignis.ImportPersonen),
            SystemEreignis.ExportTuer => loc.ValueForKey(L10n.SystemProtokollEreignis.ExportTuer),
            SystemEreignis.ExportTuerkomponenten => loc.ValueForKey(L10n.SystemProtokollEreignis.ExportTuerkomponenten),
            SystemEreignis.ExportPersonen => loc.ValueForKey(L10n.SystemProtokollEreignis.ExportPersonen),
            SystemEreignis.ExportIdentmedien => loc.ValueForKey(L10n.SystemProtokollEreignis.ExportIdentmedien),
            SystemEreignis.ExportEvents => loc.ValueForKey(L10n.SystemProtokollEreignis.ExportEvents),
            SystemEreignis.ExportAnwesenheit => loc.ValueForKey(L10n.SystemProtokollEreignis.ExportAnwesenheit),
            SystemEreignis.ExportMatrixPersonen => loc.ValueForKey(L10n.SystemProtokollEreignis.ExportMatrixPersonen),
            SystemEreignis.ExportMatrixGruppenSchliessungen => loc.ValueForKey(L10n.SystemProtokollEreignis.ExportMatrixGruppenSchliessungen),
            SystemEreignis.ExportMatrixGruppenSchliessungsBausteine => loc.ValueForKey(L10n.SystemProtokollEreignis.ExportMatrixGruppenSchliessungsBausteine),
            SystemEreignis.OpenBxpTransaktionen => loc.ValueForKey(L10n.SystemProtokollEreignis.OpenBxpTransaktionen),
            SystemEreignis.TransaktionenGeloescht => loc.ValueForKey(L10n.SystemProtokollEreignis.TransaktionenGeloescht),
            SystemEreignis.TuerkomponenteDeleted => loc.ValueForKey(L10n.SystemProtokollEreignis.TuerkomponenteDeleted),
            SystemEreignis.TuerkomponenteBatteryTypeNotFound => loc.ValueForKey(L10n.SystemProtokollEreignis.TuerkomponenteBatteryTypeNotFound),
            SystemEreignis.TuerkomponenteFirmwareUpdateStart => loc.ValueForKey(L10n.SystemProtokollEreignis.TuerkomponenteFirmwareUpdateStart),
            SystemEreignis.TuerkomponenteFirmwareUpdateEnd => loc.ValueForKey(L10n.SystemProtokollEreignis.TuerkomponenteFirmwareUpdateEnd),
            SystemEreignis.TuerkomponenteFirmwareUpdateError => loc.ValueForKey(L10n.SystemProtokollEreignis.TuerkomponenteFirmwareUpdateError),
            SystemEreignis.TuerkomponenteTransaktionenAbgeschlossenGesetzt => loc.ValueForKey(L10n.SystemProtokollEreignis.TuerkomponenteTransaktionenAbgeschlossenGesetzt),
            SystemEreignis.TuerkomponenteSteuereinheitFirmwareUpdateStart => loc.ValueForKey(L10n.SystemProtokollEreignis.TuerkomponenteSteuereinheitFirmwareUpdateStart),
            SystemEreignis.TuerkomponenteSteuereinheitFirmwareUpdateEnd => loc.ValueForKey(L10n.SystemProtokollEreignis.TuerkomponenteSteuereinheitFirmwareUpdateEnd),
            SystemEreignis.TuerkomponenteSteuereinheitFirmwareUpdateError => loc.ValueForKey(L10n.SystemProtokollEreignis.TuerkomponenteSteuereinheitFirmwareUpdateError),
            SystemEreignis.TuerkomponenteTouchTerminalFirmwareUpdateStart => loc.ValueForKey(L10n.SystemProtokollEreignis.TuerkomponenteTouchTerminalFirmwareUpdateStart),
            SystemEreignis.TuerkomponenteTouchTerminalFirmwareUpdateEnd => loc.ValueForKey(L10n.SystemProtokollEreignis.TuerkomponenteTouchTerminalFirmwareUpdateEnd),
            SystemEreignis.TuerkomponenteTouchTerminalFirmwareUpdateError => loc.ValueForKey(L10n.SystemProtokollEreignis.TuerkomponenteTouchTerminalFirmwareUpdateError),
            SystemEreignis.SchliessmediumDeleted => loc.ValueForKey(L10n.SystemProtokollEreignis.SchliessmediumDeleted),
            SystemEreignis.SchliessmediumConvertToVn => loc.ValueForKey(L10n.SystemProtokollEreignis.SchliessmediumConvertToVn),
            SystemEreignis.SchliessmediumSynchronisiertViaBxp => loc.ValueForKey(L10n.SystemProtokollEreignis.SchliessmediumSynchronisiertViaBxp),
            SystemEreignis.SchliessmediumSynchronisiertViaAufbuchleser => loc.ValueForKey(L10n.SystemProtokollEreignis.SchliessmediumSynchronisiertViaAufbuchleser),
            SystemEreignis.SchliessmediumSynchronisiertViaUsbOrBxp => loc.ValueForKey(L10n.SystemProtokollEreignis.SchliessmediumSynchronisiertViaUsbOrBxp),
            SystemEreignis.IdentmediumFirmwareUpdateStart => loc.ValueForKey(L10n.SystemProtokollEreignis.IdentmediumFirmwareUpdateStart),
            SystemEreignis.IdentmediumFirmwareUpdateEnd => loc.ValueForKey(L10n.SystemProtokollEreignis.IdentmediumFirmwareUpdateEnd),
            SystemEreignis.IdentmediumFirmwareUpdateError => loc.ValueForKey(L10n.SystemProtokollEreignis.IdentmediumFirmwareUpdateError),
            SystemEreignis.LdapImportGestartet => loc.ValueForKey(L10n.SystemProtokollEreignis.LdapImportGestartet),
            SystemEreignis.LdapImportErfolgreich => loc.ValueForKey(L10n.SystemProtokollEreignis.LdapImportErfolgreich),
            SystemEreignis.LdapImportFehlgeschlagen => loc.ValueForKey(L10n.SystemProtokollEreignis.LdapImportFehlgeschlagen),
            SystemEreignis.EntraIdImportGestartet => loc.ValueForKey(L10n.SystemProtokollEreignis.EntraIdImportGestartet),
            SystemEreignis.EntraIdImportErfolgreich => loc.ValueForKey(L10n.SystemProtokollEreignis.EntraIdImportErfolgreich),
            SystemEreignis.EntraIdImportFehlgeschlagen => loc.ValueForKey(L10n.SystemProtokollEreignis.EntraIdImportFehlgeschlagen),
            SystemEreignis.ComServerResetGestartet => loc.ValueForKey(L10n.SystemProtokollEreignis.ComServerResetGestartet),
            SystemEreignis.ComServerResetErfolgreich => loc.ValueForKey(L10n.SystemProtokollEreignis.ComServerResetErfolgreich),
            SystemEreignis.ComServerResetFehlgeschlagen => loc.ValueForKey(L10n.SystemProtokollEreignis.ComServerResetFehlgeschlagen),
            SystemEreignis.ZkzFirmwareUpdateStart => loc.ValueForKey(L10n.SystemProtokollEreignis.ZkzFirmwareUpdateStart),
            SystemEreignis.ZkzFirmwareUpdateEnd => loc.ValueForKey(L10n.SystemProtokollEreignis.ZkzFirmwareUpdateEnd),
            SystemEreignis.ZkzFirmwareUpdateError => loc.ValueForKey(L10n.SystemProtokollEreignis.ZkzFirmwareUpdateError),
            SystemEreignis.ZkzModulFirmwareUpdateStart => loc.ValueForKey(L10n.SystemProtokollEreignis.ZkzModulFirmwareUpdateStart),
            SystemEreignis.ZkzModulFirmwareUpdateEnd => loc.ValueForKey(L10n.SystemProtokollEreignis.ZkzModulFirmwareUpdateEnd),
            SystemEreignis.ZkzModulFirmwareUpdateError => loc.ValueForKey(L10n.SystemProtokollEreignis.ZkzModulFirmwareUpdateError),
            SystemEreignis.Exception => loc.ValueForKey(L10n.SystemProtokollEreignis.Exception),
            _ => loc.ValueForPropertyName(typeof(L10n.SystemProtokollEreignis), systemEreignis.ToString())
        };

        /// <summary>
        /// Every listed key is Aenderungen_Typ_ followed by the member's number, for example SmGs
        /// (8) to Aenderungen_Typ_8 and DfgKalender (103) to Aenderungen_Typ_103. The last arm
        /// builds the same kind of key from the number with the "D" format. So None (0),
        /// Einzelschliessung (3), ZkzParameter (72), BerechtigungSchliessmedium (104) and
        /// BerechtigungPerson (105) ask for Aenderungen_Typ_0, _3, _72, _104 and _105. That lookup
        /// goes through the ValueForPropertyName overload that takes only a string and no L10n
        /// type.
        /// </summary>
        public static string AenderungsTypUebersetzen(AenderungsTyp aenderungsTyp, IStringLocalizer<L10n> loc) => aenderungsTyp switch
        {
            AenderungsTyp.Gsb => loc.ValueForKey(L10n.Aenderungen_Typ_1),
            AenderungsTyp.Gs => loc.ValueForKey(L10n.Aenderungen_Typ_2),
            AenderungsTyp.EinzelschliessungPlus => loc.ValueForKey(L10n.Aenderungen_Typ_4),
            AenderungsTyp.EinzelschliessungMinus => loc.ValueForKey(L10n.Aenderungen_Typ_5),
            AenderungsTyp.EinzelschliessungEma => loc.ValueForKey(L10n.Aenderungen_Typ_6),
            AenderungsTyp.SmGs => loc.ValueForKey(L10n.Aenderungen_Typ_8),
            AenderungsTyp.Sperren => loc.ValueForKey(L10n.Aenderungen_Typ_9),
            AenderungsTyp.BerechtigungenKomplett => loc.ValueForKey(L10n.Aenderungen_Typ_10),
            AenderungsTyp.GsbNeg => loc.ValueForKey(L10n.Aenderungen_Typ_11),
            AenderungsTyp.GsNeg => loc.ValueForKey(L10n.Aenderungen_Typ_12),
            AenderungsTyp.EinzelschliessungPlusNeg => loc.ValueForKey(L10n.Aenderungen_Typ_14),
            AenderungsTyp.EinzelschliessungMinusNeg => loc.ValueForKey(L10n.Aenderungen_Typ_15),
            AenderungsTyp.EinzelschliessungEmaNeg => loc.ValueForKey(L10n.Aenderungen_Typ_16),
            AenderungsTyp.SmGsNeg => loc.ValueForKey(L10n.Aenderungen_Typ_18),
            AenderungsTyp.SperrenNeg => loc.ValueForKey(L10n.Aenderungen_Typ_19),
            AenderungsTyp.Feiertage => loc.ValueForKey(L10n.Aenderungen_Typ_20),
            AenderungsTyp.FeiertageRegionen => loc.ValueForKey(L10n.Aenderungen_Typ_21),
            AenderungsTyp.Sondertage => loc.ValueForKey(L10n.Aenderungen_Typ_22),
            AenderungsTyp.Umschalttage => loc.ValueForKey(L10n.Aenderungen_Typ_23),
            AenderungsTyp.Aufbuchkalender => loc.ValueForKey(L10n.Aenderungen_Typ_24),
            AenderungsTyp.TapInit => loc.ValueForKey(L10n.Aenderungen_Typ_25),
            AenderungsTyp.TapParameter => loc.ValueForKey(L10n.Aenderungen_Typ_26),
            AenderungsTyp.TapConfig => loc.ValueForKey(L10n.Aenderungen_Typ_27),
            AenderungsTyp.TapReadConfig => loc.ValueForKey(L10n.Aenderungen_Typ_28),
            AenderungsTyp.TapLockerNames => loc.ValueForKey(L10n.Aenderungen_Typ_29),
            AenderungsTyp.AllgemeineZeitprofile => loc.ValueForKey(L10n.Aenderungen_Typ_30),
            AenderungsTyp.ZylinderspezifischeZeitprofile => loc.ValueForKey(L10n.Aenderungen_Typ_31),
            AenderungsTyp.Schliessmedium => loc.ValueForKey(L10n.Aenderungen_Typ_40),
            AenderungsTyp.SchliessmediumKomplett => loc.ValueForKey(L10n.Aenderungen_Typ_41),
            AenderungsTyp.Firmwareupdate => loc.ValueForKey(L10n.Aenderungen_Typ_50),
            AenderungsTyp.FirmwareupdateTouchTerminal => loc.ValueForKey(L10n.Aenderungen_Typ_51),
            AenderungsTyp.FirmwareupdateZkz => loc.ValueForKey(L10n.Aenderungen_Typ_52),
            AenderungsTyp.ZkzReadInfo => loc.ValueForKey(L10n.Aenderungen_Typ_60),
            AenderungsTyp.ZkzEventKonfig => loc.ValueForKey(L10n.Aenderungen_Typ_61),
            AenderungsTyp.ZkzTuerkomponenteParameter => loc.ValueForKey(L10n.Aenderungen_Typ_62),
            AenderungsTyp.ZkzTuerkomponentenParameter => loc.ValueForKey(L10n.Aenderungen_Typ_63),
            AenderungsTyp.ZkzInit => loc.ValueForKey(L10n.Aenderungen_Typ_64),
            AenderungsTyp.ZkzIdentmediumStammdaten => loc.ValueForKey(L10n.Aenderungen_Typ_65),
            AenderungsTyp.ZkzReadTuerkomponenteParameter => loc.ValueForKey(L10n.Aenderungen_Typ_66),
            AenderungsTyp.ZkzReadTuerkomponentenParameter => loc.ValueForKey(L10n.Aenderungen_Typ_67),
            AenderungsTyp.ZkzServiceModeActivated => loc.ValueForKey(L10n.Aenderungen_Typ_68),
            AenderungsTyp.ZkzBackupConfig => loc.ValueForKey(L10n.Aenderungen_Typ_69),
            AenderungsTyp.ZkzReplaceMainModule => loc.ValueForKey(L10n.Aenderungen_Typ_70),
            AenderungsTyp.ZkzServiceModeDeactivated => loc.ValueForKey(L10n.Aenderungen_Typ_71),
            AenderungsTyp.TouchTerminalAttach => loc.ValueForKey(L10n.Aenderungen_Typ_80),
            AenderungsTyp.TouchTerminalRemove => loc.ValueForKey(L10n.Aenderungen_Typ_81),
            AenderungsTyp.TouchTerminalConfig => loc.ValueForKey(L10n.Aenderungen_Typ_82),
            AenderungsTyp.KomponenteParameter => loc.ValueForKey(L10n.Aenderungen_Typ_100),
            AenderungsTyp.BerechtigungenIdentmedium => loc.ValueForKey(L10n.Aenderungen_Typ_101),
            AenderungsTyp.WriteActorConfig => loc.ValueForKey(L10n.Aenderungen_Typ_102),
            AenderungsTyp.DfgKalender => loc.ValueForKey(L10n.Aenderungen_Typ_103),
            _ => loc.ValueForPropertyName($"Aenderungen_Typ_{(int)aenderungsTyp:D}"),
        };

        /// <summary>
        /// Takes a nullable Sprache. Null and any number outside 0 to 7 return string.Empty without
        /// a lookup or an exception. All eight defined languages have an arm. Unlike the other
        /// methods here it is internal, so only code in the same assembly can call it.
        /// </summary>
        internal static string SpracheUebersetzen(Sprache? sprache, IStringLocalizer<L10n> loc) => sprache switch
        {
            Sprache.Deutsch => loc.ValueForKey(L10n.Deutsch),
            Sprache.Englisch => loc.ValueForKey(L10n.Englisch),
            Sprache.Franzoesisch => loc.ValueForKey(L10n.Franzoesisch),
            Sprache.Niederlaendisch => loc.ValueForKey(L10n.Niederlaendisch),
            Sprache.Polnisch => loc.ValueForKey(L10n.Polnisch),
            Sprache.Spanisch => loc.ValueForKey(L10n.Spanisch),
            Sprache.Tschechisch => loc.ValueForKey(L10n.Tschechisch),
            Sprache.Italienisch => loc.ValueForKey(L10n.Italienisch),
            _ => string.Empty
        };

        /// <summary>
        /// Most keys repeat the member name, but three add a prefix: StillerAlarm reads
        /// AlarmPinTerminalStillerAlarm, FailedToLockIdentMediumVirally reads
        /// AlarmFailedToLockIdentMediumVirally, and LocalVnCommandExpired reads
        /// AlarmLocalVnCommandExpired. AlarmEmailWeiterleitung (6) has no arm. The last arm passes
        /// its name as the only argument to ValueForPropertyName, without an L10n type.
        /// </summary>
        public static string AlarmtypenUebersetzen(Alarmtypen alarmtyp, IStringLocalizer<L10n> loc) => alarmtyp switch
        {
            Alarmtypen.DatenbanksicherungFehlgeschlagen => loc.ValueForKey(L10n.DatenbanksicherungFehlgeschlagen),
            Alarmtypen.AlarmQuittiert => loc.ValueForKey(L10n.AlarmQuittiert),
            Alarmtypen.Systemstart => loc.ValueForKey(L10n.Systemstart),
            Alarmtypen.SystemUhrzeitGeaendert => loc.ValueForKey(L10n.SystemUhrzeitGeaendert),
            Alarmtypen.TuerkomponenteBatterieInnenwiderstandKritisch => loc.ValueForKey(L10n.TuerkomponenteBatterieInnenwiderstandKritisch),
            Alarmtypen.TuerkomponenteBatterieKapazitaetVerbraucht => loc.ValueForKey(L10n.TuerkomponenteBatterieKapazitaetVerbraucht),
            Alarmtypen.TuerkomponenteBatterieLebensdauerUeberschritten => loc.ValueForKey(L10n.TuerkomponenteBatterieLebensdauerUeberschritten),
            Alarmtypen.TuerkomponenteUhrUngueltig => loc.ValueForKey(L10n.TuerkomponenteUhrUngueltig),
            Alarmtypen.TuerkomponenteEventlisteFastVoll => loc.ValueForKey(L10n.TuerkomponenteEventlisteFastVoll),
            Alarmtypen.AlarmTuerAufbruch => loc.ValueForKey(L10n.AlarmTuerAufbruch),
            Alarmtypen.AlarmTuerZuLangeOffen => loc.ValueForKey(L10n.AlarmTuerZuLangeOffen),
            Alarmtypen.StillerAlarm => loc.ValueForKey(L10n.AlarmPinTerminalStillerAlarm),
            Alarmtypen.AlarmPinCodeMaximumAttemptsExceeded => loc.ValueForKey(L10n.AlarmPinCodeMaximumAttemptsExceeded),
            Alarmtypen.FailedToLockIdentMediumVirally => loc.ValueForKey(L10n.AlarmFailedToLockIdentMediumVirally),
            Alarmtypen.LocalVnCommandExpired => loc.ValueForKey(L10n.AlarmLocalVnCommandExpired),
            Alarmtypen.NewVersionAvailable => loc.ValueForKey(L10n.NewVersionAvailable),
            _ => loc.ValueForPropertyName(alarmtyp.ToString())
        };

        /// <summary>
        /// Null, Manuell (4), Datumszeitraum (5) and numbers with no member all return
        /// string.Empty. Stunden and Tage reuse the plural time-unit keys hour and day from
        /// L10n.ZeiteinheitenPlural. Wochentage reads the key Wochentage_, which is a different
        /// member from the nested L10n.Wochentage type read by the next method.
        /// </summary>
        public static string AufbuchIntervalltypUebersetzen(AufbuchIntervalltyp? aufbuchIntervallTyp, IStringLocalizer<L10n> loc) => aufbuchIntervallTyp switch
        {
            AufbuchIntervalltyp.Ohne => loc.ValueForKey(L10n.Ohne),
            AufbuchIntervalltyp.Stunden => loc.ValueForKey(L10n.ZeiteinheitenPlural.hour),
            AufbuchIntervalltyp.Tage => loc.ValueForKey(L10n.ZeiteinheitenPlural.day),
            AufbuchIntervalltyp.Wochentage => loc.ValueForKey(L10n.Wochentage_),
            _ => string.Empty,
        };

        /// <summary>
        /// Joins two weekday texts with a fixed, unlocalized hyphen. The first part is always the
        /// text of Wochentage._1, and the second is the key whose index is the enum value plus one.
        /// For MoFr (4) it returns the text of _1, a hyphen, and the text of _5. Mo (0) returns the
        /// _1 text alone. Null and numbers above 6 give string.Empty.
        /// </summary>
        public static string AufbuchIntervallWochentageUebersetzen(AufbuchIntervallWochentage? aufbuchIntervallWochentage, IStringLocalizer<L10n> loc) => aufbuchIntervallWochentage switch
        {
            AufbuchIntervallWochentage.Mo => loc.ValueForKey(L10n.Wochentage._1),
            AufbuchIntervallWochentage.MoDi => loc.ValueForKey(L10n.Wochentage._1) + "-" + loc.ValueForKey(L10n.Wochentage._2),
            AufbuchIntervallWochentage.MoMi => loc.ValueForKey(L10n.Wochentage._1) + "-" + loc.ValueForKey(L10n.Wochentage._3),
            AufbuchIntervallWochentage.MoDo => loc.ValueForKey(L10n.Wochentage._1) + "-" + loc.ValueForKey(L10n.Wochentage._4),
            AufbuchIntervallWochentage.MoFr => loc.ValueForKey(L10n.Wochentage._1) + "-" + loc.ValueForKey(L10n.Wochentage._5),
            AufbuchIntervallWochentage.MoSa => loc.ValueForKey(L10n.Wochentage._1) + "-" + loc.ValueForKey(L10n.Wochentage._6),
            AufbuchIntervallWochentage.MoSo => loc.ValueForKey(L10n.Wochentage._1) + "-" + loc.ValueForKey(L10n.Wochentage._7),
            _ => string.Empty,
        };

        /// <summary>
        /// All four Datenquelle members have an arm. Any other byte value, for example
        /// (Datenquelle)4, throws ArgumentOutOfRangeException with the parameter name, the value
        /// and a message naming it, where most methods here would fall back to a lookup.
        /// </summary>
        public static string DatenquelleUebersetzen(Datenquelle datenquelle, IStringLocalizer<L10n> loc) => datenquelle switch
        {
            Datenquelle.Manuell => loc.ValueForKey(L10n.Datenquelle.Manuell),
            Datenquelle.Ldap => loc.ValueForKey(L10n.Datenquelle.Ldap),
            Datenquelle.EntraId => loc.ValueForKey(L10n.Datenquelle.EntraId),
            Datenquelle.Csv => loc.ValueForKey(L10n.Datenquelle.Csv),
            _ => throw new ArgumentOutOfRangeException(nameof(datenquelle), datenquelle, $"No translation known for {datenquelle}"),
        };

        /// <summary>
        /// Keys are HardwareType_ plus the member's number, for example ZKZ (64) to
        /// HardwareType_64. The alias members share numbers with listed ones, so GtLxe10s (65) hits
        /// the TAP arm and S3000 (9) hits the Steuereinheit arm. BsBxpLinuxTx28, BsBxpLinuxTxmp and
        /// BsBxpLinuxTxmpYocto5 (224 to 226) have no arm. The last arm asks for HardwareType_224
        /// and so on through the string-only ValueForPropertyName overload.
        /// </summary>
        public static string HardwareTypUebersetzen(HardwareTyp hardwareTyp, IStringLocalizer<L10n> loc) => hardwareTyp switch
        {
            HardwareTyp.EKern01 => loc.ValueForKey(L10n.HardwareType_0),
            HardwareTyp.EKern21 => loc.ValueForKey(L10n.HardwareType_1),
            HardwareTyp.EtbIm => loc.ValueForKey(L10n.HardwareType_2),
            HardwareTyp.OfflineLeser => loc.ValueForKey(L10n.HardwareType_3),
            HardwareTyp.BE6x => loc.ValueForKey(L10n.HardwareType_4),
            HardwareTyp.BE80 => loc.ValueForKey(L10n.HardwareType_5),
            HardwareTyp.EtbIr => loc.ValueForKey(L10n.HardwareType_6),
            HardwareTyp.Steuereinheit => loc.ValueForKey(L10n.HardwareType_9),
            HardwareTyp.TT35Anzeigedisplay => loc.ValueForKey(L10n.HardwareType_10),
            HardwareTyp.EtbMotoreinheit => loc.ValueForKey(L10n.HardwareType_11),
            HardwareTyp.OfflineLeserSr => loc.ValueForKey(L10n.HardwareType_12),
            HardwareTyp.ZKZ => loc.ValueForKey(L10n.HardwareType_64),
            HardwareTyp.TAP => loc.ValueForKey(L10n.HardwareType_65),
            HardwareTyp.OnlineLeser => loc.ValueForKey(L10n.HardwareType_66),
            HardwareTyp.TapSr => loc.ValueForKey(L10n.HardwareType_67),
            HardwareTyp.OnlineLeserSr => loc.ValueForKey(L10n.HardwareType_68),
            HardwareTyp.Programmieradapter => loc.ValueForKey(L10n.HardwareType_128),
            HardwareTyp.BxpRfFrontend => loc.ValueForKey(L10n.HardwareType_129),
            HardwareTyp.BxpLinuxTx28 => loc.ValueForKey(L10n.HardwareType_130),
            HardwareTyp.ProgrammieradapterLayoutV3 => loc.ValueForKey(L10n.HardwareType_131),
            HardwareTyp.BxpLinuxTxmp => loc.ValueForKey(L10n.HardwareType_132),
            HardwareTyp.BxpLinuxTxmpYocto5 => loc.ValueForKey(L10n.HardwareType_133),
            HardwareTyp.BEA => loc.ValueForKey(L10n.HardwareType_144),
            _ => loc.ValueForPropertyName($"HardwareType_{(int)hardwareTyp:D}"),
        };

        /// <summary>
        /// Takes the VnBefehlResult enum from the Datamodell.DTO namespace, reached through the DTO
        /// using alias. Success, ExecutionError and InternalError read keys in L10n.VnBefehlResult.
        /// Any other value throws ArgumentOutOfRangeException that carries only the parameter name,
        /// with no value or message.
        /// </summary>
        public static string VnBefehlResultUebersetzen(DTO.VnBefehlResult result, IStringLocalizer<L10n> loc) => result switch
        {
            DTO.VnBefehlResult.Success => loc.ValueForKey(L10n.VnBefehlResult.Success),
            DTO.VnBefehlResult.ExecutionError => loc.ValueForKey(L10n.VnBefehlResult.ExecutionError),
            DTO.VnBefehlResult.InternalError => loc.ValueForKey(L10n.VnBefehlResult.InternalError),
            _ => throw new ArgumentOutOfRangeException(nameof(result)),
        };
        #endregion Datamodell(Namespace)

        /// <summary>
        /// Numbering starts at 1, so default(AenderungStatus), which is 0, matches no member and
        /// Enum.IsDefined returns false for it. The values rise in the listed order from
        /// Freigegeben (1) to Fehlerhaft (5).
        /// </summary>
        public enum AenderungStatus
        {
            /// <summary>
            /// Freigegeben is 1 here but 2 in BerechtigungsStatus, so the shared name does not mean
            /// a shared number between the two enums.
            /// </summary>
            Freigegeben = 1,
            InUebertragung = 2,
            TeilweiseUebertragen = 3,
            Uebertragen = 4,
            Fehlerhaft = 5,
        }

        /// <summary>
        /// Each Neg member is its base member plus ten: Gsb 1 and GsbNeg 11, Gs 2 and 12,
        /// EinzelschliessungPlus 4 and 14, EinzelschliessungMinus 5 and 15, EinzelschliessungEma 6
        /// and 16, SmGs 8 and 18, and Sperren 9 and SperrenNeg 19. Einzelschliessung (3) has no Neg
        /// partner, and 7, 13 and 17 are unused. The numbers are also the suffixes of the keys read
        /// by AenderungsTypUebersetzen, so renumbering a member changes which text it shows.
        /// </summary>
        public enum AenderungsTyp
        {
            None = 0,
            Gsb = 1,
            Gs = 2,
            Einzelschliessung = 3,
            EinzelschliessungPlus = 4,
            EinzelschliessungMinus = 5,
            EinzelschliessungEma = 6,
            SmGs = 8,
            Sperren = 9,
            BerechtigungenKomplett = 10,
            GsbNeg = 11,
            GsNeg = 12,
            EinzelschliessungPlusNeg = 14,
            EinzelschliessungMinusNeg = 15,
            EinzelschliessungEmaNeg = 16,
            SmGsNeg = 18,
            SperrenNeg = 19,
            /// <summary>
            /// From Feiertage on, members sit in blocks: 20 to 31, 40 and 41, 50 to 52, 60 to 72,
            /// 80 to 82, and 100 to 105. Most blocks share a name prefix such as Schliessmedium,
            /// Firmwareupdate, Zkz or TouchTerminal.
            /// </summary>
            Feiertage = 20,
            FeiertageRegionen = 21,
            Sondertage = 22,
            Umschalttage = 23,
            Aufbuchkalender = 24,
            TapInit = 25,
            TapParameter = 26,
            TapConfig = 27,
            TapReadConfig = 28,
            TapLockerNames = 29,
            AllgemeineZeitprofile = 30,
            ZylinderspezifischeZeitprofile = 31,
            Schliessmedium = 40,
            SchliessmediumKomplett = 41,
            Firmwareupdate = 50,
            FirmwareupdateTouchTerminal = 51,
            FirmwareupdateZkz = 52,
            ZkzReadInfo = 60,
            ZkzEventKonfig = 61,
            ZkzTuerkomponenteParameter = 62,
            ZkzTuerkomponentenParameter = 63,
            ZkzInit = 64,
            ZkzIdentmediumStammdaten = 65,
            ZkzReadTuerkomponenteParameter = 66,
            ZkzReadTuerkomponentenParameter = 67,
            ZkzServiceModeActivated = 68,
            ZkzBackupConfig = 69,
            ZkzReplaceMainModule = 70,
            ZkzServiceModeDeactivated = 71,
            ZkzParameter = 72,
            TouchTerminalAttach = 80,
            TouchTerminalRemove = 81,
            TouchTerminalConfig = 82,
            KomponenteParameter = 100,
            BerechtigungenIdentmedium = 101,
            WriteActorConfig = 102,
            DfgKalender = 103,
            BerechtigungSchliessmedium = 104,
            BerechtigungPerson = 105,
        }

        /// <summary>
        /// Backed by long rather than int, with members running 0 to 8 without gaps. None (0) is
        /// the default value.
        /// </summary>
        public enum AktionsTyp : long
        {
            None = 0,
            Angelegt = 1,
            Geaendert = 2,
            Geloescht = 3,
            AutoGeloescht = 4,
            Rueckgaengig = 5,
            Depot = 6,
            Entfernt = 7,
            ZutrittDeaktiviert = 8,
        }

        /// <summary>
        /// The numbers rise in the listed order, Default 0, Gelb 1, Orange 2 and Rot 3. Default is
        /// also the value an uninitialized field of this type holds.
        /// </summary>
        public enum Alarmdringlichkeiten
        {
            Default = 0,
            Gelb = 1,
            Orange = 2,
            Rot = 3,
        }

        /// <summary>
        /// Contiguous from 0 to 16, with AlarmQuittiert at 0, so default(Alarmtypen) is
        /// AlarmQuittiert rather than an unset marker. AlarmEmailWeiterleitung is 6 here but 200 in
        /// SystemEreignis, so a value cannot be carried between the two enums by casting its
        /// number.
        /// </summary>
        public enum Alarmtypen
        {
            AlarmQuittiert = 0,
            Systemstart = 1,
            SystemUhrzeitGeaendert = 2,
            TuerkomponenteBatterieInnenwiderstandKritisch = 3,
            TuerkomponenteUhrUngueltig = 4,
            DatenbanksicherungFehlgeschlagen = 5,
            AlarmEmailWeiterleitung = 6,
            TuerkomponenteEventlisteFastVoll = 7,
            AlarmTuerAufbruch = 8,
            AlarmTuerZuLangeOffen = 9,
            TuerkomponenteBatterieKapazitaetVerbraucht = 10,
            TuerkomponenteBatterieLebensdauerUeberschritten = 11,
            StillerAlarm = 12,
            AlarmPinCodeMaximumAttemptsExceeded = 13,
            FailedToLockIdentMediumVirally = 14,
            LocalVnCommandExpired = 15,
            NewVersionAvailable = 16,
        }

        /// <summary>
        /// Marked [Flags], so members combine as bits. None (0) has no bits, and HasFlag(None)
        /// returns true for every value, including None itself.
        /// </summary>
        [Flags]
        public enum AssignedComponentTypes
        {
            None = 0,
            OnlineOnly = 1,
            OfflineOnly = 2,
            /// <summary>
            /// Equals OnlineOnly | OfflineOnly (1 | 2 = 3). Because the combination has its own
            /// name, ToString of the OR reads "OnlineOfflineMix", and HasFlag(OnlineOnly) and
            /// HasFlag(OfflineOnly) are both true for it.
            /// </summary>
            OnlineOfflineMix = 3,
        }

        /// <summary>
        /// Values 0 to 6 rise with the day on which the span ends. The default 0 is Mo, the one-day
        /// span, and MoSo (6) is the widest.
        /// </summary>
        public enum AufbuchIntervallWochentage
        {
            Mo = 0,
            MoDi = 1,
            MoMi = 2,
            MoDo = 3,
            MoFr = 4,
            MoSa = 5,
            MoSo = 6,
        }

        /// <summary>
        /// Ohne (0) is the default. Manuell (4) and Datumszeitraum (5) have no text in
        /// AufbuchIntervalltypUebersetzen and show as an empty string there.
        /// </summary>
        public enum AufbuchIntervalltyp
        {
            Ohne = 0,
            Stunden = 1,
            Tage = 2,
            Wochentage = 3,
            Manuell = 4,
            Datumszeitraum = 5,
        }

        /// <summary>
        /// The explicit numbers carry the meaning, not the declaration order, and Enum.GetValues
        /// lists members by number. The numbers cluster by hundreds under shared name prefixes: 1
        /// to 10 Zuordnung, 70s OnLine, 80s and 90s Ghs and Gesperrt, 100s OffLine, 200s Vn, and
        /// 300s OnLineOffLine. In the Zp1 to Zp3 runs of the 100s to 300s the last digit is the Zp
        /// index, for example EinzelschliessungVnZp2 = 212. ZuordnungGruppeZp1 to Zp3 instead use 2
        /// to 4.
        /// </summary>
        public enum BerechtigungsArt
        {
            KeineBerechtigung = 0,
            ZuordnungAktorZuGruppenbaustein = 1,
            ZuordnungGruppeZp1 = 2,
            ZuordnungGruppeZp2 = 3,
            ZuordnungGruppeZp3 = 4,
            ZuordnungGruppeZpVariabel = 5,
            ZuordnungAktorZuGruppenschliessung = 10,
            BerechtigungGhs = 80,
            NegativschliessungGhs = 81,
            EmaBerechtigungGhs = 83,
            Gesperrt = 90,
            GesperrtGhs = 91,
            GruppenberechtigungOffLineZp1 = 101,
            GruppenberechtigungOffLineZp2 = 102,
            GruppenberechtigungOffLineZp3 = 103,
            EinzelschliessungOffLineZp1 = 111,
            EinzelschliessungOffLineZp2 = 112,
            EinzelschliessungOffLineZp3 = 113,
            EmaBerechtigungOffline = 130,
            NegativschliessungOffLine = 140,
            GruppenberechtigungVnZp1 = 201,
            GruppenberechtigungVnZp2 = 202,
            GruppenberechtigungVnZp3 = 203,
            EinzelschliessungVnZp1 = 211,
            EinzelschliessungVnZp2 = 212,
            EinzelschliessungVnZp3 = 213,
            EmaBerechtigungVn = 230,
            NegativschliessungVn = 240,
            GruppenberechtigungVnZeitlichZp = 250,
            EinzelschliessungVnZeitlicherZp = 251,
            NegativschliesungVnZeitlichZp = 252,
            EinzelschliessungVnAnOfflineTkZpVariabel = 260,
            EinzelschliessungVnAnOfflineTkZp1 = 261,
            EinzelschliessungVnAnOfflineTkZp2 = 262,
            EinzelschliessungVnAnOfflineTkZp3 = 263,
            EinzelschliessungVnAnOfflineTkVersioniert = 264,
            GruppenberechtigungOnLineOffLineZp1 = 301,
            GruppenberechtigungOnLineOffLineZp2 = 302,
            GruppenberechtigungOnLineOffLineZp3 = 303,
            GruppenberechtigungOnLineZpVariabel = 305,
            EinzelschliessungOnLineZpVariabel = 310,
            EmaBerechtigungOnLine = 330,
            /// <summary>
            /// This member and the next two (70 to 72), and the Gruppe members (150 to 152), are
            /// declared last but sort numerically below the 200s and 300s.
            /// </summary>
            GruppenberechtigungOnLine = 70,
            EinzelschliessungOnLine = 71,
            NegativschliessungOnLine = 72,
            GruppeGruppenberechtigungOnLine = 150,
            GruppeEinzelschliessungOnLine = 151,
            GruppeNegativschliessungOnLine = 152,
        }

        /// <summary>
        /// KeineBerechtigung (0) and ZuordnungAktorZuGruppenschliessung (10) keep the numbers they
        /// have in BerechtigungsArt. Numbers 20, 30 and 31 exist in this enum and the
        /// Gruppenbaustein variant but not in BerechtigungsArt, so casting one of them to
        /// BerechtigungsArt gives a value with no name.
        /// </summary>
        public enum BerechtigungsArtAktorZuBerechtigungsgruppe
        {
            KeineBerechtigung = 0,
            ZuordnungAktorZuGruppenschliessung = 10,
            BerechtigungsanforderungVonAktorAns = 20,
            EmaBerechtigungsabfrage = 30,
            EmaAbfrageOfflineTuerkomponenten = 31,
        }

        /// <summary>
        /// Same as the previous enum except that its assignment member is
        /// ZuordnungAktorZuGruppenbaustein = 1, the number it also has in BerechtigungsArt. Members
        /// 20, 30 and 31 repeat with the same names and numbers.
        /// </summary>
        public enum BerechtigungsArtAktorZuBerechtigungsgruppenbaustein
        {
            KeineBerechtigung = 0,
            ZuordnungAktorZuGruppenbaustein = 1,
            BerechtigungsanforderungVonAktorAns = 20,
            EmaBerechtigungsabfrage = 30,
            EmaAbfrageOfflineTuerkomponenten = 31,
        }

        /// <summary>
        /// Holds only 0 and 10, each with the same name and number as in BerechtigungsArt.
        /// </summary>
        public enum BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe
        {
            KeineBerechtigung = 0,
            ZuordnungAktorZuGruppenschliessung = 10,
        }

        /// <summary>
        /// Shares names and numbers with BerechtigungsArt for its Ghs, Gesperrt, OffLine, Vn and
        /// OnLineOffLine members and for 72 and 330. It adds 304, 311, 320 and 331 to 339, which
        /// BerechtigungsArt lacks. It leaves out 1 to 10, 70, 71, 150 to 152 and 250 to 252. A
        /// number cast between the two enums keeps its name only for the shared members.
        /// </summary>
        public enum BerechtigungsArtEinzelschliessung
        {
            KeineBerechtigung = 0,
            /// <summary>
            /// Numbers 334 to 339 continue right after ZutrittAutorisationOnlyDezentral (333),
            /// which is declared at the end of the enum.
            /// </summary>
            Einzelberechtigung = 334,
            GruppenschliessungBearbeiten = 335,
            GruppenschliessungEinstecken = 336,
            Zeitprofil = 337,
            EinmalschliessungZp = 338,
            EinmalschliessungZpVariabel = 339,
            BerechtigungGhs = 80,
            NegativschliessungGhs = 81,
            EmaBerechtigungGhs = 83,
            Gesperrt = 90,
            GesperrtGhs = 91,
            GruppenberechtigungOffLineZp1 = 101,
            GruppenberechtigungOffLineZp2 = 102,
            GruppenberechtigungOffLineZp3 = 103,
            EinzelschliessungOffLineZp1 = 111,
            EinzelschliessungOffLineZp2 = 112,
            EinzelschliessungOffLineZp3 = 113,
            EmaBerechtigungOffline = 130,
            NegativschliessungOffLine = 140,
            GruppenberechtigungVnZp1 = 201,
            GruppenberechtigungVnZp2 = 202,
            GruppenberechtigungVnZp3 = 203,
            EinzelschliessungVnZp1 = 211,
            EinzelschliessungVnZp2 = 212,
            EinzelschliessungVnZp3 = 213,
            EmaBerechtigungVn = 230,
            NegativschliessungVn = 240,
            EinzelschliessungVnAnOfflineTkZpVariabel = 260,
            EinzelschliessungVnAnOfflineTkZp1 = 261,
            EinzelschliessungVnAnOfflineTkZp2 = 262,
            EinzelschliessungVnAnOfflineTkZp3 = 263,
            EinzelschliessungVnAnOfflineTkVersioniert = 264,
            GruppenberechtigungOnLineOffLineZp1 = 301,
            GruppenberechtigungOnLineOffLineZp2 = 302,
            GruppenberechtigungOnLineOffLineZp3 = 303,
            GruppenberechtigungOnLineZpVariabel = 305,
            EinzelschliessungOnLineZpVariabel = 310,
            EmaBerechtigungOnLine = 330,
            NegativschliessungOnLine = 72,
            GruppenberechtigungOnLineZpFest = 304,
            EinzelschliessungOnLineZpFest = 311,
            SonderschliessungOnLineZpFest = 320,
            Sabotage = 331,
            Ueberfall = 332,
            ZutrittAutorisationOnlyDezentral = 333,
        }

        /// <summary>
        /// Its four assignment members use 2 to 5 exactly as BerechtigungsArt does, so these
        /// numbers convert between the two enums unchanged.
        /// </summary>
        public enum BerechtigungsArtGruppenschliessung
        {
            KeineBerechtigung = 0,
            ZuordnungGruppeZp1 = 2,
            ZuordnungGruppeZp2 = 3,
            ZuordnungGruppeZp3 = 4,
            ZuordnungGruppeZpVariabel = 5,
        }

        /// <summary>
        /// Several members pair across ten: NichtGesperrt 0 and Gesperrt 10, SollGesperrtWerden 1
        /// and SollEntsperrtWerden 11, SperrungUnterwegs 2 and EntsperrungUnterwegs 12,
        /// NichtGesperrtVerboten 3 and GesperrtVerboten 13, and SperrungFehler 9 and
        /// EntsperrungFehler 19. The rest do not follow this pattern, and 15, 17 and 18 are unused.
        /// </summary>
        public enum BerechtigungsSperrStatus
        {
            NichtGesperrt = 0,
            SollGesperrtWerden = 1,
            SperrungUnterwegs = 2,
            NichtGesperrtVerboten = 3,
            Aktiviert = 4,
            SperrungAngefordert = 5,
            SperrungAngefordertDuringGhsProcessing = 6,
            StartupoffsetAktiv = 7,
            DeaktiviertDuringGhsProcessing = 8,
            SperrungFehler = 9,
            Gesperrt = 10,
            SollEntsperrtWerden = 11,
            EntsperrungUnterwegs = 12,
            GesperrtVerboten = 13,
            GesperrtDuringGhsProcessing = 14,
            /// <summary>
            /// Numbered 16, with 15 left empty before it and 17 and 18 empty after it.
            /// </summary>
            EntsperrungerwartetVn = 16,
            EntsperrungFehler = 19,
        }

        /// <summary>
        /// Nichts = 0 is the unset default, and values 6 and 7 are unused. Fehler = 8 and Abgeschlossen = 9 are
        /// the end states.
        /// </summary>
        public enum BerechtigungsStatus
        {
            Nichts = 0,
            Offen = 1,
            Freigegeben = 2,
            Transport = 3,
            ImAufbuchleser = 4,
            Aufzuheben = 5,
            Fehler = 8,
            Abgeschlossen = 9,
        }

        /// <summary>
        /// Backed by byte, so a value holds 0 to 255. Only 0 to 3 are named, and each of the other
        /// 252 values makes DatenquelleUebersetzen throw.
        /// </summary>
        public enum Datenquelle : byte
        {
            Manuell = 0,
            Ldap = 1,
            EntraId = 2,
            Csv = 3,
        }

        /// <summary>
        /// Only 60 and 80 are named, so default(DownFeiertagSondertagTransaktionsArt), which is 0,
        /// matches neither member.
        /// </summary>
        public enum DownFeiertagSondertagTransaktionsArt
        {
            Feiertag = 60,
            Sondertag = 80,
        }

        /// <summary>
        /// The numbers are sparse and partly declared out of order:
        /// DisableGueltigBisFuerPoweradapterschliessung (726) sits between 587 and 588,
        /// Freigabezeit2 (714) follows 588, and ArtDauerfreigabe (594) follows 595. Enum.GetValues
        /// returns members sorted by number, not in this order. No member is 0.
        /// </summary>
        public enum DownKomponenteTransaktionsArt
        {
            EntnommeneLadung = 17,
            DefaultStatusAktor1 = 164,
            DefaultStatusAktor2 = 165,
            AnzahlVerwendeteAktoren = 509,
            MitAkustischerSignalisierung = 510,
            EmaAngebunden = 514,
            Dauerfreigabe = 516,
            PraesenzberechtigungAktiv = 517,
            FreieSchrankwahl = 518,
            BatterieManagement = 521,
            PassivZylinder = 522,
            DisableGueltigBis = 586,
            SupportAccessWithVersionControl = 587,
            DisableGueltigBisFuerPoweradapterschliessung = 726,
            Freigabezeit = 588,
            Freigabezeit2 = 714,
            UseKeyUnlockTime = 590,
            Praesenzzeit = 595,
            ArtDauerfreigabe = 594,
            Dauerstromzeitprofil = 597,
            DfgRelativeAbschaltzeit = 598,
            DfgPraesenzAbsenzzeit = 600,
            DfgPraesenzNachlaufzeit = 601,
            DfgPraesenzSignalInterval = 602,
            DfgUseCalendar = 603,
            EmaUmschaltungPraesenzzeit = 626,
            EmaUmschaltmodus = 628,
            EmaPulslaenge = 629,
            EmaUmschaltzeit = 631,
            EmaPegelWennScharfgeschaltet = 633,
            EmaPegelBeiAlarm = 634,
            EmaPegelWennScharfschaltbereit = 635,
            ZeitzonenOffset = 642,
            EreignisseAus = 648,
            EreignissetransportVn = 664,
            FreieSchrankwahlMode = 727,
            FreieSchrankwahlMaximumNumberOfOccupations = 728,
            FreieSchrankwahlAutoOpenOrLockRelativeMinutes = 732,
            FreieSchrankwahlAutoOpenOrLockFixedMinuteOfDay = 734,
            FreieSchrankwahlDisplayMode = 736,
            FreieSchrankwahlDisplayIntervalSeconds = 737,
            FreieSchrankwahlDisplayStartMinuteOfDay = 738,
            FreieSchrankwahlDisplayStopMinuteOfDay = 740,
            KomponentenName = 959,
            /// <summary>
            /// KomponenteInDeliveryState (1019) is the highest number in this enum.
            /// </summary>
            KomponenteInDeliveryState = 1019,
            /// <summary>
            /// Declared last, yet 206 is the second-lowest number here after EntnommeneLadung (17).
            /// </summary>
            BatteryConfig = 206,
        }

        /// <summary>
        /// Numbers run 0 to 16, then 18 and 19, with 17 unused. Default (0) is also the enum's
        /// default value.
        /// </summary>
        public enum DownSchliessmediumTransaktionsArt
        {
            Default = 0,
            GueltigVon = 1,
            GueltigBis = 2,
            Aufbuchungszeitraumbis = 3,
            Aufbuchungszeitraumvon = 4,
            AufbuchintervallId = 5,
            Gesperrt = 6,
            Zeitprofilreferenz1Id = 7,
            Zeitprofilreferenz2Id = 8,
            Zeitprofilreferenz3Id = 9,
            AufbuchberechtigungId = 10,
            General = 11,
            Freigabezeit = 12,
            Dfgberechtigt = 13,
            Emaberechtigt = 14,
            Freieschrankwahl = 15,
            Zeitereignisse = 16,
            Pin = 18,
            LokaleVnBefehle = 19,
        }

        /// <summary>
        /// Starts at 1, so the default 0 is no member.
        /// </summary>
        public enum FeiertagRegelungsTypen
        {
            FestDatum = 1,
            OsternTage = 2,
            AbDatum = 3,
        }

        public enum FirmwareupdateVnTransaktionsArt
        {
            Default = 0,
            TouchTerminal = 1,
        }

        /// <summary>
        /// Values 224 to 226 equal the HardwareTyp members with the same names, so casting to
        /// HardwareTyp by number keeps the name.
        /// </summary>
        public enum HardwareBlueSmartProgrammiergeraetTyp
        {
            BsBxpLinuxTx28 = 224,
            BsBxpLinuxTxmp = 225,
            BsBxpLinuxTxmpYocto5 = 226,
        }

        /// <summary>
        /// BEA = 144 matches HardwareTyp.BEA by name and number.
        /// </summary>
        public enum HardwareIdentmediumTyp
        {
            BEA = 144,
        }

        /// <summary>
        /// Each member equals the HardwareTyp member of the same name, covering 0 to 12.
        /// Steuereinheit (9) appears here and in HardwareOnlineTyp, so the number 9 alone does not
        /// show which of the two enums a value came from.
        /// </summary>
        public enum HardwareOfflineTyp
        {
            EKern01 = 0,
            EKern21 = 1,
            EtbIm = 2,
            OfflineLeser = 3,
            BE6x = 4,
            BE80 = 5,
            EtbIr = 6,
            Steuereinheit = 9,
            EtbMotoreinheit = 11,
            OfflineLeserSr = 12,
        }

        /// <summary>
        /// Each member equals the HardwareTyp member of the same name: 9 and 10, then 64 to 68.
        /// </summary>
        public enum HardwareOnlineTyp
        {
            Steuereinheit = 9,
            TT35Anzeigedisplay = 10,
            ZKZ = 64,
            TAP = 65,
            OnlineLeser = 66,
            TapSr = 67,
            OnlineLeserSr = 68,
        }

        /// <summary>
        /// Values 128 to 133 equal HardwareTyp's members with the same names.
        /// </summary>
        public enum HardwareProgrammiergeraetTyp
        {
            Programmieradapter = 128,
            BxpRfFrontend = 129,
            BxpLinuxTx28 = 130,
            ProgrammieradapterLayoutV3 = 131,
            BxpLinuxTxmp = 132,
            BxpLinuxTxmpYocto5 = 133,
        }

        /// <summary>
        /// Holds every number of the five sub-enums above under the same names, plus four alias
        /// names. The aliases share numbers with TAP (65), TapSr (67), Steuereinheit (9) and
        /// EtbMotoreinheit (11). Enum.ToString on those numbers may return either name, since .NET
        /// does not promise which name it picks for duplicate values. A switch also cannot take
        /// arms for both names of one number.
        /// </summary>
        public enum HardwareTyp
        {
            EKern01 = 0,
            EKern21 = 1,
            EtbIm = 2,
            OfflineLeser = 3,
            BE6x = 4,
            BE80 = 5,
            EtbIr = 6,
            Steuereinheit = 9,
            TT35Anzeigedisplay = 10,
            EtbMotoreinheit = 11,
            OfflineLeserSr = 12,
            ZKZ = 64,
            TAP = 65,
            OnlineLeser = 66,
            TapSr = 67,
            OnlineLeserSr = 68,
            Programmieradapter = 128,
            BxpRfFrontend = 129,
            BxpLinuxTx28 = 130,
            ProgrammieradapterLayoutV3 = 131,
            BxpLinuxTxmp = 132,
            BxpLinuxTxmpYocto5 = 133,
            BEA = 144,
            BsBxpLinuxTx28 = 224,
            BsBxpLinuxTxmp = 225,
            BsBxpLinuxTxmpYocto5 = 226,
            // Names the firmware handlers use for hardware of the sub-enums: the TAP hardware
            // (TAP, TapSr) and the attached control and motor units (Steuereinheit, EtbMotoreinheit).
            GtLxe10s = 65,
            /// <summary>
            /// Has the number of TapSr, so a value passed as GtLxeac takes the TapSr arm in
            /// HardwareTypUebersetzen and reads HardwareType_67.
            /// </summary>
            GtLxeac = 67,
            S3000 = 9,
            ME = 11,
        }

        /// <summary>
        /// Four categories numbered 0 to 3, named like the suffixes of HardwareOfflineTyp,
        /// HardwareOnlineTyp, HardwareProgrammiergeraetTyp and HardwareIdentmediumTyp.
        /// </summary>
        public enum HardwareTypKategorie
        {
            Offline = 0,
            Online = 1,
            Programmiergeraet = 2,
            Identmedium = 3,
        }

        /// <summary>
        /// Starts at 1, so the default 0 is no member.
        /// </summary>
        public enum IpKonfiguration
        {
            IpV4 = 1,
            IpV6 = 2,
            IpV4Dhcp = 3,
            IpV6Dhcp = 4,
            IpV4Static = 5,
            IpV6Static = 6,
            Dns = 7,
        }

        /// <summary>
        /// Byte-backed codes with EintragEntfernt 0 and RundUmDieUhr 1 at the low end. ReferenzZp1
        /// to ReferenzZp3 sit at 121 to 123, which is 120 plus the Zp index. Gesperrt is at 127.
        /// </summary>
        public enum KomponenteAktorBerechtigung : byte
        {
            EintragEntfernt = 0,
            RundUmDieUhr = 1,
            ReferenzZp1 = 121,
            ReferenzZp2 = 122,
            ReferenzZp3 = 123,
            Gesperrt = 127,
        }

        /// <summary>
        /// Contiguous 0 to 4 in the listed order, ending with LoginSuccess (4).
        /// </summary>
        public enum LoginSteps
        {
            NormaleAnmeldung = 0,
            Mit4Augen = 1,
            Mit6Augen = 2,
            Benutzer46AugenAbschluss = 3,
            LoginSuccess = 4,
        }

        /// <summary>
        /// Lan is 1 and Wifi is 2, so the default 0 is no member.
        /// </summary>
        public enum NetworkType
        {
            Lan = 1,
            Wifi = 2,
        }

        /// <summary>
        /// The numbers are sparse: 104 and 171, then 250 to 262 without gaps, with no member at 0.
        /// NewVersionAvailable is 259 here but 16 in Alarmtypen.
        /// </summary>
        public enum NotificationType
        {
            DoorComponentsNeedDayChangeUpdate = 104,
            Alarm = 171,
            Commands = 250,
            Note = 251,
            SoftwareUpdate = 252,
            Backup = 253,
            StillOnFreeUpdates = 254,
            FreeUpdatesExpired = 255,
            SoftwareMaintenanceAgreementAboutToExpire = 256,
            SoftwareMaintenanceAgreementExpired = 257,
            CorrectDoorComponents = 258,
            NewVersionAvailable = 259,
            ErrorUnlicensedUpdatesBlocked = 260,
            ErrorUnknownUpdateLicensing = 261,
            NextLicenseToPayIsDue = 262,
        }

        public enum ProgrammiergeraetEreignismode
        {
            AuslesenAnzeigen = 0,
            Auslesen = 1,
            Deaktiviert = 2,
        }

        /// <summary>
        /// Lan1 to Lan5 take 1 to 5 and Wifi1 to Wifi5 take 6 to 10, so WifiN is N plus 5. Usb sits
        /// apart at 99, and NoConfig (0) is the default.
        /// </summary>
        public enum ProgrammiergeraetKonfigZugriff
        {
            NoConfig = 0,
            Lan1 = 1,
            Lan2 = 2,
            Lan3 = 3,
            Lan4 = 4,
            Lan5 = 5,
            Wifi1 = 6,
            Wifi2 = 7,
            Wifi3 = 8,
            Wifi4 = 9,
            Wifi5 = 10,
            Usb = 99,
        }

        public enum PropertyTyp
        {
            None = 0,
            DateTime = 1,
            Date = 2,
            Time = 3,
            Berechtigt = 4,
            BerechtigtOrZustand = 5,
        }

        /// <summary>
        /// Five options numbered 0 to 4, with None as the default value.
        /// </summary>
        public enum SmtpSecureSocketOptions
        {
            None = 0,
            Auto = 1,
            SslOnConnect = 2,
            StartTls = 3,
            StartTlsWhenAvailable = 4,
        }

        /// <summary>
        /// Eight languages numbered 0 to 7, each with an arm in SpracheUebersetzen. Deutsch (0) is
        /// the enum default, so an unset non-nullable Sprache reads as Deutsch.
        /// </summary>
        public enum Sprache
        {
            Deutsch = 0,
            Englisch = 1,
            Franzoesisch = 2,
            Niederlaendisch = 3,
            Polnisch = 4,
            Spanisch = 5,
            Tschechisch = 6,
            Italienisch = 7,
        }

        /// <summary>
        /// The numbers are grouped by range: 0 to 23, 50 to 59, 100, 200, 300s, 400s, 800, 900s,
        /// 1000s, 1100s, 1200s, 1300s and 1400s. Names within most ranges share a prefix.
        /// </summary>
        public enum SystemEreignis
        {
            SystemStart = 0,
            SystemEnde = 1,
            SystemJobStart = 2,
            SystemJobPersonDeleted = 3,
            SystemBlacklistTokenDeleted = 4,
            SystemKeyStoreFilled = 5,
            SystemJobBewegungsdatenDeleted = 6,
            SystemUpdateCompleted = 7,
            SystemJobCompleted = 8,
            SystemJobGastPersonDeleted = 9,
            SystemDatabaseBackupOk = 20,
            SystemDatabaseBackupOpenDeviceError = 21,
            SystemDatabaseBackupDefaultError = 22,
            SystemDatabaseUpdateStatsPermissionError = 23,
            BenutzerLogin = 50,
            BenutzerTokenRefresh = 51,
            BenutzerLogout = 52,
            BenutzerLogoutAuto = 53,
            BenutzerNotActiv = 54,
            BenutzerLocked = 55,
            BenutzerTokenOnBlacklist = 56,
            BenutzerBdeImportOk = 57,
            BenutzerCheckExternalDatabaseBackup = 58,
            BenutzerLoginFailed = 59,
            KommunikationBxpTimeDifference15Min = 100,
            AlarmEmailWeiterleitung = 200,
            ImportTueren = 300,
            ImportPersonen = 302,
            ExportTuer = 400,
            ExportTuerkomponenten = 401,
            ExportPersonen = 402,
            ExportIdentmedien = 403,
            ExportEvents = 404,
            ExportAnwesenheit = 405,
            ExportMatrixPersonen = 450,
            ExportMatrixGruppenSchliessungen = 451,
            ExportMatrixGruppenSchliessungsBausteine = 452,
            OpenBxpTransaktionen = 800,
            TransaktionenGeloescht = 900,
            VnBefehleLocalGeloescht = 910,
            VnBefehleGlobalGeloescht = 920,
            TuerkomponenteDeleted = 1000,
            TuerkomponenteBatteryTypeNotFound = 1001,
            TuerkomponenteFirmwareUpdateStart = 1002,
            TuerkomponenteFirmwareUpdateEnd = 1003,
            TuerkomponenteFirmwareUpdateError = 1004,
            TuerkomponenteTransaktionenAbgeschlossenGesetzt = 1005,
            TuerkomponenteSteuereinheitFirmwareUpdateStart = 1006,
            TuerkomponenteSteuereinheitFirmwareUpdateEnd = 1007,
            TuerkomponenteSteuereinheitFirmwareUpdateError = 1008,
            TuerkomponenteTouchTerminalFirmwareUpdateStart = 1009,
            TuerkomponenteTouchTerminalFirmwareUpdateEnd = 1010,
            TuerkomponenteTouchTerminalFirmwareUpdateError = 1011,
            TuerkomponentenInfoErhalten = 1012,
            SchliessmediumDeleted = 1100,
            SchliessmediumConvertToVn = 1110,
            SchliessmediumSynchronisiertViaBxp = 1120,
            SchliessmediumSynchronisiertViaAufbuchleser = 1121,
            /// <summary>
            /// Declared before IdentmediumFirmwareUpdateStart to Error (1122 to 1124), although its
            /// number 1125 is higher than theirs.
            /// </summary>
            SchliessmediumSynchronisiertViaUsbOrBxp = 1125,
            IdentmediumFirmwareUpdateStart = 1122,
            IdentmediumFirmwareUpdateEnd = 1123,
            IdentmediumFirmwareUpdateError = 1124,
            LdapImportGestartet = 1200,
            LdapImportErfolgreich = 1201,
            LdapImportFehlgeschlagen = 1202,
            EntraIdImportGestartet = 1210,
            EntraIdImportErfolgreich = 1211,
            EntraIdImportFehlgeschlagen = 1212,
            ComServerResetGestartet = 1300,
            ComServerResetErfolgreich = 1301,
            ComServerResetFehlgeschlagen = 1302,
            ZkzFirmwareUpdateStart = 1400,
            ZkzFirmwareUpdateEnd = 1401,
            ZkzFirmwareUpdateError = 1402,
            ZkzModulFirmwareUpdateStart = 1403,
            ZkzModulFirmwareUpdateEnd = 1404,
            ZkzModulFirmwareUpdateError = 1405,
            /// <summary>
            /// The highest number in the enum by far; the next highest is
            /// ZkzModulFirmwareUpdateError (1405).
            /// </summary>
            Exception = 9999,
        }

        /// <summary>
        /// Contiguous 0 to 14, with System (0) as the default.
        /// </summary>
        public enum SystemEreignisGruppe
        {
            System = 0,
            Benutzer = 1,
            Kommunikation = 2,
            Subkommunikation = 3,
            Admin = 4,
            Comtask = 5,
            Hotel = 6,
            Transaktionen = 7,
            Tuerkomponenten = 8,
            Schliessmedien = 9,
            Ldap = 10,
            Zkz = 11,
            Import = 12,
            Export = 13,
            EntraId = 14,
        }

        public enum TaeglicherDownloadTyp
        {
            Tageswechsel = 0,
            Zeitpunkt = 1,
        }

        public enum TransaktionsArt
        {
            Default = 0,
        }

        /// <summary>
        /// Alle (0) is the default, so a filter left unset holds Alle.
        /// </summary>
        public enum TransaktionsFilter
        {
            Alle = 0,
            AlleAbgeschlossenen = 1,
            AlleOffen = 2,
            AlleOffenOhneBerechtigung = 3,
        }

        /// <summary>
        /// Numbers group by tens under shared names. 1 to 6 come first. Each Freigegeben member
        /// ends in 0: 10, 20, 30, 40, 50, 60. Each Fehler member ends in 9: PgFehler 29,
        /// OnlineFehler 39, BeaFehler 49, FernberechtigungssystemFehler 59, LokaleBefehleFehler 69.
        /// Abgeschlossen (90) and Abgeschlossenfehlerhaft (99) close the range.
        /// </summary>
        public enum TransaktionsStatus
        {
            /// <summary>
            /// At -1, below Default (0), so it stays distinct from an unset field, which reads as
            /// Default.
            /// </summary>
            OhneWert = -1,
            Default = 0,
            Offen = 1,
            WartenaufGenehmigung4Augen = 2,
            ParameterFehlerhaftFreigegeben = 3,
            ZeitprofileNichtEingespeichertFreigegeben = 4,
            AutomatischFreigegeben = 5,
            ManuellFreigegeben = 6,
            /// <summary>
            /// The only Freigegeben member outside a block of its own; it sits at 10, below the Pg
            /// block that starts at 20.
            /// </summary>
            FreigegebenPgoderTm = 10,
            FreigegebenPg = 20,
            ImPg = 21,
            ImPgWiederholung = 22,
            PgFehler = 29,
            OnlineFreigegeben = 30,
            OnlineInUebertragung = 31,
            OnlineUebertragungAbgeschlossen = 32,
            WarteAufVnStatusbestaetigung = 33,
            WarteAufNachtransaktion = 34,
            OnlineDatenKorrupt = 38,
            OnlineFehler = 39,
            FreigegebenBea = 40,
            ImBea = 41,
            BeaFehler = 49,
            FreigegebenFernberechtigungssystem = 50,
            FernberechtigungssystemFehler = 59,
            FreigegebenLokaleBefehle = 60,
            LokaleBefehleFehler = 69,
            Abgeschlossen = 90,
            Abgeschlossenfehlerhaft = 99,
        }

        /// <summary>
        /// Default (0), then steps of ten from 20 to 70 with no member at 10.
        /// </summary>
        public enum TransaktionsTransport
        {
            Default = 0,
            Programmiergeraet = 20,
            MediumDirekt = 30,
            Aufbuchleser = 40,
            Smartphone = 50,
            MediumLokaleBefehle = 60,
            OnLineGruppe = 70,
        }

        /// <summary>
        /// Every member from 10 to 201 carries the Down prefix. The 400s mix Down members (430,
        /// 431, 435, 442, 443) with read, init, firmware, Zkz and TouchTerminal members. Some names
        /// also exist in AenderungsTyp with other numbers, for example WriteActorConfig is 500 here
        /// and 102 there, and TouchTerminalAttach is 440 here and 80 there. Values cannot be
        /// carried between the two enums by cast.
        /// </summary>
        public enum TransaktionsTyp
        {
            Default = 0,
            DownSchliessmedium = 10,
            DownKomponente = 20,
            DownBerechtigung = 30,
            DownBerechtigungKomplett = 31,
            DownBerechtigungIdentmedium = 32,
            DownZeitprofil = 50,
            DownFeiertagSondertag = 60,
            DownFeiertagRegion = 70,
            DownUmschalttag = 90,
            DownZkz = 100,
            DownAufbuchkalender = 110,
            DownTapParameter = 120,
            DownTapConfig = 130,
            DownTapDeviceData = 140,
            DownTapLockerNames = 150,
            DownDfgKalender = 160,
            DownBsBefehl = 200,
            DownSchliessmediumKomplett = 201,
            ReadKomponenteVn = 400,
            InitKomponenteVn = 401,
            FirmwareupdateVn = 410,
            ZkzReadInfo = 420,
            ZkzBackupConfig = 421,
            DownZkzEventKonfig = 430,
            DownZkzTuerkomponenteParameter = 431,
            ZkzDeActivateServiceMode = 432,
            ZkzEnsureComponentIsOnSystem = 433,
            ZkzReplaceMainModule = 434,
            DownZkzParameter = 435,
            ZkzComplementMedium = 436,
            TouchTerminalAttach = 440,
            TouchTerminalRemove = 441,
            DownTouchTerminalConfig = 442,
            DownViralVirtualNetworkCommands = 443,
            WriteActorConfig = 500,
        }

        public enum WifiAuthentication
        {
            No = 0,
            Wpa = 1,
            Wpa2 = 2,
            Wep = 3,
        }

        public enum ZeitIntervalltyp
        {
            Tage = 0,
            Monate = 1,
            Jahre = 2,
        }

        /// <summary>
        /// The units grow with their number from Sekunde (1) to Jahr (8), with None at 0.
        /// ZeitIntervalltyp above numbers Tage 0, Monate 1 and Jahre 2, while Tag is 4 here, so a
        /// value cannot be carried between the two enums by cast.
        /// </summary>
        public enum Zeiteinheiten
        {
            None = 0,
            Sekunde = 1,
            Minute = 2,
            Stunde = 3,
            Tag = 4,
            Woche = 5,
            Monat = 6,
            Quartal = 7,
            Jahr = 8,
        }

        /// <summary>
        /// Batterietyp ids with a fixed meaning: 1 is the type a component gets without battery
        /// management, so it stands for no known battery.
        /// </summary>
        public enum Batterietypen : long
        {
            Unbekannt = 1,
        }
    }
}
