/*
 * Declares text lookup keys for user-facing strings, grouped under the L10n class as nested static
 * classes, each holding public static readonly string fields. Every value is a dotted key such as
 * "Ldap.Host": the part before the dot names the group and the part after it names the entry. No
 * member holds translated text or performs a lookup, so callers refer to a compile-checked member
 * instead of typing the key literal. Within each group, and across groups, members are in
 * alphabetical order ignoring case. Because the fields are readonly rather than const, they cannot
 * be used as attribute arguments, switch case labels or default parameter values.
 */
namespace blueControlAPI.Resources.Localization;

public sealed partial class L10n
{
    /// <summary>
    /// Keys for the IP configuration texts. Each value is "IpKonfig." followed by the member name.
    /// Callers receive only the string value, never the C# member name, so renaming a field leaves
    /// the key unchanged, while editing the string changes what is looked up.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class IpKonfig
    {
        /// <summary>
        /// The key suffix keeps the exact casing of the member name, "DHCPIpv4". Any code that
        /// matches keys case-sensitively must use this spelling and not a variant such as
        /// "DhcpIpv4".
        /// </summary>
        public static readonly string DHCPIpv4 = "IpKonfig.DHCPIpv4";
        public static readonly string DHCPIpv6 = "IpKonfig.DHCPIpv6";
        public static readonly string FesteIpIpv4 = "IpKonfig.FesteIpIpv4";
        public static readonly string FesteIpIpv6 = "IpKonfig.FesteIpIpv6";
        public static readonly string Titel = "IpKonfig.Titel";
    }
    /// <summary>
    /// Keys for country names, one field per country, each formed as "Laender." plus the member
    /// name. Adding a country means adding a field here whose string follows the same pattern.
    /// Existing values should not be altered, because the string itself is the only link between a
    /// caller and the entry it wants.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class Laender
    {
        public static readonly string Belgien = "Laender.Belgien";
        public static readonly string Deutschland = "Laender.Deutschland";
        public static readonly string Frankreich = "Laender.Frankreich";
        public static readonly string Italien = "Laender.Italien";
        public static readonly string Luxemburg = "Laender.Luxemburg";
        public static readonly string Niederlande = "Laender.Niederlande";
        public static readonly string Oesterreich = "Laender.Oesterreich";
        public static readonly string Polen = "Laender.Polen";
        public static readonly string Portugal = "Laender.Portugal";
        public static readonly string Spanien = "Laender.Spanien";
        public static readonly string TschechischeRepublik = "Laender.TschechischeRepublik";
        public static readonly string VereinigtesKoenigreich = "Laender.VereinigtesKoenigreich";
    }
    /// <summary>
    /// Keys for the language dialog, with one entry for its title and one for its body text.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class LanguageDialog
    {
        public static readonly string Text = "LanguageDialog.Text";
        public static readonly string Title = "LanguageDialog.Title";
    }
    /// <summary>
    /// Keys for the Ldap screens and messages, the largest group, all with the "Ldap." prefix.
    /// Several entries come in matching pairs, a PopoverTitle… key and a PopoverText… key for the
    /// same topic, so code showing a popover would use both members of a pair. Renaming one side of
    /// a pair in the string without the other would split them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class Ldap
    {
        /// <summary>
        /// Info keys such as BenutzernameInfo, DomainInfo, HostInfo, LdapFilterInfo and
        /// PasswortInfo sit beside the plain field keys they accompany, for example Domain and
        /// DomainInfo. Because of the case-insensitive alphabetical order, the partner keys are not
        /// always next to each other.
        /// </summary>
        public static readonly string BenutzernameInfo = "Ldap.BenutzernameInfo";
        public static readonly string Domain = "Ldap.Domain";
        public static readonly string DomainInfo = "Ldap.DomainInfo";
        public static readonly string DomainNichtGefunden = "Ldap.DomainNichtGefunden";
        public static readonly string GeloeschtePersonenAutomatischSperrenCheck = "Ldap.GeloeschtePersonenAutomatischSperrenCheck";
        public static readonly string GeloeschtePersonenSperren = "Ldap.GeloeschtePersonenSperren";
        public static readonly string GroupIdentifierKeinMappingMoeglich = "Ldap.GroupIdentifierKeinMappingMoeglich";
        public static readonly string GruppenberechtigungCheckText = "Ldap.GruppenberechtigungCheckText";
        public static readonly string Gruppenschliessungen = "Ldap.Gruppenschliessungen";
        public static readonly string Host = "Ldap.Host";
        public static readonly string HostInfo = "Ldap.HostInfo";
        public static readonly string IdentifikationsAttribut = "Ldap.IdentifikationsAttribut";
        public static readonly string IdentmediumKonnteNichtEntsperrtWerden = "Ldap.IdentmediumKonnteNichtEntsperrtWerden";
        public static readonly string IdentmediumKonnteNichtGesperrtWerden = "Ldap.IdentmediumKonnteNichtGesperrtWerden";
        public static readonly string IdentmediumZuordnungFehlgeschlagen = "Ldap.IdentmediumZuordnungFehlgeschlagen";
        public static readonly string ImportFertig = "Ldap.ImportFertig";
        /// <summary>
        /// Three …Check keys, for inactive, deleted and unlocked persons, match the three
        /// PopoverText…Regel and PopoverTitle…Regel pairs further down, which are declared by the
        /// same topics.
        /// </summary>
        public static readonly string InaktivePersonenAutomatischSperrenCheck = "Ldap.InaktivePersonenAutomatischSperrenCheck";
        public static readonly string JetztAuslesen = "Ldap.JetztAuslesen";
        public static readonly string KonfigurationGespeichert = "Ldap.KonfigurationGespeichert";
        public static readonly string LdapFilter = "Ldap.LdapFilter";
        public static readonly string LdapFilterInfo = "Ldap.LdapFilterInfo";
        public static readonly string LeseGruppe = "Ldap.LeseGruppe";
        public static readonly string PasswortInfo = "Ldap.PasswortInfo";
        public static readonly string PersonenAutomatischEntsperrenCheck = "Ldap.PersonenAutomatischEntsperrenCheck";
        public static readonly string PersonenGruppenZuordnen = "Ldap.PersonenGruppenZuordnen";
        public static readonly string Personenstammdaten = "Ldap.Personenstammdaten";
        public static readonly string PersonenstammdatenCheckText = "Ldap.PersonenstammdatenCheckText";
        public static readonly string PersonHatKeinenWertFuerDenNeuenIdentifier = "Ldap.PersonHatKeinenWertFuerDenNeuenIdentifier";
        /// <summary>
        /// The PopoverText… keys run from here to PopoverTextUserIdentifierAttribute, and the
        /// matching PopoverTitle… keys follow in the same topic order. This keeps each text and
        /// title pair at the same position in its block.
        /// </summary>
        public static readonly string PopoverTextGeloeschtePersonenSperrenRegel = "Ldap.PopoverTextGeloeschtePersonenSperrenRegel";
        public static readonly string PopoverTextGroupIdentifierAttribute = "Ldap.PopoverTextGroupIdentifierAttribute";
        public static readonly string PopoverTextInaktivePersonenRegel = "Ldap.PopoverTextInaktivePersonenRegel";
        public static readonly string PopoverTextJetztAuslesen = "Ldap.PopoverTextJetztAuslesen";
        public static readonly string PopoverTextPersonenEntsperrenRegel = "Ldap.PopoverTextPersonenEntsperrenRegel";
        public static readonly string PopoverTextUserIdentifierAttribute = "Ldap.PopoverTextUserIdentifierAttribute";
        public static readonly string PopoverTitleGeloeschtePersonenSperrenRegel = "Ldap.PopoverTitleGeloeschtePersonenSperrenRegel";
        public static readonly string PopoverTitleGroupIdentifierAttribute = "Ldap.PopoverTitleGroupIdentifierAttribute";
        public static readonly string PopoverTitleInaktivePersonenRegel = "Ldap.PopoverTitleInaktivePersonenRegel";
        public static readonly string PopoverTitleJetztAuslesen = "Ldap.PopoverTitleJetztAuslesen";
        public static readonly string PopoverTitlePersonenEntsperrenRegel = "Ldap.PopoverTitlePersonenEntsperrenRegel";
        public static readonly string PopoverTitleUserIdentifierAttribute = "Ldap.PopoverTitleUserIdentifierAttribute";
        public static readonly string RegionFehlt = "Ldap.RegionFehlt";
        public static readonly string StandortFehlt = "Ldap.StandortFehlt";
        /// <summary>
        /// Seven interval keys differ only by their numeric suffix, which is copied into the string
        /// as it stands. Because the ordering is alphabetical, the members appear as 1, 16, 2, 24,
        /// 4, 48, 8 rather than in numeric order. Code that builds one of these keys from a number
        /// must produce exactly one of these seven suffixes.
        /// </summary>
        public static readonly string SynchronisierungIntervall1 = "Ldap.SynchronisierungIntervall1";
        public static readonly string SynchronisierungIntervall16 = "Ldap.SynchronisierungIntervall16";
        public static readonly string SynchronisierungIntervall2 = "Ldap.SynchronisierungIntervall2";
        public static readonly string SynchronisierungIntervall24 = "Ldap.SynchronisierungIntervall24";
        public static readonly string SynchronisierungIntervall4 = "Ldap.SynchronisierungIntervall4";
        public static readonly string SynchronisierungIntervall48 = "Ldap.SynchronisierungIntervall48";
        public static readonly string SynchronisierungIntervall8 = "Ldap.SynchronisierungIntervall8";
        public static readonly string SynchronisierungsIntervallOptionenText = "Ldap.SynchronisierungsIntervallOptionenText";
        public static readonly string Title = "Ldap.Title";
        public static readonly string UntergruppenBeruecksichtigen = "Ldap.UntergruppenBeruecksichtigen";
        public static readonly string Verbindungsdetails = "Ldap.Verbindungsdetails";
        /// <summary>
        /// Three encryption option keys, Keine, SSL and TLS, share the "Ldap.Verschluesselung"
        /// prefix. They sit next to the OptionenInfo and OptionenText keys that describe the choice
        /// itself.
        /// </summary>
        public static readonly string VerschluesselungKeine = "Ldap.VerschluesselungKeine";
        public static readonly string VerschluesselungOptionenInfo = "Ldap.VerschluesselungOptionenInfo";
        public static readonly string VerschluesselungOptionenText = "Ldap.VerschluesselungOptionenText";
        public static readonly string VerschluesselungSSL = "Ldap.VerschluesselungSSL";
        public static readonly string VerschluesselungTLS = "Ldap.VerschluesselungTLS";
        public static readonly string VerzeichnisGruppe = "Ldap.VerzeichnisGruppe";
        public static readonly string WechselIdentifikationsAttributGruppe = "Ldap.WechselIdentifikationsAttributGruppe";
        public static readonly string WechselIdentifikationsAttributPersonen = "Ldap.WechselIdentifikationsAttributPersonen";
    }
    /// <summary>
    /// Keys of the form "License.Modulkey_" followed by a number. The number is carried verbatim
    /// from the member name into the string. Ordering is by text, so "Modulkey_1000" comes between
    /// "Modulkey_100" and "Modulkey_101", and "Modulkey_7" comes last.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class License
    {
        /// <summary>
        /// The underscore belongs to the key itself: the string is "License.Modulkey_100", with the
        /// underscore kept, unlike the Monate and Protokollart groups, where a leading underscore
        /// appears only in the C# name.
        /// </summary>
        public static readonly string Modulkey_100 = "License.Modulkey_100";
        public static readonly string Modulkey_1000 = "License.Modulkey_1000";
        public static readonly string Modulkey_101 = "License.Modulkey_101";
        public static readonly string Modulkey_102 = "License.Modulkey_102";
        public static readonly string Modulkey_103 = "License.Modulkey_103";
        public static readonly string Modulkey_31 = "License.Modulkey_31";
        public static readonly string Modulkey_53 = "License.Modulkey_53";
        public static readonly string Modulkey_7 = "License.Modulkey_7";
    }
    /// <summary>
    /// Keys for mail texts: a subject for alarm mails, a closing line, and a subject, headline and
    /// body for test mails. Each value is "Mail." plus the member name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class Mail
    {
        public static readonly string AlarmMailSubject = "Mail.AlarmMailSubject";
        public static readonly string Closing = "Mail.Closing";
        public static readonly string TestMailBody = "Mail.TestMailBody";
        public static readonly string TestMailHeadline = "Mail.TestMailHeadline";
        public static readonly string TestMailSubject = "Mail.TestMailSubject";
    }
    /// <summary>
    /// Single-entry groups such as this one and Middleware still get their own nested class, so the
    /// "Group.Entry" shape of every key is kept even when a group has one member.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class Menue
    {
        public static readonly string AuswertungenBuchungen = "Menue.AuswertungenBuchungen";
    }
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class Middleware
    {
        public static readonly string Title = "Middleware.Title";
    }
    /// <summary>
    /// Keys naming the modules. Each value is "Modulnummern." plus the member name, and the module
    /// name itself, not a number, appears in the key.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class Modulnummern
    {
        public static readonly string Anlagenverwaltung = "Modulnummern.Anlagenverwaltung";
        public static readonly string Basislizenz = "Modulnummern.Basislizenz";
        public static readonly string BlueConnect = "Modulnummern.BlueConnect";
        public static readonly string Datenschutz = "Modulnummern.Datenschutz";
        public static readonly string DigitaleIdentmedien = "Modulnummern.DigitaleIdentmedien";
        public static readonly string FremdIdentmedien = "Modulnummern.FremdIdentmedien";
        public static readonly string Hotelverwaltung = "Modulnummern.Hotelverwaltung";
        public static readonly string Mandantensteuerung = "Modulnummern.Mandantensteuerung";
        public static readonly string Middleware = "Modulnummern.Middleware";
        public static readonly string SoftwareMaintenanceAgreement = "Modulnummern.SoftwareMaintenanceAgreement";
    }
    /// <summary>
    /// Keys for short month names. C# identifiers cannot start with a digit, so members are named
    /// _1 to _12, while the string carries the bare number: _1 maps to "monate_kurz.1". The prefix
    /// is lower-case "monate_kurz" although the class is Monate_kurz, so a key can't be rebuilt
    /// from the class name without lowering its first letter. Order is by text: 1, 10, 11, 12, 2
    /// and so on.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class Monate_kurz
    {
        /// <summary>
        /// A month number m from 1 to 12 corresponds to the key "monate_kurz." + m. For example,
        /// month 3 gives "monate_kurz.3", the value of _3. Numbers outside 1 to 12 have no field
        /// here.
        /// </summary>
        public static readonly string _1 = "monate_kurz.1";
        public static readonly string _10 = "monate_kurz.10";
        public static readonly string _11 = "monate_kurz.11";
        public static readonly string _12 = "monate_kurz.12";
        public static readonly string _2 = "monate_kurz.2";
        public static readonly string _3 = "monate_kurz.3";
        public static readonly string _4 = "monate_kurz.4";
        public static readonly string _5 = "monate_kurz.5";
        public static readonly string _6 = "monate_kurz.6";
        public static readonly string _7 = "monate_kurz.7";
        public static readonly string _8 = "monate_kurz.8";
        public static readonly string _9 = "monate_kurz.9";
    }
    /// <summary>
    /// Long month names, laid out like Monate_kurz: members _1 to _12, with the lower-case prefix
    /// "monate_lang" and the bare month number after the dot. For example, _12 holds
    /// "monate_lang.12".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class Monate_lang
    {
        public static readonly string _1 = "monate_lang.1";
        public static readonly string _10 = "monate_lang.10";
        public static readonly string _11 = "monate_lang.11";
        public static readonly string _12 = "monate_lang.12";
        public static readonly string _2 = "monate_lang.2";
        public static readonly string _3 = "monate_lang.3";
        public static readonly string _4 = "monate_lang.4";
        public static readonly string _5 = "monate_lang.5";
        public static readonly string _6 = "monate_lang.6";
        public static readonly string _7 = "monate_lang.7";
        public static readonly string _8 = "monate_lang.8";
        public static readonly string _9 = "monate_lang.9";
    }
    /// <summary>
    /// Keys for notification kinds, using a lower-case "notification." prefix and lower-case member
    /// names that match the key suffix exactly. There are eight singular entries here, while
    /// Notification_plural has twelve.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class Notification
    {
        public static readonly string alarm = "notification.alarm";
        public static readonly string backup = "notification.backup";
        public static readonly string commands = "notification.commands";
        public static readonly string correctdoorcomponents = "notification.correctdoorcomponents";
        public static readonly string doorcomponentsneeddaychangeupdate = "notification.doorcomponentsneeddaychangeupdate";
        public static readonly string newversionavailable = "notification.newversionavailable";
        public static readonly string note = "notification.note";
        public static readonly string softwareupdate = "notification.softwareupdate";
    }
    /// <summary>
    /// Plural forms for the notification kinds, with the prefix "notification_plural.". All eight
    /// kinds from Notification reappear here with the same member names. Four keys exist only in
    /// this plural group: freeupdatesexpired, softwaremaintenanceagreementabouttoexpire,
    /// softwaremaintenanceagreementexpired and stillonfreeupdates. Choosing a key by kind name in
    /// both groups therefore works for those eight, but a singular lookup for the other four has no
    /// matching field.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class Notification_plural
    {
        public static readonly string alarm = "notification_plural.alarm";
        public static readonly string backup = "notification_plural.backup";
        public static readonly string commands = "notification_plural.commands";
        public static readonly string correctdoorcomponents = "notification_plural.correctdoorcomponents";
        public static readonly string doorcomponentsneeddaychangeupdate = "notification_plural.doorcomponentsneeddaychangeupdate";
        public static readonly string freeupdatesexpired = "notification_plural.freeupdatesexpired";
        public static readonly string newversionavailable = "notification_plural.newversionavailable";
        public static readonly string note = "notification_plural.note";
        public static readonly string softwaremaintenanceagreementabouttoexpire = "notification_plural.softwaremaintenanceagreementabouttoexpire";
        public static readonly string softwaremaintenanceagreementexpired = "notification_plural.softwaremaintenanceagreementexpired";
        public static readonly string softwareupdate = "notification_plural.softwareupdate";
        public static readonly string stillonfreeupdates = "notification_plural.stillonfreeupdates";
    }
    /// <summary>
    /// Keys for the models of online reader, Standard and three variants, each formed as
    /// "OnlineleserAusfuehrung." plus the member name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class OnlineleserAusfuehrung
    {
        public static readonly string MitDisplay = "OnlineleserAusfuehrung.MitDisplay";
        public static readonly string MitPinTerminal = "OnlineleserAusfuehrung.MitPinTerminal";
        public static readonly string MitTouchTerminal = "OnlineleserAusfuehrung.MitTouchTerminal";
        public static readonly string Standard = "OnlineleserAusfuehrung.Standard";
    }
    /// <summary>
    /// Keys for the offline battery-management optimisation texts: a header, a note and a popup,
    /// all under one prefix.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class OptimierungenBatteriemanagementOffline
    {
        public static readonly string Header = "OptimierungenBatteriemanagementOffline.Header";
        public static readonly string Hinweis = "OptimierungenBatteriemanagementOffline.Hinweis";
        public static readonly string Popup = "OptimierungenBatteriemanagementOffline.Popup";
    }
    /// <summary>
    /// Keys for the person types, each formed as "Personenarten." plus the member name. Standard is
    /// one entry beside the three named kinds.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class Personenarten
    {
        public static readonly string ExternerOderDienstleister = "Personenarten.ExternerOderDienstleister";
        public static readonly string Gast = "Personenarten.Gast";
        public static readonly string Mitarbeiter = "Personenarten.Mitarbeiter";
        public static readonly string Standard = "Personenarten.Standard";
    }
    /// <summary>
    /// Keys for the PIN code status view: a label, the last PIN change, and three status texts. The
    /// member PINResetRequested keeps its upper-case "PIN" in the key string, while the other
    /// members use "Pin".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class ProgrammierdatenPinCodeStatus
    {
        public static readonly string Label = "ProgrammierdatenPinCodeStatus.Label";
        public static readonly string LastPinChange = "ProgrammierdatenPinCodeStatus.LastPinChange";
        public static readonly string PinCodeAssigned = "ProgrammierdatenPinCodeStatus.PinCodeAssigned";
        public static readonly string PinCodeLocked = "ProgrammierdatenPinCodeStatus.PinCodeLocked";
        public static readonly string PINResetRequested = "ProgrammierdatenPinCodeStatus.PINResetRequested";
    }
    /// <summary>
    /// Keys for progress-step texts. The group mixes German names, such as IdentmediumAuslesen,
    /// with English ones, such as IdentificationMediumCreated, for related steps. Because ordering
    /// is alphabetical, the steps do not appear in the order a process would run them, so the
    /// position of a field says nothing about when its step occurs.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class ProgressSteps
    {
        public static readonly string AufZimmerkarteWarten = "ProgressSteps.AufZimmerkarteWarten";
        public static readonly string EingabenUeberpruefen = "ProgressSteps.EingabenUeberpruefen";
        public static readonly string HotelCheckInAbgeschlossen = "ProgressSteps.HotelCheckInAbgeschlossen";
        public static readonly string HotelCheckOutAbgeschlossen = "ProgressSteps.HotelCheckOutAbgeschlossen";
        /// <summary>
        /// Four identification-medium steps form two pairs, a "being created" or "being removed"
        /// key and a matching "created" or "removed" key.
        /// </summary>
        public static readonly string IdentificationMediumCreated = "ProgressSteps.IdentificationMediumCreated";
        public static readonly string IdentificationMediumIsBeingCreated = "ProgressSteps.IdentificationMediumIsBeingCreated";
        public static readonly string IdentificationMediumIsBeingRemoved = "ProgressSteps.IdentificationMediumIsBeingRemoved";
        public static readonly string IdentificationMediumRemoved = "ProgressSteps.IdentificationMediumRemoved";
        public static readonly string IdentmediumAuslesen = "ProgressSteps.IdentmediumAuslesen";
        public static readonly string IdentmediumEntsperren = "ProgressSteps.IdentmediumEntsperren";
        public static readonly string IdentmediumSynchronisieren = "ProgressSteps.IdentmediumSynchronisieren";
        public static readonly string WaitingForIdentificationMedium = "ProgressSteps.WaitingForIdentificationMedium";
        public static readonly string ZimmerkarteCheckOut = "ProgressSteps.ZimmerkarteCheckOut";
        public static readonly string ZimmerkarteErstellen = "ProgressSteps.ZimmerkarteErstellen";
    }
    /// <summary>
    /// Keys for the output and return protocol texts. The group includes protocol titles, default
    /// names and texts, data headings, a signature line and several Platzhalter… keys. Each value
    /// is "Protokoll." plus the member name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class Protokoll
    {
        public static readonly string Ausgabeprotokoll = "Protokoll.Ausgabeprotokoll";
        public static readonly string AusgabeStandardBezeichnung = "Protokoll.AusgabeStandardBezeichnung";
        public static readonly string AusgabeStandardText = "Protokoll.AusgabeStandardText";
        public static readonly string DatumSchliessmediumzuordnung = "Protokoll.DatumSchliessmediumzuordnung";
        public static readonly string Mitarbeiterdaten = "Protokoll.Mitarbeiterdaten";
        /// <summary>
        /// The Platzhalter… keys, from here to PlatzhalterZusatzkennung, are plain keys like the
        /// others. Nothing in this class substitutes values into them or defines the placeholders
        /// they name.
        /// </summary>
        public static readonly string PlatzhalterNachname = "Protokoll.PlatzhalterNachname";
        public static readonly string PlatzhalterSchliessmediumnummer = "Protokoll.PlatzhalterSchliessmediumnummer";
        public static readonly string PlatzhalterSchliessmediumnummerRueckgabe = "Protokoll.PlatzhalterSchliessmediumnummerRueckgabe";
        public static readonly string PlatzhalterUnternehmen = "Protokoll.PlatzhalterUnternehmen";
        public static readonly string PlatzhalterVorname = "Protokoll.PlatzhalterVorname";
        public static readonly string PlatzhalterZusatzkennung = "Protokoll.PlatzhalterZusatzkennung";
        public static readonly string Rueckgabeprotokoll = "Protokoll.Rueckgabeprotokoll";
        public static readonly string RueckgabeStandardBezeichnung = "Protokoll.RueckgabeStandardBezeichnung";
        public static readonly string RueckgabeStandardText = "Protokoll.RueckgabeStandardText";
        public static readonly string Schliessmediumnummer = "Protokoll.Schliessmediumnummer";
        public static readonly string SchliessmediumParameter = "Protokoll.SchliessmediumParameter";
        public static readonly string Unterschrift = "Protokoll.Unterschrift";
    }
    /// <summary>
    /// Two keys whose suffixes are bare numbers: _0 maps to "Protokollart.0" and _1 maps to
    /// "Protokollart.1". The underscore exists only in the C# name, as in the Monate groups. A
    /// numeric value n of 0 or 1 gives the key "Protokollart." + n. Any other number has no field
    /// here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class Protokollart
    {
        public static readonly string _0 = "Protokollart.0";
        public static readonly string _1 = "Protokollart.1";
    }
}
