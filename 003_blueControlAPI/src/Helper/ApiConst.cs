/*
 * Central constants for the API: date bounds, limits, installation number markers, authentication
 * scheme and client names, identifier offsets, time profile number ranges, public keys, validation
 * patterns and claim type names. Nested static classes group related values so callers write, for
 * example, ApiConst.Zeitprofil.MinIdentmediumProfilNummer. Every member is const or static
 * readonly, so the class holds no changing state.
 */
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Helper;

public static class ApiConst
{
    /// <summary>
    /// Carries DateTimeKind.Utc, but DateTime comparisons look only at ticks, so a local-time value
    /// compared with this bound is not converted first.
    /// </summary>
    public static readonly DateTime MinBlueEvoDate = new DateTime(year: 2019, month: 01, day: 01, 0, 0, 0, DateTimeKind.Utc);

    public static readonly DateTime MaxBlueEvoDate = new DateTime(year: 2155, month: 2, day: 7, 6, 28, 15, DateTimeKind.Utc);

    public const int MaxAnzahlSchliessmedien = 100000;

    public const long SystemUserId = 1;
    public const long DefaultDatabaseId = 1;

    public static class AnlagenNummer
    {
        public const string Demo = "DEMO";
        public const string CytanexDevelopment = "5XXXX";
        public const string CytanexBlank = "5YYYY";
        public const string CytanexTraining = "5ZZZZ";
        public const string DefaultAnlagenPraefix = "DefAnNr";
        public const string AutoDeterminedFrontendText = "@@AutoDetermined";
    }

    public const SortType SortDefaultValue = SortType.ASC;
    /// <summary>
    /// Renders a four-digit year, month and day, a quoted literal T, then hours, minutes and
    /// seconds, with no fractional part and no time zone suffix.
    /// </summary>
    public const string DefaultDateTimeFormat = "yyyy-MM-dd'T'HH:mm:ss";
    public const int OfflineDayChangingListSize = 312;
    public const int OnlineDayChangingListSize = 156;
    public const int OfflineDayChangingYears = 10;
    public const int OnlineDayChangingYears = 2;
    public const int PaddedPersonalnummerDigits = 10;
    /// <summary>
    /// Built from the digit count as the standard numeric format "D10", which left-pads an integer
    /// with zeros, e.g. 42 formatted with it gives "0000000042". It is static readonly rather than
    /// const because an interpolated string containing an int is not a constant expression.
    /// </summary>
    public static readonly string PaddedPersonalnummerFormat = $"D{PaddedPersonalnummerDigits}";
    public const int MinBxpPinLength = 4;
    public const int MaxBxpPinLength = 10;
    public const string FingerprintCookieName = "Fgp";
    public const string InitialeSystemnummer = "000000";
    public const int MinBatterieKapazitaet = 38;
    public const string FrontendAuthenticationScheme = "Bearer";
    public const string MiddlewareAuthenticationScheme = "Middleware";
    public const string WebSerialAuthenticationScheme = "WebSerial";
    public const string WebhookHttpClientName = "Webhook";
    public const string ServiceExportClientName = "ServiceExport";

    public const int ZKZ_DefaultExtendedServiceModeDurationInHours = 8;

    public static readonly DateTime DbSeedDateTime = new DateTime(year: 2020, 1, 1, 8, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// 524288000 bytes is 500 × 1024 × 1024, i.e. 500 MiB.
    /// </summary>
    public const int RequestSizeLimitBdeImport = 524288000;

    public const long OhneAufbuchintervallId = 1;
    public const long DefaultAufbuchintervallId = 5;

    public const int AllgemeineAufbuchberechtigungNummer = 1;

    public const int MaxAnzahlAufbuchberechtigungen = 20;

    #region BehBerechtigungen MaxAnzahl
    public static class BerechtigungMaxAnzahl
    {
        public const int EinzelSchliessungen = 16;
        public const int GruppenSchliessungen = 7;
    }
    #endregion

    #region IdentmediumWhSchliessmedien
    public static class IdentmediumWhSchliessmedienId
    {
        public const int ZusatzkennungOffset = 1000000;
        public const int FremdidentmediumMaxValue = 100019;
        public const int VnBefehlGlobal = 0xFFFFFF;
    }
    #endregion

    #region TuerkomponenteKomponentenId
    public static class TuerkomponenteKomponentenId
    {
        public const int ZusatzkennungDigits = 7;
        public const int VnBefehlGlobal = 0x003FFFFF;
        public const int VnBefehlViral = 0x003FFFFe;
    }
    #endregion

    #region Berechtigungsobjekte
    /// <summary>
    /// A literal 0 converts implicitly to any enum type, so JederDarf needs no cast, while -1 for
    /// KeinerDarf must be cast explicitly; neither value has to be a declared member of the enum.
    /// </summary>
    public const BenutzergruppeBerechtigungDTO.BerechtigungsobjektId
        JederDarf = 0;

    public const BenutzergruppeBerechtigungDTO.BerechtigungsobjektId
        KeinerDarf = (BenutzergruppeBerechtigungDTO.BerechtigungsobjektId)(-1);
    #endregion

    public const int MaxAktiveViraleBefehle = 2;
    public const int MaxAktiveGlobaleBefehle = 20;
    public const int MaxAktiveLokaleBefehleProTuerkomponente = 20;

    #region Industrie Zeitprofile
    /// <summary>
    /// Profile numbers fall into ranges: 0 means no authorization, 1 is the around-the-clock
    /// profile, door component profiles start at 2, the three reference profiles occupy 121 to 123,
    /// and identification medium profiles run from 124 to 126.
    /// </summary>
    public static class Zeitprofil
    {
        public const int KeineBerechtigungNummer = 0;
        public const int AroundTheClockId = 1;
        public const byte AroundTheClockNummer = 1;
        public const byte MinTuerkomponentenProfilNummer = 2;
        public const byte ReferenzZp1Nummer = 121; // Feiertag
        public const byte ReferenzZp2Nummer = 122; // Sa-So-Feiertag
        public const byte ReferenzZp3Nummer = 123; // Werktag
        public const byte MinIdentmediumProfilNummer = 124;
        public const byte MaxIdentmediumProfilNummer = 126;
        public const int MaxNumberOfOfflineGlobalZp = 64;
        public const int OffsetDfgZeitprofil = 63;
        public const int MinOffsetOfflineTuerkomponente = 64;
        public const int MaxOffsetOfflineTuerkomponente = 118;
        public const int MinOffsetOnlineTuerkomponente = 125;
        public const int MaxOffsetTap = 511;
        public const int MaxOffsetZkz = 259;
    }
    #endregion

    public const int MaxBevorstehendeSperrZeitraeume = 30;


    public const int PinCodeDataSegmentLength = 16;

    /// <summary>
    /// Unlike the other DateTime constants, this one is constructed without a DateTimeKind, so its
    /// Kind is Unspecified.
    /// </summary>
    public static readonly DateTime DefaultFeFilterDatum = new DateTime(1999, 12, 31, 23, 0, 0);

    /// <summary>
    /// Keys are given as hexadecimal text; within each of the two key classes, the two keys hold
    /// the same value.
    /// </summary>
    public static class PublicKey
    {
        public const string ActSignKey = "043A51B98D0972CF28C1457F3D739FD99A167A14BF8183BEA9BED6B56F31395CB" +
                                          "2FC04A74CAF223E81BBD7EFD70E7A27A5F9309424E3FA03802441BB0C0D68EFF9";

        public const string BdeSignKey = "043A51B98D0972CF28C1457F3D739FD99A167A14BF8183BEA9BED6B56F31395CB" + 
                                          "2FC04A74CAF223E81BBD7EFD70E7A27A5F9309424E3FA03802441BB0C0D68EFF9";
    }

    public static class PublicKeyDevSystem
    {
        public const string ActSignKey = "04FBDE1C19BB5F42363D7F9AFEEC48689EEFF7A9341F74B192D3D8E090C83FFA7" +
                                          "21F90FAD436F8FF7EDBA0C18E8E1A8FBBBB05A17449D5EE409A1237D13D5C9758";

        public const string BdeSignKey = "04FBDE1C19BB5F42363D7F9AFEEC48689EEFF7A9341F74B192D3D8E090C83FFA7" + 
                                          "21F90FAD436F8FF7EDBA0C18E8E1A8FBBBB05A17449D5EE409A1237D13D5C9758";
    }

    #region RegEx
    public static class Regex
    {
        /// <summary>
        /// Accepts exactly four dot-separated decimal octets from 0 to 255 and allows leading zeros
        /// such as 010, because of the optional [01] and second digit. \A and \z anchor the whole
        /// input, so surrounding text or a trailing newline is rejected.
        /// </summary>
        public const string IPv4 =
            @"\A(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\z";

        /// <summary>
        /// Each dot-separated label is 1 to 63 letters, digits or hyphens and must start and end
        /// with a letter or digit. A trailing dot or an empty label does not match, and the total
        /// length is not limited.
        /// </summary>
        public const string Fqdn = @"\A[a-zA-Z\d]([a-zA-Z\d\-]{0,61}[a-zA-Z\d])?(\.[a-zA-Z\d]([a-zA-Z\d\-]{0,61}[a-zA-Z\d])?)*\z";
    }
    #endregion

    #region Representations of ClaimTypes
    /// <summary>
    /// Claim type strings used as keys for the client session, installation database, middleware
    /// access and web serial connection ids, as well as the fingerprint and token salt.
    /// </summary>
    public static class Claims
    {
        public const string ClientSessionId = "urn.cytanex.clientsessionid";
        public const string AnlagenDatenbankId = "urn.cytanex.anlagenid";
        public const string MiddlewareZugangId = "urn.cytanex.middlewarezugangid";
        public const string WebSerialConnectionId = "urn.cytanex.webserialconnectionid";
        public const string Fingerprint = "userFingerprint";
        public const string TokenSalt = "tokenSalt";
    }
    #endregion

    #region HardwareVersion

    public static class HardwareVersion
    {
        public const byte BlueEvoSystemId = 0;
    }
    #endregion
}
