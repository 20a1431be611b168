/*
 * Holds the compile-time route strings for the API. Each resource route begins with the shared
 * "api/" prefix. Its segment is either the field's own identifier, through nameof, or a literal
 * where the URL spelling differs. The sub* constants are unprefixed relative segments. Because the
 * members are const, referencing code embeds their values at compile time, so changing one means
 * recompiling every assembly that uses it.
 */
namespace blueControlAPI.Helper;

public static class ApiRoutes
{
    /// <summary>
    /// Ends with a slash so each route can append its segment directly, which gives routes no
    /// leading slash; for example, appinfo becomes "api/appinfo".
    /// </summary>
    public const string Prefix = "api/";
    /// <summary>
    /// Not a route itself. Within this class it appears only in middlewareZugang, after Prefix,
    /// giving "api/middleware/". It differs from the "middleware/V1/" prefix of the separate
    /// middleware route class.
    /// </summary>
    public const string MiddlewarePrefix = "middleware/";

    /// <summary>
    /// Interpolated const strings compile only because every part is itself constant. nameof yields
    /// the field identifier verbatim, so renaming the field also changes the URL.
    /// </summary>
    public const string appinfo = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.appinfo)}";
    public const string auth = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.auth)}";
    /// <summary>
    /// Uses a literal instead of nameof, so the URL is "api/benachrichtigung" whatever the field is
    /// called.
    /// </summary>
    public const string notification = $"{ApiRoutes.Prefix}benachrichtigung";
    public const string updates = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.updates)}";
    
    /// <summary>
    /// Lowercase literals here: smartFill maps to "api/smartfill", not the mixed-case
    /// "api/smartFill" that nameof would produce.
    /// </summary>
    public const string smartFill = $"{ApiRoutes.Prefix}smartfill";
    public const string routePowerSuche = $"{ApiRoutes.Prefix}powersuche";
    
    public const string dllTest = $"{ApiRoutes.Prefix}dlltest";
    /// <summary>
    /// nameof keeps the camel case, so this resolves to "api/backupDb".
    /// </summary>
    public const string backupDb = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.backupDb)}";

    /// <summary>
    /// The segment differs from the field name: "api/healthz".
    /// </summary>
    public const string healthCheck = $"{ApiRoutes.Prefix}healthz";
    public const string error = $"{ApiRoutes.Prefix}error";
    
    public const string abteilungen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.abteilungen)}";
    /// <summary>
    /// Mixed-case identifiers appear unchanged in the URL, for example "api/actImport" and
    /// "api/alarmeinstellungenEmailBenutzer".
    /// </summary>
    public const string actImport = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.actImport)}";
    public const string aenderungen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.aenderungen)}";
    public const string alarme = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.alarme)}";
    public const string alarmeinstellungen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.alarmeinstellungen)}";
    public const string alarmeinstellungenEmailBenutzer = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.alarmeinstellungenEmailBenutzer)}";
    public const string anlagen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.anlagen)}";
    public const string anzeigeeinstellungen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.anzeigeeinstellungen)}";
    public const string anzeigefilter = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.anzeigefilter)}";
    public const string aufbuchberechtigung = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.aufbuchberechtigung)}";
    public const string aufbuchintervalle = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.aufbuchintervalle)}";
    /// <summary>
    /// Lowercase literal "api/avlizenzen", not "api/avLizenzen".
    /// </summary>
    public const string avLizenzen = $"{ApiRoutes.Prefix}avlizenzen";
    public const string batterietypen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.batterietypen)}";
    public const string bdeImport = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.bdeImport)}";
    public const string benutzer = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.benutzer)}";
    public const string benutzergruppen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.benutzergruppen)}";
    /// <summary>
    /// Lowercase literal "api/benutzergruppenberechtigungen"; the nameof form would keep the
    /// capital B.
    /// </summary>
    public const string benutzergruppenBerechtigungen = $"{ApiRoutes.Prefix}benutzergruppenberechtigungen";
    public const string berechtigungen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.berechtigungen)}";
    public const string berechtigungsgruppen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.berechtigungsgruppen)}";
    public const string berechtigungsgruppenbausteine = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.berechtigungsgruppenbausteine)}";
    /// <summary>
    /// Hyphenated segment "api/com-task", which nameof could not produce from any C# identifier.
    /// </summary>
    public const string comTask = $"{ApiRoutes.Prefix}com-task";
    public const string datensatzsperren = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.datensatzsperren)}";
    public const string dfgKalender = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.dfgKalender)}";
    public const string entraId = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.entraId)}";
    public const string events = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.events)}";
    public const string externalInterfaces = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.externalInterfaces)}";
    public const string feiertageallgemein = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.feiertageallgemein)}";
    public const string feiertageregional = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.feiertageregional)}";
    public const string feldsteuerung = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.feldsteuerung)}";
    public const string firmen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.firmen)}";
    public const string firmeneinheiten = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.firmeneinheiten)}";
    public const string firmwareupdates = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.firmwareupdates)}";
    public const string firmwareupdateTuerkomponenten = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.firmwareupdateTuerkomponenten)}";
    public const string firmwareupdateZkz = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.firmwareupdateZkz)}";
    public const string gebaeude = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.gebaeude)}";
    public const string geraete = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.geraete)}";
    public const string hotel = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.hotel)}";
    /// <summary>
    /// nameof(hotel) takes the identifier of the hotel field, not its value, so this builds
    /// "api/hotel/einstellungen" as a sub-path of the hotel route.
    /// </summary>
    public const string hotelEinstellungen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.hotel)}/einstellungen";
    public const string importExport = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.importExport)}";
    public const string kommunikationsgeraete = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.kommunikationsgeraete)}";
    public const string kommunikationsgruppen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.kommunikationsgruppen)}";
    public const string kostenstellen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.kostenstellen)}";
    public const string laender = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.laender)}";
    public const string ldap = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.ldap)}";
    public const string lizenzen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.lizenzen)}";
    public const string mandanten = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.mandanten)}";
    public const string matrix = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.matrix)}";
    /// <summary>
    /// Combines both prefixes to give "api/middleware/zugaenge".
    /// </summary>
    public const string middlewareZugang = $"{ApiRoutes.Prefix}{ApiRoutes.MiddlewarePrefix}zugaenge";
    public const string notizen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.notizen)}";
    public const string personen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.personen)}";
    /// <summary>
    /// The six personen reserve routes are lowercase literals, for example "api/personenreservewm1"
    /// for personenReserveWm1.
    /// </summary>
    public const string personenReserveBez = $"{ApiRoutes.Prefix}personenreservebez";
    public const string personenReserveWm1 = $"{ApiRoutes.Prefix}personenreservewm1";
    public const string personenReserveWm2 = $"{ApiRoutes.Prefix}personenreservewm2";
    public const string personenReserveWm3 = $"{ApiRoutes.Prefix}personenreservewm3";
    public const string personenReserveWm4 = $"{ApiRoutes.Prefix}personenreservewm4";
    public const string personenReserveWm5 = $"{ApiRoutes.Prefix}personenreservewm5";
    /// <summary>
    /// The camel case is kept, giving "api/preCacheCounter".
    /// </summary>
    public const string preCacheCounter = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.preCacheCounter)}";
    /// <summary>
    /// Two-level paths under protokoll, "api/protokoll/archiv" and "api/protokoll/vorlagen"; no
    /// constant here is plain "api/protokoll".
    /// </summary>
    public const string protokollArchiv = $"{ApiRoutes.Prefix}protokoll/archiv";
    public const string protokollVorlagen = $"{ApiRoutes.Prefix}protokoll/vorlagen";
    public const string programmierAdapter = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.programmierAdapter)}";
    public const string programmiergeraete = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.programmiergeraete)}";
    public const string programmierkarte = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.programmierkarte)}";
    public const string programmierkartenwechselhistorie = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.programmierkartenwechselhistorie)}";
    public const string regionen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.regionen)}";
    public const string simulation = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.simulation)}";
    public const string serviceExport = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.serviceExport)}";
    /// <summary>
    /// Hyphenated literal "api/remote-logging".
    /// </summary>
    public const string remoteLogging = $"{ApiRoutes.Prefix}remote-logging";
    public const string satzaenderungsprot = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.satzaenderungsprot)}";
    public const string schliessgruppen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.schliessgruppen)}";
    public const string schliessmedien = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.schliessmedien)}";
    public const string schliessmedienaktionen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.schliessmedienaktionen)}";
    public const string schliessmedienprotokolle = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.schliessmedienprotokolle)}";
    public const string schliessmedienwechselhistorie = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.schliessmedienwechselhistorie)}";
    public const string sondertage = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.sondertage)}";
    public const string standorte = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.standorte)}";
    public const string systemdaten = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.systemdaten)}";
    public const string systemeinstellungen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.systemeinstellungen)}";
    public const string systeminfoheader = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.systeminfoheader)}";
    public const string systeminfohistorie = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.systeminfohistorie)}";
    public const string systemprotokoll = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.systemprotokoll)}";
    public const string systemstatus = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.systemstatus)}";
    public const string transaktionen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.transaktionen)}";
    public const string tuerarten = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.tuerarten)}";
    public const string tueren = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.tueren)}";
    public const string tuergruppen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.tuergruppen)}";
    public const string tuerkomponenten = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.tuerkomponenten)}";
    public const string tuerkomponentenaktionen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.tuerkomponentenaktionen)}";
    public const string tuerkomponentenwechselhistorie = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.tuerkomponentenwechselhistorie)}";
    /// <summary>
    /// Same lowercase literal pattern as the personen reserve routes, for example
    /// "api/tuerenreservewm3".
    /// </summary>
    public const string tuerenReserveBez = $"{ApiRoutes.Prefix}tuerenreservebez";
    public const string tuerenReserveWm1 = $"{ApiRoutes.Prefix}tuerenreservewm1";
    public const string tuerenReserveWm2 = $"{ApiRoutes.Prefix}tuerenreservewm2";
    public const string tuerenReserveWm3 = $"{ApiRoutes.Prefix}tuerenreservewm3";
    public const string tuerenReserveWm4 = $"{ApiRoutes.Prefix}tuerenreservewm4";
    public const string tuerenReserveWm5 = $"{ApiRoutes.Prefix}tuerenreservewm5";
    public const string verwaltungsstellen = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.verwaltungsstellen)}";
    public const string vnBefehl = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.vnBefehl)}";
    /// <summary>
    /// Both derive from the vnBefehl identifier, giving "api/vnBefehl/global" and
    /// "api/vnBefehl/lokal" under the base vnBefehl route.
    /// </summary>
    public const string vnBefehlGlobal = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.vnBefehl)}/global";
    public const string vnBefehlLokal = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.vnBefehl)}/lokal";
    /// <summary>
    /// Lowercase literal "api/webserial".
    /// </summary>
    public const string webSerial = $"{ApiRoutes.Prefix}webserial";
    public const string zeitprofilheader = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.zeitprofilheader)}";
    public const string zeitprofiltageslisten = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.zeitprofiltageslisten)}";
    public const string zkz = $"{ApiRoutes.Prefix}{nameof(ApiRoutes.zkz)}";

    /// <summary>
    /// These have no prefix and no slash, so joining one to a resource route needs a separator; for
    /// example, tueren + "/" + subAdd gives "api/tueren/add".
    /// </summary>
    public const string subAdd = "add";
    public const string subBulk = "bulk";
    public const string subFind = "find";
    public const string subFilter = "filter";
    public const string subExists = "exists";
    /// <summary>
    /// These literals keep mixed case, for example "csvExport" and "objektSperre".
    /// </summary>
    public const string subCsvExport = "csvExport";
    public const string subCsvImport = "csvImport";
    public const string subPdfExport = "pdfExport";
    public const string subObjektSperre = "objektSperre";
}
