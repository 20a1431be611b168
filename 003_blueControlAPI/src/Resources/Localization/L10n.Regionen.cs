/*
 * Declares nested static classes inside the partial class L10n, each holding a group of read-only
 * string fields whose values are dotted identifier strings. Every value is formed as the nested
 * class name, a dot, and the field name, so a field and its text can be matched by eye. No method
 * reads or changes these fields; they are plain data for other code to pass on. The fields carry
 * no shared state beyond their fixed text, and no call order is needed because the runtime sets
 * each value when its class is first used.
 */
namespace blueControlAPI.Resources.Localization;

public sealed partial class L10n
{
    /// <summary>
    /// Groups the identifier strings prefixed with "Regionen."; the GeneratedCode attribute marks
    /// the class as emitted by the named tool, so edits made by hand here are likely to be replaced
    /// when that tool runs again.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class Regionen
    {
        /// <summary>
        /// Each field is static readonly rather than const, so the string is not a compile-time
        /// constant: it cannot be used as a switch case label, an attribute argument or a default
        /// parameter value, and other assemblies read it at run time instead of copying the literal
        /// into their own code.
        /// </summary>
        public static readonly string Abruzzen = "Regionen.Abruzzen";
        public static readonly string Alsace = "Regionen.Alsace";
        public static readonly string Andalucia = "Regionen.Andalucia";
        public static readonly string Aostatal = "Regionen.Aostatal";
        public static readonly string Apulien = "Regionen.Apulien";
        public static readonly string Aquitaine = "Regionen.Aquitaine";
        public static readonly string Aragon = "Regionen.Aragon";
        public static readonly string Auvergne = "Regionen.Auvergne";
        /// <summary>
        /// Auvergne, RhoneAlpes and this combined name are three separate fields with three
        /// distinct strings; nothing in this class links one to another.
        /// </summary>
        public static readonly string AuvergneRhoneAlpes = "Regionen.AuvergneRhoneAlpes";
        public static readonly string BadenWuerttemberg = "Regionen.BadenWuerttemberg";
        public static readonly string Basilikata = "Regionen.Basilikata";
        public static readonly string BasseNormandie = "Regionen.BasseNormandie";
        public static readonly string Bayern = "Regionen.Bayern";
        public static readonly string Berlin = "Regionen.Berlin";
        public static readonly string Bourgogne = "Regionen.Bourgogne";
        /// <summary>
        /// As with the Auvergne fields, Bourgogne, FrancheComte and this combined field are
        /// independent strings that differ only in their text after the prefix.
        /// </summary>
        public static readonly string BourgogneFrancheComte = "Regionen.BourgogneFrancheComte";
        public static readonly string Brandenburg = "Regionen.Brandenburg";
        public static readonly string Bremen = "Regionen.Bremen";
        public static readonly string Bretagne = "Regionen.Bretagne";
        public static readonly string Burgenland = "Regionen.Burgenland";
        public static readonly string Cantabria = "Regionen.Cantabria";
        public static readonly string CastillaLaMancha = "Regionen.CastillaLaMancha";
        public static readonly string CastillayLeon = "Regionen.CastillayLeon";
        public static readonly string Catalunya = "Regionen.Catalunya";
        public static readonly string Centre = "Regionen.Centre";
        public static readonly string CentreValDeLoire = "Regionen.CentreValDeLoire";
        public static readonly string Ceuta = "Regionen.Ceuta";
        public static readonly string ChampagneArdenne = "Regionen.ChampagneArdenne";
        public static readonly string ComunidaddeMadrid = "Regionen.ComunidaddeMadrid";
        public static readonly string ComunidadValenciana = "Regionen.ComunidadValenciana";
        public static readonly string Corse = "Regionen.Corse";
        /// <summary>
        /// The field name and the text after the dot match exactly, including letter case, so
        /// "Regionen.DeutschsprachigeGemeinschaft" is the full value.
        /// </summary>
        public static readonly string DeutschsprachigeGemeinschaft = "Regionen.DeutschsprachigeGemeinschaft";
        public static readonly string EmiliaRomagna = "Regionen.EmiliaRomagna";
        public static readonly string ErmlandMasuren = "Regionen.ErmlandMasuren";
        public static readonly string Extremadura = "Regionen.Extremadura";
        public static readonly string Flandern = "Regionen.Flandern";
        public static readonly string FrancheComte = "Regionen.FrancheComte";
        public static readonly string FriaulJulischVenetien = "Regionen.FriaulJulischVenetien";
        public static readonly string Galicia = "Regionen.Galicia";
        public static readonly string GrandEstAutresDeps = "Regionen.GrandEstAutresDeps";
        public static readonly string GrandEstDeps576768 = "Regionen.GrandEstDeps576768";
        /// <summary>
        /// The identifier and its string both contain the non-ASCII letter ß unchanged, so any text
        /// compared with this value needs that same character rather than a two-letter spelling.
        /// </summary>
        public static readonly string Großpolen = "Regionen.Großpolen";
        public static readonly string Guadeloupe = "Regionen.Guadeloupe";
        public static readonly string Guyane = "Regionen.Guyane";
        public static readonly string Hamburg = "Regionen.Hamburg";
        public static readonly string HauteNormandie = "Regionen.HauteNormandie";
        public static readonly string HautsDeFrance = "Regionen.HautsDeFrance";
        public static readonly string Heiligkreuz = "Regionen.Heiligkreuz";
        public static readonly string Hessen = "Regionen.Hessen";
        public static readonly string IledeFrance = "Regionen.IledeFrance";
        public static readonly string IslasBaleares = "Regionen.IslasBaleares";
        public static readonly string IslasCanarias = "Regionen.IslasCanarias";
        public static readonly string Kaernten = "Regionen.Kaernten";
        public static readonly string Kalabrien = "Regionen.Kalabrien";
        public static readonly string Kampanien = "Regionen.Kampanien";
        public static readonly string Karpatenvorland = "Regionen.Karpatenvorland";
        public static readonly string Kleinpolen = "Regionen.Kleinpolen";
        public static readonly string KujawienPommern = "Regionen.KujawienPommern";
        public static readonly string LanguedocRoussillon = "Regionen.LanguedocRoussillon";
        /// <summary>
        /// Fields here are ordered alphabetically without regard to letter case, which is why
        /// LaRioja comes after LanguedocRoussillon even though an ordinal comparison would sort the
        /// capital R first.
        /// </summary>
        public static readonly string LaRioja = "Regionen.LaRioja";
        public static readonly string Latium = "Regionen.Latium";
        public static readonly string Lebus = "Regionen.Lebus";
        public static readonly string Ligurien = "Regionen.Ligurien";
        public static readonly string Limousin = "Regionen.Limousin";
        public static readonly string Lodz = "Regionen.Lodz";
        public static readonly string Lombardei = "Regionen.Lombardei";
        public static readonly string LorraineHorsMoselle = "Regionen.LorraineHorsMoselle";
        public static readonly string Lublin = "Regionen.Lublin";
        public static readonly string Luxembourg = "Regionen.Luxembourg";
        public static readonly string Marken = "Regionen.Marken";
        public static readonly string Martinique = "Regionen.Martinique";
        public static readonly string Masowien = "Regionen.Masowien";
        public static readonly string Mayotte = "Regionen.Mayotte";
        public static readonly string MecklenburgVorpommern = "Regionen.MecklenburgVorpommern";
        public static readonly string Melilla = "Regionen.Melilla";
        public static readonly string Midden = "Regionen.Midden";
        public static readonly string MidiPyrenees = "Regionen.MidiPyrenees";
        public static readonly string Molise = "Regionen.Molise";
        public static readonly string Moselle = "Regionen.Moselle";
        public static readonly string Navarra = "Regionen.Navarra";
        public static readonly string Niederoesterreich = "Regionen.Niederoesterreich";
        public static readonly string Niedersachsen = "Regionen.Niedersachsen";
        public static readonly string Niederschlesien = "Regionen.Niederschlesien";
        public static readonly string Noord = "Regionen.Noord";
        public static readonly string NordPasdeCalais = "Regionen.NordPasdeCalais";
        public static readonly string NordrheinWestfalen = "Regionen.NordrheinWestfalen";
        /// <summary>
        /// Normandie sits beside BasseNormandie and HauteNormandie as its own field; the three
        /// strings are distinct and none is derived from another.
        /// </summary>
        public static readonly string Normandie = "Regionen.Normandie";
        public static readonly string NouvelleAquitaine = "Regionen.NouvelleAquitaine";
        public static readonly string Oberoesterreich = "Regionen.Oberoesterreich";
        public static readonly string Occitanie = "Regionen.Occitanie";
        public static readonly string Oppeln = "Regionen.Oppeln";
        /// <summary>
        /// The value is "Regionen.OutreMer", kept apart from the separate Guadeloupe, Guyane,
        /// Martinique, Mayotte and Reunion fields in this class.
        /// </summary>
        public static readonly string OutreMer = "Regionen.OutreMer";
        public static readonly string PaisVasco = "Regionen.PaisVasco";
        public static readonly string PaysdelaLoire = "Regionen.PaysdelaLoire";
        public static readonly string Picardie = "Regionen.Picardie";
        public static readonly string Piemont = "Regionen.Piemont";
        public static readonly string Podlachien = "Regionen.Podlachien";
        public static readonly string PoitouCharentes = "Regionen.PoitouCharentes";
        /// <summary>
        /// Entries in this group are not limited to subdivisions; whole-country names such as
        /// Poland, Portugal, TschechischeRepublik and UnitedKingdom use the same "Regionen." prefix
        /// and the same naming rule.
        /// </summary>
        public static readonly string Poland = "Regionen.Poland";
        public static readonly string Pommern = "Regionen.Pommern";
        public static readonly string Portugal = "Regionen.Portugal";
        public static readonly string PrincipadodeAsturias = "Regionen.PrincipadodeAsturias";
        public static readonly string ProvenceAlpesCotedAzur = "Regionen.ProvenceAlpesCotedAzur";
        public static readonly string RegiondeMurcia = "Regionen.RegiondeMurcia";
        public static readonly string Reunion = "Regionen.Reunion";
        public static readonly string RheinlandPfalz = "Regionen.RheinlandPfalz";
        public static readonly string RhoneAlpes = "Regionen.RhoneAlpes";
        public static readonly string Saarland = "Regionen.Saarland";
        public static readonly string Sachsen = "Regionen.Sachsen";
        public static readonly string SachsenAnhalt = "Regionen.SachsenAnhalt";
        /// <summary>
        /// The field name joins two words, and its value keeps them joined with no separator,
        /// giving "Regionen.SachsenSorbischeKreise".
        /// </summary>
        public static readonly string SachsenSorbischeKreise = "Regionen.SachsenSorbischeKreise";
        public static readonly string Salzburg = "Regionen.Salzburg";
        public static readonly string Sardinien = "Regionen.Sardinien";
        public static readonly string Schlesien = "Regionen.Schlesien";
        public static readonly string SchleswigHolstein = "Regionen.SchleswigHolstein";
        public static readonly string Sizilien = "Regionen.Sizilien";
        public static readonly string Steiermark = "Regionen.Steiermark";
        public static readonly string Suedtirol = "Regionen.Suedtirol";
        public static readonly string Thueringen = "Regionen.Thueringen";
        public static readonly string Tirol = "Regionen.Tirol";
        public static readonly string Toskana = "Regionen.Toskana";
        public static readonly string TschechischeRepublik = "Regionen.TschechischeRepublik";
        public static readonly string Umbrien = "Regionen.Umbrien";
        public static readonly string UnitedKingdom = "Regionen.UnitedKingdom";
        public static readonly string Venetien = "Regionen.Venetien";
        public static readonly string Vorarlberg = "Regionen.Vorarlberg";
        public static readonly string Wallonie = "Regionen.Wallonie";
        public static readonly string Westpommern = "Regionen.Westpommern";
        public static readonly string Wien = "Regionen.Wien";
        /// <summary>
        /// Last field of the group; its value follows the same rule as the rest, "Regionen." plus
        /// the field name.
        /// </summary>
        public static readonly string Zuid = "Regionen.Zuid";
    }

    /// <summary>
    /// Groups the identifier strings prefixed with "SatzAenderungTabelle."; each field name appears
    /// unchanged after the dot in its value.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class SatzAenderungTabelle
    {
        public static readonly string Abteilung = "SatzAenderungTabelle.Abteilung";
        public static readonly string Aenderungen = "SatzAenderungTabelle.Aenderungen";
        public static readonly string AenderungsBestandteil = "SatzAenderungTabelle.AenderungsBestandteil";
        public static readonly string Aktor = "SatzAenderungTabelle.Aktor";
        public static readonly string AlarmEinstellungBenutzer = "SatzAenderungTabelle.AlarmEinstellungBenutzer";
        public static readonly string AlarmEinstellungen = "SatzAenderungTabelle.AlarmEinstellungen";
        public static readonly string Batterietyp = "SatzAenderungTabelle.Batterietyp";
        public static readonly string Benutzer = "SatzAenderungTabelle.Benutzer";
        public static readonly string Benutzergruppe = "SatzAenderungTabelle.Benutzergruppe";
        public static readonly string BenutzergruppeBerechtigung = "SatzAenderungTabelle.BenutzergruppeBerechtigung";
        public static readonly string Berechtigung = "SatzAenderungTabelle.Berechtigung";
        public static readonly string Berechtigungsgruppe = "SatzAenderungTabelle.Berechtigungsgruppe";
        public static readonly string Berechtigungsgruppenbaustein = "SatzAenderungTabelle.Berechtigungsgruppenbaustein";
        /// <summary>
        /// DfgKalender and DfgSperrKalender are separate fields whose strings share the "Dfg" start
        /// but are otherwise independent.
        /// </summary>
        public static readonly string DfgKalender = "SatzAenderungTabelle.DfgKalender";
        public static readonly string DfgSperrKalender = "SatzAenderungTabelle.DfgSperrKalender";
        public static readonly string EntraIdVerbindung = "SatzAenderungTabelle.EntraIdVerbindung";
        public static readonly string FeiertagAllgemein = "SatzAenderungTabelle.FeiertagAllgemein";
        public static readonly string FeiertagRegional = "SatzAenderungTabelle.FeiertagRegional";
        public static readonly string FeldAenderungsprotokoll = "SatzAenderungTabelle.FeldAenderungsprotokoll";
        public static readonly string Feldsteuerung = "SatzAenderungTabelle.Feldsteuerung";
        public static readonly string Firmeneinheit = "SatzAenderungTabelle.Firmeneinheit";
        public static readonly string Gebaeude = "SatzAenderungTabelle.Gebaeude";
        public static readonly string HotelArbeitsplatz = "SatzAenderungTabelle.HotelArbeitsplatz";
        public static readonly string HotelBereich = "SatzAenderungTabelle.HotelBereich";
        public static readonly string Kommunikationsgeraet = "SatzAenderungTabelle.Kommunikationsgeraet";
        public static readonly string Kommunikationsgruppe = "SatzAenderungTabelle.Kommunikationsgruppe";
        public static readonly string Kostenstelle = "SatzAenderungTabelle.Kostenstelle";
        public static readonly string Land = "SatzAenderungTabelle.Land";
        public static readonly string LdapVerbindung = "SatzAenderungTabelle.LdapVerbindung";
        public static readonly string Lizenz = "SatzAenderungTabelle.Lizenz";
        public static readonly string Mandantenprofile = "SatzAenderungTabelle.Mandantenprofile";
        public static readonly string MiddlewareZugang = "SatzAenderungTabelle.MiddlewareZugang";
        public static readonly string Person = "SatzAenderungTabelle.Person";
        public static readonly string PersonReserveBezeichnung = "SatzAenderungTabelle.PersonReserveBezeichnung";
        /// <summary>
        /// PersonReserveWm1 through PersonReserveWm5 form a numbered run of five fields; the digit
        /// is part of both the identifier and its string, so
        /// "SatzAenderungTabelle.PersonReserveWm3" is the value of the third one.
        /// </summary>
        public static readonly string PersonReserveWm1 = "SatzAenderungTabelle.PersonReserveWm1";
        public static readonly string PersonReserveWm2 = "SatzAenderungTabelle.PersonReserveWm2";
        public static readonly string PersonReserveWm3 = "SatzAenderungTabelle.PersonReserveWm3";
        public static readonly string PersonReserveWm4 = "SatzAenderungTabelle.PersonReserveWm4";
        public static readonly string PersonReserveWm5 = "SatzAenderungTabelle.PersonReserveWm5";
        public static readonly string Programmiergeraet = "SatzAenderungTabelle.Programmiergeraet";
        public static readonly string Programmierkarte = "SatzAenderungTabelle.Programmierkarte";
        public static readonly string ProgrammierkarteHistorie = "SatzAenderungTabelle.ProgrammierkarteHistorie";
        public static readonly string Protokollvorlage = "SatzAenderungTabelle.Protokollvorlage";
        public static readonly string Region = "SatzAenderungTabelle.Region";
        /// <summary>
        /// The string here repeats the group's own words in its name part, giving
        /// "SatzAenderungTabelle.SatzAenderungsprotokoll"; it is still just one more field of the
        /// group.
        /// </summary>
        public static readonly string SatzAenderungsprotokoll = "SatzAenderungTabelle.SatzAenderungsprotokoll";
        public static readonly string Schliessgruppe = "SatzAenderungTabelle.Schliessgruppe";
        public static readonly string Schliessmedienhistorie = "SatzAenderungTabelle.Schliessmedienhistorie";
        public static readonly string Schliessmedium = "SatzAenderungTabelle.Schliessmedium";
        public static readonly string Schliessmediumvorlage = "SatzAenderungTabelle.Schliessmediumvorlage";
        public static readonly string Sondertag = "SatzAenderungTabelle.Sondertag";
        public static readonly string Standort = "SatzAenderungTabelle.Standort";
        public static readonly string Systemdaten = "SatzAenderungTabelle.Systemdaten";
        public static readonly string Systemeinstellung = "SatzAenderungTabelle.Systemeinstellung";
        public static readonly string Systemprotokoll = "SatzAenderungTabelle.Systemprotokoll";
        public static readonly string Tuer = "SatzAenderungTabelle.Tuer";
        public static readonly string Tuerart = "SatzAenderungTabelle.Tuerart";
        public static readonly string Tuergruppe = "SatzAenderungTabelle.Tuergruppe";
        public static readonly string Tuerkomponente = "SatzAenderungTabelle.Tuerkomponente";
        public static readonly string Tuerkomponentenhistorie = "SatzAenderungTabelle.Tuerkomponentenhistorie";
        public static readonly string TuerReserveBezeichnung = "SatzAenderungTabelle.TuerReserveBezeichnung";
        /// <summary>
        /// TuerReserveWm1 through TuerReserveWm5 mirror the five PersonReserveWm fields, with the
        /// prefix word changed from Person to Tuer in both identifier and string.
        /// </summary>
        public static readonly string TuerReserveWm1 = "SatzAenderungTabelle.TuerReserveWm1";
        public static readonly string TuerReserveWm2 = "SatzAenderungTabelle.TuerReserveWm2";
        public static readonly string TuerReserveWm3 = "SatzAenderungTabelle.TuerReserveWm3";
        public static readonly string TuerReserveWm4 = "SatzAenderungTabelle.TuerReserveWm4";
        public static readonly string TuerReserveWm5 = "SatzAenderungTabelle.TuerReserveWm5";
        public static readonly string Unternehmen = "SatzAenderungTabelle.Unternehmen";
        public static readonly string Verwaltungsstelle = "SatzAenderungTabelle.Verwaltungsstelle";
        public static readonly string ZeitprofilHeader = "SatzAenderungTabelle.ZeitprofilHeader";
        public static readonly string ZeitprofilTagesliste = "SatzAenderungTabelle.ZeitprofilTagesliste";
        /// <summary>
        /// The trailing underscore belongs to both the identifier and the string, so the value ends
        /// in an underscore: "SatzAenderungTabelle.ZKZ_".
        /// </summary>
        public static readonly string ZKZ_ = "SatzAenderungTabelle.ZKZ_";
        /// <summary>
        /// This field and the next differ only in the letter case of their first three letters; C#
        /// treats them as two members, and their strings are different under ordinal comparison but
        /// equal under a case-insensitive comparison such as StringComparison.OrdinalIgnoreCase.
        /// </summary>
        public static readonly string ZkzTuerkomponentenZuordnung = "SatzAenderungTabelle.ZkzTuerkomponentenZuordnung";
        public static readonly string ZKZTuerkomponentenZuordnung = "SatzAenderungTabelle.ZKZTuerkomponentenZuordnung";
    }

    /// <summary>
    /// Groups the identifier strings prefixed with "Schliessmedium."; each value also repeats
    /// "Schliessmedium" at the start of its name part, as in
    /// "Schliessmedium.SchliessmediumNeuZeitraumGueltigHint".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class Schliessmedium
    {
        public static readonly string SchliessmediumNeuAbZeitpunktGueltigHint = "Schliessmedium.SchliessmediumNeuAbZeitpunktGueltigHint";
        public static readonly string SchliessmediumNeuBerechtigungAllgemeinHint = "Schliessmedium.SchliessmediumNeuBerechtigungAllgemeinHint";
        /// <summary>
        /// BerechtigungAllgemeinHint and BerechtigungGeneralHint are two fields with two distinct
        /// strings; they are not aliases, so choosing one does not select the other.
        /// </summary>
        public static readonly string SchliessmediumNeuBerechtigungGeneralHint = "Schliessmedium.SchliessmediumNeuBerechtigungGeneralHint";
        public static readonly string SchliessmediumNeuBisZeitpunktGueltigHint = "Schliessmedium.SchliessmediumNeuBisZeitpunktGueltigHint";
        /// <summary>
        /// UnbegrenztGueltig, AbZeitpunktGueltig, BisZeitpunktGueltig and ZeitraumGueltig each have
        /// their own "...Hint" field here, and the same four names reappear in SchliessmediumVN
        /// under a different prefix.
        /// </summary>
        public static readonly string SchliessmediumNeuUnbegrenztGueltigHint = "Schliessmedium.SchliessmediumNeuUnbegrenztGueltigHint";
        public static readonly string SchliessmediumNeuZeitraumGueltigHint = "Schliessmedium.SchliessmediumNeuZeitraumGueltigHint";
    }

    /// <summary>
    /// Groups the identifier strings prefixed with "SchliessmediumAktion."; unlike the other
    /// groups, its field names are English words, but the value rule is unchanged.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class SchliessmediumAktion
    {
        public static readonly string Added = "SchliessmediumAktion.Added";
        public static readonly string ConvertedToGeneral = "SchliessmediumAktion.ConvertedToGeneral";
        public static readonly string ConvertedToVn = "SchliessmediumAktion.ConvertedToVn";
        public static readonly string FirmwareUpdateAborted = "SchliessmediumAktion.FirmwareUpdateAborted";
        public static readonly string FirmwareUpdateInstallationFinished = "SchliessmediumAktion.FirmwareUpdateInstallationFinished";
        public static readonly string FirmwareUpdateInstallationStarted = "SchliessmediumAktion.FirmwareUpdateInstallationStarted";
        public static readonly string Identified = "SchliessmediumAktion.Identified";
        public static readonly string Locked = "SchliessmediumAktion.Locked";
        public static readonly string LockedViral = "SchliessmediumAktion.LockedViral";
        public static readonly string MarkedAsDefective = "SchliessmediumAktion.MarkedAsDefective";
        public static readonly string Neutralized = "SchliessmediumAktion.Neutralized";
        /// <summary>
        /// None is an ordinary field with the non-empty string "SchliessmediumAktion.None"; it is
        /// neither null nor an empty string.
        /// </summary>
        public static readonly string None = "SchliessmediumAktion.None";
        public static readonly string SynchronizedViaProgrammingDevice = "SchliessmediumAktion.SynchronizedViaProgrammingDevice";
        /// <summary>
        /// SynchronizedViaProgrammingDevice and SynchronizedViaUsbOrProgrammingDevice are separate
        /// fields with separate strings, although one name contains the other.
        /// </summary>
        public static readonly string SynchronizedViaUsbOrProgrammingDevice = "SchliessmediumAktion.SynchronizedViaUsbOrProgrammingDevice";
        public static readonly string SynchronizedViaVn = "SchliessmediumAktion.SynchronizedViaVn";
        public static readonly string TimeSet = "SchliessmediumAktion.TimeSet";
        /// <summary>
        /// TimeSet and TimeSetVn differ only by the "Vn" suffix, which appears in both the field
        /// name and its value.
        /// </summary>
        public static readonly string TimeSetVn = "SchliessmediumAktion.TimeSetVn";
        public static readonly string Unlocked = "SchliessmediumAktion.Unlocked";
    }

    /// <summary>
    /// Groups the identifier strings prefixed with "SchliessmediumVN."; four of its field names
    /// also exist in the Schliessmedium class, so a bare member name is ambiguous and callers must
    /// qualify it with the nested class to get the intended prefix.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class SchliessmediumVN
    {
        public static readonly string SchliessmediumNeuAbZeitpunktGueltigHint = "SchliessmediumVN.SchliessmediumNeuAbZeitpunktGueltigHint";
        /// <summary>
        /// The Aufbuchintervall hint occurs only in this group; the Schliessmedium class has no
        /// field with this name.
        /// </summary>
        public static readonly string SchliessmediumNeuAufbuchintervallHint = "SchliessmediumVN.SchliessmediumNeuAufbuchintervallHint";
        public static readonly string SchliessmediumNeuBisZeitpunktGueltigHint = "SchliessmediumVN.SchliessmediumNeuBisZeitpunktGueltigHint";
        public static readonly string SchliessmediumNeuUnbegrenztGueltigHint = "SchliessmediumVN.SchliessmediumNeuUnbegrenztGueltigHint";
        public static readonly string SchliessmediumNeuZeitraumGueltigHint = "SchliessmediumVN.SchliessmediumNeuZeitraumGueltigHint";
    }

    /// <summary>
    /// Groups the identifier strings prefixed with "ServiceExport."; the fields are listed
    /// alphabetically, so their order here says nothing about any sequence of steps.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class ServiceExport
    {
        /// <summary>
        /// AnonymizeApiDbContext and AnonymizeAvDbContext differ only in the "Api" or "Av" segment,
        /// and the same pairing appears in the two TemporaryCopyOf fields further down.
        /// </summary>
        public static readonly string AnonymizeApiDbContext = "ServiceExport.AnonymizeApiDbContext";
        public static readonly string AnonymizeAvDbContext = "ServiceExport.AnonymizeAvDbContext";
        public static readonly string BackupDatabase = "ServiceExport.BackupDatabase";
        public static readonly string CleanUp = "ServiceExport.CleanUp";
        public static readonly string CollectMetadata = "ServiceExport.CollectMetadata";
        public static readonly string CreateArchive = "ServiceExport.CreateArchive";
        /// <summary>
        /// Finished is a plain identifier string like its neighbours; nothing in this class marks
        /// it as the last value in any sequence.
        /// </summary>
        public static readonly string Finished = "ServiceExport.Finished";
        public static readonly string ReEncryptApiDbContext = "ServiceExport.ReEncryptApiDbContext";
        public static readonly string TemporaryCopyOfApiDbContext = "ServiceExport.TemporaryCopyOfApiDbContext";
        public static readonly string TemporaryCopyOfAvDbContext = "ServiceExport.TemporaryCopyOfAvDbContext";
    }

    /// <summary>
    /// Groups the identifier strings prefixed with "ServiceInfo."; the field names mix German and
    /// English words, and each is copied unchanged after the dot.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class ServiceInfo
    {
        public static readonly string CustomerCareCenter = "ServiceInfo.CustomerCareCenter";
        public static readonly string DatenbankExport = "ServiceInfo.DatenbankExport";
        /// <summary>
        /// DatenbankExport, DatenbankExportConfirmDlg and DatenbankExportText are three distinct
        /// strings that share a common start.
        /// </summary>
        public static readonly string DatenbankExportConfirmDlg = "ServiceInfo.DatenbankExportConfirmDlg";
        public static readonly string DatenbankExportText = "ServiceInfo.DatenbankExportText";
        public static readonly string Hersteller = "ServiceInfo.Hersteller";
        public static readonly string Hotline = "ServiceInfo.Hotline";
        public static readonly string HotlineTelefonnummer = "ServiceInfo.HotlineTelefonnummer";
        /// <summary>
        /// HotlineText1, HotlineText2 and HotlineText3 form a numbered run of three, with the digit
        /// kept at the end of each string.
        /// </summary>
        public static readonly string HotlineText1 = "ServiceInfo.HotlineText1";
        public static readonly string HotlineText2 = "ServiceInfo.HotlineText2";
        public static readonly string HotlineText3 = "ServiceInfo.HotlineText3";
        public static readonly string Kontakt = "ServiceInfo.Kontakt";
        public static readonly string PasswortMussAngegebenWerden = "ServiceInfo.PasswortMussAngegebenWerden";
        public static readonly string RemoteProtokollierung = "ServiceInfo.RemoteProtokollierung";
        public static readonly string RemoteProtokollierungAktivieren = "ServiceInfo.RemoteProtokollierungAktivieren";
        public static readonly string RemoteProtokollierungAktivierenHint = "ServiceInfo.RemoteProtokollierungAktivierenHint";
        public static readonly string RemoteProtokollierungText = "ServiceInfo.RemoteProtokollierungText";
        /// <summary>
        /// RemoteProtokollierungText and RemoteProtokollierungText1 are separate fields; the
        /// unnumbered one is not an alias for the first numbered one.
        /// </summary>
        public static readonly string RemoteProtokollierungText1 = "ServiceInfo.RemoteProtokollierungText1";
        /// <summary>
        /// The value is "ServiceInfo.ServiceDateiExportieren" with a capital D; Servicemode has a
        /// field whose name differs only in that letter, and the two values also differ in their
        /// prefix.
        /// </summary>
        public static readonly string ServiceDateiExportieren = "ServiceInfo.ServiceDateiExportieren";
        public static readonly string ServiceDateiExportierenText1 = "ServiceInfo.ServiceDateiExportierenText1";
        public static readonly string ServiceDateiExportierenText2 = "ServiceInfo.ServiceDateiExportierenText2";
        public static readonly string SoftwareSupport = "ServiceInfo.SoftwareSupport";
        public static readonly string Token = "ServiceInfo.Token";
    }

    /// <summary>
    /// Groups the identifier strings prefixed with "Servicemode."; the lowercase "m" in the class
    /// name is carried into every value, which sets these strings apart from the "ServiceInfo." and
    /// "ServiceExport." groups.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public static class Servicemode
    {
        /// <summary>
        /// The value is "Servicemode.AchtStundenAktiviert", made by the same rule as every other
        /// field in the class.
        /// </summary>
        public static readonly string AchtStundenAktiviert = "Servicemode.AchtStundenAktiviert";
        public static readonly string ServicedateiExportieren = "Servicemode.ServicedateiExportieren";
        /// <summary>
        /// ZKZAktivieren, ZKZDeaktivieren and ZKZDeaktiviert keep the uppercase "ZKZ" start in
        /// their strings, matching the ZKZ spelling used in SatzAenderungTabelle rather than the
        /// mixed-case Zkz form.
        /// </summary>
        public static readonly string ZKZAktivieren = "Servicemode.ZKZAktivieren";
        public static readonly string ZKZDeaktivieren = "Servicemode.ZKZDeaktivieren";
        public static readonly string ZKZDeaktiviert = "Servicemode.ZKZDeaktiviert";
    }
}
