/*
 * Declares the localization keys for the system log in two nested static classes of the partial
 * L10n class: SystemProtokollEreignis and SystemProtokollEreignisGruppe. Every field is a static
 * readonly string whose value is its class name, a dot and its field name; for example,
 * SystemStart holds "SystemProtokollEreignis.SystemStart". In both classes the fields are in
 * alphabetical order of name. The two classes are separate lists, and no event key text contains a
 * group name.
 */
namespace blueControlAPI.Resources.Localization;

public sealed partial class L10n
{
    /// <summary>
    /// These are the event keys. Because the fields are readonly rather than const, they cannot
    /// serve as switch case labels or attribute arguments, so code must compare against them with
    /// equality checks.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class SystemProtokollEreignis
    {
        /// <summary>
        /// Field names and key texts mix German and English and must be kept as they stand, because
        /// a changed text is a different key.
        /// </summary>
        public static readonly string AlarmEmailWeiterleitung = "SystemProtokollEreignis.AlarmEmailWeiterleitung";
        public static readonly string BenutzerBdeImportOk = "SystemProtokollEreignis.BenutzerBdeImportOk";
        public static readonly string BenutzerCheckExternalDatabaseBackup = "SystemProtokollEreignis.BenutzerCheckExternalDatabaseBackup";
        public static readonly string BenutzerLocked = "SystemProtokollEreignis.BenutzerLocked";
        public static readonly string BenutzerLogin = "SystemProtokollEreignis.BenutzerLogin";
        public static readonly string BenutzerLoginFailed = "SystemProtokollEreignis.BenutzerLoginFailed";
        public static readonly string BenutzerLogout = "SystemProtokollEreignis.BenutzerLogout";
        public static readonly string BenutzerLogoutAuto = "SystemProtokollEreignis.BenutzerLogoutAuto";
        public static readonly string BenutzerNotActiv = "SystemProtokollEreignis.BenutzerNotActiv";
        public static readonly string BenutzerTokenOnBlacklist = "SystemProtokollEreignis.BenutzerTokenOnBlacklist";
        public static readonly string BenutzerTokenRefresh = "SystemProtokollEreignis.BenutzerTokenRefresh";
        /// <summary>
        /// The reset keys come in three states, Gestartet, Erfolgreich and Fehlgeschlagen, as do
        /// the EntraId and Ldap import keys below. A new state needs its own field in each of these
        /// families.
        /// </summary>
        public static readonly string ComServerResetErfolgreich = "SystemProtokollEreignis.ComServerResetErfolgreich";
        public static readonly string ComServerResetFehlgeschlagen = "SystemProtokollEreignis.ComServerResetFehlgeschlagen";
        public static readonly string ComServerResetGestartet = "SystemProtokollEreignis.ComServerResetGestartet";
        public static readonly string EntraIdImportErfolgreich = "SystemProtokollEreignis.EntraIdImportErfolgreich";
        public static readonly string EntraIdImportFehlgeschlagen = "SystemProtokollEreignis.EntraIdImportFehlgeschlagen";
        public static readonly string EntraIdImportGestartet = "SystemProtokollEreignis.EntraIdImportGestartet";
        /// <summary>
        /// Inside SystemProtokollEreignis the simple name Exception binds to this field, not to
        /// System.Exception, so any code added to this class must qualify the exception type.
        /// </summary>
        public static readonly string Exception = "SystemProtokollEreignis.Exception";
        /// <summary>
        /// There are nine Export keys, from ExportAnwesenheit to ExportTuerkomponenten.
        /// ExportMatrixGruppenSchliessungen and ExportMatrixGruppenSchliessungsBausteine differ
        /// only after "Schliessung", so the two are easy to confuse.
        /// </summary>
        public static readonly string ExportAnwesenheit = "SystemProtokollEreignis.ExportAnwesenheit";
        public static readonly string ExportEvents = "SystemProtokollEreignis.ExportEvents";
        public static readonly string ExportIdentmedien = "SystemProtokollEreignis.ExportIdentmedien";
        public static readonly string ExportMatrixGruppenSchliessungen = "SystemProtokollEreignis.ExportMatrixGruppenSchliessungen";
        public static readonly string ExportMatrixGruppenSchliessungsBausteine = "SystemProtokollEreignis.ExportMatrixGruppenSchliessungsBausteine";
        public static readonly string ExportMatrixPersonen = "SystemProtokollEreignis.ExportMatrixPersonen";
        public static readonly string ExportPersonen = "SystemProtokollEreignis.ExportPersonen";
        public static readonly string ExportTuer = "SystemProtokollEreignis.ExportTuer";
        public static readonly string ExportTuerkomponenten = "SystemProtokollEreignis.ExportTuerkomponenten";
        /// <summary>
        /// Firmware update keys follow an End, Error, Start pattern for each of Identmedium,
        /// Tuerkomponente, TuerkomponenteSteuereinheit, TuerkomponenteTouchTerminal, Zkz and
        /// ZkzModul.
        /// </summary>
        public static readonly string IdentmediumFirmwareUpdateEnd = "SystemProtokollEreignis.IdentmediumFirmwareUpdateEnd";
        public static readonly string IdentmediumFirmwareUpdateError = "SystemProtokollEreignis.IdentmediumFirmwareUpdateError";
        public static readonly string IdentmediumFirmwareUpdateStart = "SystemProtokollEreignis.IdentmediumFirmwareUpdateStart";
        public static readonly string ImportPersonen = "SystemProtokollEreignis.ImportPersonen";
        public static readonly string ImportTueren = "SystemProtokollEreignis.ImportTueren";
        /// <summary>
        /// The "15Min" in this name is part of the key text, so it stays the same whatever
        /// threshold the rest of the program uses.
        /// </summary>
        public static readonly string KommunikationBxpTimeDifference15Min = "SystemProtokollEreignis.KommunikationBxpTimeDifference15Min";
        public static readonly string LdapImportErfolgreich = "SystemProtokollEreignis.LdapImportErfolgreich";
        public static readonly string LdapImportFehlgeschlagen = "SystemProtokollEreignis.LdapImportFehlgeschlagen";
        public static readonly string LdapImportGestartet = "SystemProtokollEreignis.LdapImportGestartet";
        public static readonly string OpenBxpTransaktionen = "SystemProtokollEreignis.OpenBxpTransaktionen";
        /// <summary>
        /// There are five Schliessmedium keys; the three Synchronisiert ones differ only in their
        /// Via suffix.
        /// </summary>
        public static readonly string SchliessmediumConvertToVn = "SystemProtokollEreignis.SchliessmediumConvertToVn";
        public static readonly string SchliessmediumDeleted = "SystemProtokollEreignis.SchliessmediumDeleted";
        public static readonly string SchliessmediumSynchronisiertViaAufbuchleser = "SystemProtokollEreignis.SchliessmediumSynchronisiertViaAufbuchleser";
        public static readonly string SchliessmediumSynchronisiertViaBxp = "SystemProtokollEreignis.SchliessmediumSynchronisiertViaBxp";
        public static readonly string SchliessmediumSynchronisiertViaUsbOrBxp = "SystemProtokollEreignis.SchliessmediumSynchronisiertViaUsbOrBxp";
        /// <summary>
        /// SystemBlacklistTokenDeleted and BenutzerTokenOnBlacklist above are separate keys, each
        /// with its own text.
        /// </summary>
        public static readonly string SystemBlacklistTokenDeleted = "SystemProtokollEreignis.SystemBlacklistTokenDeleted";
        /// <summary>
        /// There are three database backup keys, DefaultError, Ok and OpenDeviceError, each a
        /// distinct text.
        /// </summary>
        public static readonly string SystemDatabaseBackupDefaultError = "SystemProtokollEreignis.SystemDatabaseBackupDefaultError";
        public static readonly string SystemDatabaseBackupOk = "SystemProtokollEreignis.SystemDatabaseBackupOk";
        public static readonly string SystemDatabaseBackupOpenDeviceError = "SystemProtokollEreignis.SystemDatabaseBackupOpenDeviceError";
        /// <summary>
        /// SystemEnde and SystemStart are not adjacent, because the fields follow alphabetical
        /// order.
        /// </summary>
        public static readonly string SystemEnde = "SystemProtokollEreignis.SystemEnde";
        /// <summary>
        /// The four SystemJob keys sit together, between SystemEnde and SystemKeyStoreFilled.
        /// </summary>
        public static readonly string SystemJobBewegungsdatenDeleted = "SystemProtokollEreignis.SystemJobBewegungsdatenDeleted";
        public static readonly string SystemJobCompleted = "SystemProtokollEreignis.SystemJobCompleted";
        public static readonly string SystemJobPersonDeleted = "SystemProtokollEreignis.SystemJobPersonDeleted";
        public static readonly string SystemJobStart = "SystemProtokollEreignis.SystemJobStart";
        public static readonly string SystemKeyStoreFilled = "SystemProtokollEreignis.SystemKeyStoreFilled";
        public static readonly string SystemStart = "SystemProtokollEreignis.SystemStart";
        public static readonly string SystemUpdateCompleted = "SystemProtokollEreignis.SystemUpdateCompleted";
        public static readonly string TransaktionenGeloescht = "SystemProtokollEreignis.TransaktionenGeloescht";
        /// <summary>
        /// There are twelve Tuerkomponente keys, from TuerkomponenteBatteryTypeNotFound to
        /// TuerkomponenteTransaktionenAbgeschlossenGesetzt.
        /// </summary>
        public static readonly string TuerkomponenteBatteryTypeNotFound = "SystemProtokollEreignis.TuerkomponenteBatteryTypeNotFound";
        public static readonly string TuerkomponenteDeleted = "SystemProtokollEreignis.TuerkomponenteDeleted";
        public static readonly string TuerkomponenteFirmwareUpdateEnd = "SystemProtokollEreignis.TuerkomponenteFirmwareUpdateEnd";
        public static readonly string TuerkomponenteFirmwareUpdateError = "SystemProtokollEreignis.TuerkomponenteFirmwareUpdateError";
        public static readonly string TuerkomponenteFirmwareUpdateStart = "SystemProtokollEreignis.TuerkomponenteFirmwareUpdateStart";
        public static readonly string TuerkomponenteSteuereinheitFirmwareUpdateEnd = "SystemProtokollEreignis.TuerkomponenteSteuereinheitFirmwareUpdateEnd";
        public static readonly string TuerkomponenteSteuereinheitFirmwareUpdateError = "SystemProtokollEreignis.TuerkomponenteSteuereinheitFirmwareUpdateError";
        public static readonly string TuerkomponenteSteuereinheitFirmwareUpdateStart = "SystemProtokollEreignis.TuerkomponenteSteuereinheitFirmwareUpdateStart";
        public static readonly string TuerkomponenteTouchTerminalFirmwareUpdateEnd = "SystemProtokollEreignis.TuerkomponenteTouchTerminalFirmwareUpdateEnd";
        public static readonly string TuerkomponenteTouchTerminalFirmwareUpdateError = "SystemProtokollEreignis.TuerkomponenteTouchTerminalFirmwareUpdateError";
        public static readonly string TuerkomponenteTouchTerminalFirmwareUpdateStart = "SystemProtokollEreignis.TuerkomponenteTouchTerminalFirmwareUpdateStart";
        public static readonly string TuerkomponenteTransaktionenAbgeschlossenGesetzt = "SystemProtokollEreignis.TuerkomponenteTransaktionenAbgeschlossenGesetzt";
        public static readonly string ZkzFirmwareUpdateEnd = "SystemProtokollEreignis.ZkzFirmwareUpdateEnd";
        public static readonly string ZkzFirmwareUpdateError = "SystemProtokollEreignis.ZkzFirmwareUpdateError";
        public static readonly string ZkzFirmwareUpdateStart = "SystemProtokollEreignis.ZkzFirmwareUpdateStart";
        public static readonly string ZkzModulFirmwareUpdateEnd = "SystemProtokollEreignis.ZkzModulFirmwareUpdateEnd";
        public static readonly string ZkzModulFirmwareUpdateError = "SystemProtokollEreignis.ZkzModulFirmwareUpdateError";
        public static readonly string ZkzModulFirmwareUpdateStart = "SystemProtokollEreignis.ZkzModulFirmwareUpdateStart";
    }
    /// <summary>
    /// These are the group keys, with the same value pattern and readonly fields as the event keys.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class SystemProtokollEreignisGruppe
    {
        /// <summary>
        /// There are fifteen group keys from Admin to Zkz. Schliessmedien and Tuerkomponenten are
        /// plural here, while the matching event prefixes above are singular.
        /// </summary>
        public static readonly string Admin = "SystemProtokollEreignisGruppe.Admin";
        public static readonly string Benutzer = "SystemProtokollEreignisGruppe.Benutzer";
        public static readonly string Comtask = "SystemProtokollEreignisGruppe.Comtask";
        public static readonly string EntraId = "SystemProtokollEreignisGruppe.EntraId";
        public static readonly string Export = "SystemProtokollEreignisGruppe.Export";
        public static readonly string Hotel = "SystemProtokollEreignisGruppe.Hotel";
        public static readonly string Import = "SystemProtokollEreignisGruppe.Import";
        public static readonly string Kommunikation = "SystemProtokollEreignisGruppe.Kommunikation";
        public static readonly string Ldap = "SystemProtokollEreignisGruppe.Ldap";
        public static readonly string Schliessmedien = "SystemProtokollEreignisGruppe.Schliessmedien";
        public static readonly string Subkommunikation = "SystemProtokollEreignisGruppe.Subkommunikation";
        /// <summary>
        /// Inside this class the simple name System binds to this field, so a namespace such as
        /// System.Text must be written with global:: in any code added here.
        /// </summary>
        public static readonly string System = "SystemProtokollEreignisGruppe.System";
        public static readonly string Transaktionen = "SystemProtokollEreignisGruppe.Transaktionen";
        public static readonly string Tuerkomponenten = "SystemProtokollEreignisGruppe.Tuerkomponenten";
        public static readonly string Zkz = "SystemProtokollEreignisGruppe.Zkz";
    }
}
