using System;
using System.CodeDom.Compiler;

namespace blueControlAPI.Resources.Localization;

#nullable enable

public sealed partial class L10n
{
    /// <summary>
    /// Every key here is static readonly rather than const. None can appear in an attribute
    /// argument, a case label or a default parameter value, and callers read the value at run time
    /// instead of copying it in at compile time. Unless a comment says otherwise, each value spells
    /// its member name exactly, so nameof on the member yields the key. Members that differ only in
    /// case, such as Aktiv and aktiv, are separate keys. AbAustrittsdatum and
    /// AbEinemBestimmtenZeitpunkt each come as 1, 2 and Hint.
    /// </summary>
    public static readonly string AbAustrittsdatum1 = "AbAustrittsdatum1";

    public static readonly string AbAustrittsdatum2 = "AbAustrittsdatum2";

    public static readonly string AbAustrittsdatumHint = "AbAustrittsdatumHint";

    public static readonly string Abbrechen = "Abbrechen";

    public static readonly string AbEinemBestimmtenZeitpunkt1 = "AbEinemBestimmtenZeitpunkt1";

    /// <summary>
    /// This key differs from the line above only in the case of its first letter; both are kept as
    /// separate keys. Public members that differ only by case are not CLS-compliant, so a
    /// case-insensitive language such as Visual Basic cannot reach both. A lowercase form exists
    /// only for 1; abEinemBestimmtenZeitpunkt2 does not exist.
    /// </summary>
    public static readonly string abEinemBestimmtenZeitpunkt1 = "abEinemBestimmtenZeitpunkt1";

    public static readonly string AbEinemBestimmtenZeitpunkt2 = "AbEinemBestimmtenZeitpunkt2";

    public static readonly string AbEinemBestimmtenZeitpunktHint = "AbEinemBestimmtenZeitpunktHint";

    public static readonly string Abgelaufen = "Abgelaufen";

    /// <summary>
    /// This lowercase key is distinct from Abgelaufen above, and each resolves on its own.
    /// </summary>
    public static readonly string abgelaufen = "abgelaufen";

    public static readonly string abgeschlossen = "abgeschlossen";

    public static readonly string abgeschlossenFehler = "abgeschlossenFehler";

    public static readonly string Ablaufdatum = "Ablaufdatum";

    public static readonly string AblaufdatumAngepasst = "AblaufdatumAngepasst";

    public static readonly string Abmelden = "Abmelden";

    public static readonly string Abmeldezeit = "Abmeldezeit";

    public static readonly string AbmeldezeitHint = "AbmeldezeitHint";

    public static readonly string AbmeldezeitMin = "AbmeldezeitMin";

    public static readonly string AbschaltzeitMussAngegebenWerden = "AbschaltzeitMussAngegebenWerden";

    public static readonly string AbSofortBis = "AbSofortBis";

    public static readonly string Abteilung = "Abteilung";

    public static readonly string Abteilungen = "Abteilungen";

    public static readonly string AbteilungenGruppieren = "AbteilungenGruppieren";

    public static readonly string Abwesend = "Abwesend";

    /// <summary>
    /// This is the lowercase twin of Abwesend; an ordinal lookup never falls back from one to the
    /// other.
    /// </summary>
    public static readonly string abwesend = "abwesend";

    public static readonly string AccessDenied = "AccessDenied";

    public static readonly string AccessDeniedHint1 = "AccessDeniedHint1";

    public static readonly string AccessDeniedHint2 = "AccessDeniedHint2";

    public static readonly string AccessForbidden = "AccessForbidden";

    public static readonly string ActiveDirectory = "ActiveDirectory";

    public static readonly string AdminDashboard = "AdminDashboard";

    public static readonly string Adresse = "Adresse";

    public static readonly string AdresseHausnummer = "AdresseHausnummer";

    public static readonly string AdresseOrt = "AdresseOrt";

    public static readonly string AdressePlz = "AdressePlz";

    public static readonly string AdresseStrasse = "AdresseStrasse";

    public static readonly string AdresseStrasseHausnummer = "AdresseStrasseHausnummer";

    public static readonly string aendern = "aendern";

    public static readonly string Aenderung = "Aenderung";

    public static readonly string Aenderungen = "Aenderungen";

    public static readonly string AenderungenRueckgaengigMachen = "AenderungenRueckgaengigMachen";

    public static readonly string AenderungenTooltip = "AenderungenTooltip";

    public static readonly string AenderungenZuruecklesen = "AenderungenZuruecklesen";

    /// <summary>
    /// Keys exist only for 0–6, 8–16, 18–31, 40–41, 50–52, 60–72, 80–82 and 100–103; 7 and 17, for
    /// example, have none. The numbers are plain decimal without padding, so 5 gives
    /// "Aenderungen_Typ_5". The run is ordered by text: _10 and _100 come before _2, and a new
    /// number belongs where its digits sort, not where its value does.
    /// </summary>
    public static readonly string Aenderungen_Typ_0 = "Aenderungen_Typ_0";

    public static readonly string Aenderungen_Typ_1 = "Aenderungen_Typ_1";

    public static readonly string Aenderungen_Typ_10 = "Aenderungen_Typ_10";

    public static readonly string Aenderungen_Typ_100 = "Aenderungen_Typ_100";

    public static readonly string Aenderungen_Typ_101 = "Aenderungen_Typ_101";

    public static readonly string Aenderungen_Typ_102 = "Aenderungen_Typ_102";

    public static readonly string Aenderungen_Typ_103 = "Aenderungen_Typ_103";

    public static readonly string Aenderungen_Typ_11 = "Aenderungen_Typ_11";

    public static readonly string Aenderungen_Typ_12 = "Aenderungen_Typ_12";

    public static readonly string Aenderungen_Typ_13 = "Aenderungen_Typ_13";

    public static readonly string Aenderungen_Typ_14 = "Aenderungen_Typ_14";

    public static readonly string Aenderungen_Typ_15 = "Aenderungen_Typ_15";

    public static readonly string Aenderungen_Typ_16 = "Aenderungen_Typ_16";

    public static readonly string Aenderungen_Typ_18 = "Aenderungen_Typ_18";

    public static readonly string Aenderungen_Typ_19 = "Aenderungen_Typ_19";

    public static readonly string Aenderungen_Typ_2 = "Aenderungen_Typ_2";

    public static readonly string Aenderungen_Typ_20 = "Aenderungen_Typ_20";

    public static readonly string Aenderungen_Typ_21 = "Aenderungen_Typ_21";

    public static readonly string Aenderungen_Typ_22 = "Aenderungen_Typ_22";

    public static readonly string Aenderungen_Typ_23 = "Aenderungen_Typ_23";

    public static readonly string Aenderungen_Typ_24 = "Aenderungen_Typ_24";

    public static readonly string Aenderungen_Typ_25 = "Aenderungen_Typ_25";

    public static readonly string Aenderungen_Typ_26 = "Aenderungen_Typ_26";

    public static readonly string Aenderungen_Typ_27 = "Aenderungen_Typ_27";

    public static readonly string Aenderungen_Typ_28 = "Aenderungen_Typ_28";

    public static readonly string Aenderungen_Typ_29 = "Aenderungen_Typ_29";

    public static readonly string Aenderungen_Typ_3 = "Aenderungen_Typ_3";

    public static readonly string Aenderungen_Typ_30 = "Aenderungen_Typ_30";

    public static readonly string Aenderungen_Typ_31 = "Aenderungen_Typ_31";

    public static readonly string Aenderungen_Typ_4 = "Aenderungen_Typ_4";

    public static readonly string Aenderungen_Typ_40 = "Aenderungen_Typ_40";

    public static readonly string Aenderungen_Typ_41 = "Aenderungen_Typ_41";

    public static readonly string Aenderungen_Typ_5 = "Aenderungen_Typ_5";

    public static readonly string Aenderungen_Typ_50 = "Aenderungen_Typ_50";

    public static readonly string Aenderungen_Typ_51 = "Aenderungen_Typ_51";

    public static readonly string Aenderungen_Typ_52 = "Aenderungen_Typ_52";

    public static readonly string Aenderungen_Typ_6 = "Aenderungen_Typ_6";

    public static readonly string Aenderungen_Typ_60 = "Aenderungen_Typ_60";

    public static readonly string Aenderungen_Typ_61 = "Aenderungen_Typ_61";

    public static readonly string Aenderungen_Typ_62 = "Aenderungen_Typ_62";

    public static readonly string Aenderungen_Typ_63 = "Aenderungen_Typ_63";

    public static readonly string Aenderungen_Typ_64 = "Aenderungen_Typ_64";

    public static readonly string Aenderungen_Typ_65 = "Aenderungen_Typ_65";

    public static readonly string Aenderungen_Typ_66 = "Aenderungen_Typ_66";

    public static readonly string Aenderungen_Typ_67 = "Aenderungen_Typ_67";

    public static readonly string Aenderungen_Typ_68 = "Aenderungen_Typ_68";

    public static readonly string Aenderungen_Typ_69 = "Aenderungen_Typ_69";

    public static readonly string Aenderungen_Typ_70 = "Aenderungen_Typ_70";

    public static readonly string Aenderungen_Typ_71 = "Aenderungen_Typ_71";

    public static readonly string Aenderungen_Typ_72 = "Aenderungen_Typ_72";

    public static readonly string Aenderungen_Typ_8 = "Aenderungen_Typ_8";

    public static readonly string Aenderungen_Typ_80 = "Aenderungen_Typ_80";

    public static readonly string Aenderungen_Typ_81 = "Aenderungen_Typ_81";

    public static readonly string Aenderungen_Typ_82 = "Aenderungen_Typ_82";

    public static readonly string Aenderungen_Typ_9 = "Aenderungen_Typ_9";

    public static readonly string Aenderungsbeschreibu = "Aenderungsbeschreibu";

    public static readonly string AenderungsBestandteil = "AenderungsBestandteil";

    public static readonly string Aenderungsdatum = "Aenderungsdatum";

    public static readonly string AenderungsProtokoll = "AenderungsProtokoll";

    public static readonly string Aenderungstyp = "Aenderungstyp";

    public static readonly string AkkuLetztesEreignis = "AkkuLetztesEreignis";

    public static readonly string AkkuRestkapazitaetProzent = "AkkuRestkapazitaetProzent";

    public static readonly string Aktion = "Aktion";

    public static readonly string Aktionen = "Aktionen";

    public static readonly string AktionErfolgreich = "AktionErfolgreich";

    public static readonly string Aktionsliste = "Aktionsliste";

    public static readonly string Aktiv = "Aktiv";

    /// <summary>
    /// This is a separate key from Aktiv, and only the first letter differs.
    /// </summary>
    public static readonly string aktiv = "aktiv";

    public static readonly string AktiverGueltigkeitsbereich = "AktiverGueltigkeitsbereich";

    public static readonly string AktiverSchluessel = "AktiverSchluessel";

    public static readonly string Aktivieren = "Aktivieren";

    public static readonly string Aktiviert = "Aktiviert";

    public static readonly string AktivierungsdateiACTEinlesen = "AktivierungsdateiACTEinlesen";

    public static readonly string AktivierungsdateiACTImportieren = "AktivierungsdateiACTImportieren";

    public static readonly string AktivierungsdateiACTWurdeImportiert = "AktivierungsdateiACTWurdeImportiert";

    public static readonly string Aktivierungskarte = "Aktivierungskarte";

    public static readonly string AktivierungskarteAbgelaufen = "AktivierungskarteAbgelaufen";

    /// <summary>
    /// This dialog text series is numbered 1 to 5.
    /// </summary>
    public static readonly string AktivierungskarteAbgelaufenDialogText1 = "AktivierungskarteAbgelaufenDialogText1";

    public static readonly string AktivierungskarteAbgelaufenDialogText2 = "AktivierungskarteAbgelaufenDialogText2";

    public static readonly string AktivierungskarteAbgelaufenDialogText3 = "AktivierungskarteAbgelaufenDialogText3";

    public static readonly string AktivierungskarteAbgelaufenDialogText4 = "AktivierungskarteAbgelaufenDialogText4";

    public static readonly string AktivierungskarteAbgelaufenDialogText5 = "AktivierungskarteAbgelaufenDialogText5";

    public static readonly string AktorAuswaehlen = "AktorAuswaehlen";

    public static readonly string Aktualisieren = "Aktualisieren";

    public static readonly string AktuellerTag = "AktuellerTag";

    public static readonly string AktuellesPasswort = "AktuellesPasswort";

    public static readonly string Alarme = "Alarme";

    public static readonly string AlarmEmailWeiterleitung = "AlarmEmailWeiterleitung";

    public static readonly string AlarmFailedToLockIdentMediumVirally = "AlarmFailedToLockIdentMediumVirally";

    public static readonly string AlarmLocalVnCommandExpired = "AlarmLocalVnCommandExpired";

    public static readonly string Alarmmeldungen = "Alarmmeldungen";

    public static readonly string AlarmmeldungenTooltip = "AlarmmeldungenTooltip";

    public static readonly string AlarmPinCodeMaximumAttemptsExceeded = "AlarmPinCodeMaximumAttemptsExceeded";

    public static readonly string AlarmPinTerminalStillerAlarm = "AlarmPinTerminalStillerAlarm";

    public static readonly string AlarmQuittieren = "AlarmQuittieren";

    public static readonly string AlarmQuittiert = "AlarmQuittiert";

    public static readonly string Alarmquittiertdurch = "Alarmquittiertdurch";

    public static readonly string AlarmQuittierung = "AlarmQuittierung";

    public static readonly string AlarmQuittierungDlg1 = "AlarmQuittierungDlg1";

    public static readonly string AlarmQuittierungDlg2 = "AlarmQuittierungDlg2";

    public static readonly string AlarmTuerAufbruch = "AlarmTuerAufbruch";

    public static readonly string AlarmTuerZuLangeOffen = "AlarmTuerZuLangeOffen";

    public static readonly string Alarmtyp = "Alarmtyp";

    public static readonly string Alle = "Alle";

    /// <summary>
    /// This is the lowercase twin of Alle; a case-insensitive store would merge the two keys.
    /// </summary>
    public static readonly string alle = "alle";

    public static readonly string AlleAenderungenRueckgaengig = "AlleAenderungenRueckgaengig";

    public static readonly string alleAusgewaehltenPersonenBerechtigen = "alleAusgewaehltenPersonenBerechtigen";

    public static readonly string alleAusgewaehltenPersonenEntfernen = "alleAusgewaehltenPersonenEntfernen";

    public static readonly string alleAusgewaehltenTuerenBerechtigen = "alleAusgewaehltenTuerenBerechtigen";

    public static readonly string alleAusgewaehltenTuerenEntfernen = "alleAusgewaehltenTuerenEntfernen";

    public static readonly string AlleAuswaehlen = "AlleAuswaehlen";

    public static readonly string alleBerechtigtenPersonenAnzeigen = "alleBerechtigtenPersonenAnzeigen";

    public static readonly string alleBerechtigtenTuerenAnzeigen = "alleBerechtigtenTuerenAnzeigen";

    public static readonly string AlleFilterEntfernen = "AlleFilterEntfernen";

    public static readonly string alleGSBBerechtigen = "alleGSBBerechtigen";

    public static readonly string alleGSBerechtigen = "alleGSBerechtigen";

    public static readonly string alleGSBTKEntfernen = "alleGSBTKEntfernen";

    public static readonly string alleGSGSBEntfernen = "alleGSGSBEntfernen";

    public static readonly string alleGSTKEntfernen = "alleGSTKEntfernen";

    public static readonly string AlleKnotenAufklappen = "AlleKnotenAufklappen";

    public static readonly string AlleKnotenZuklappen = "AlleKnotenZuklappen";

    public static readonly string AlleOeffnenSchliessen = "AlleOeffnenSchliessen";

    public static readonly string AlleRechteEinAus = "AlleRechteEinAus";

    public static readonly string alleRegionen = "alleRegionen";

    public static readonly string alleSMVorlagenBerechtigen = "alleSMVorlagenBerechtigen";

    public static readonly string alleSMVorlagenEntfernen = "alleSMVorlagenEntfernen";

    public static readonly string AllesRueckgaengigDlg = "AllesRueckgaengigDlg";

    public static readonly string AlleTageAuswaehlen = "AlleTageAuswaehlen";

    public static readonly string Allgemein = "Allgemein";

    public static readonly string AllgemeineAufbuchberechtigung = "AllgemeineAufbuchberechtigung";

    public static readonly string AllgemeineAufbuchberechtigungBeschreibung = "AllgemeineAufbuchberechtigungBeschreibung";

    public static readonly string AllgemeineParameter = "AllgemeineParameter";

    /// <summary>
    /// Most keys spell umlauts as ae, oe and ue, but this one contains the character ü;
    /// "AllgemeineTuer" is not a key here. Resource entries must hold the same ü; under an ordinal
    /// comparison, a decomposed u plus combining mark is a different string.
    /// </summary>
    public static readonly string AllgemeineTür = "AllgemeineTür";

    public static readonly string AlsDefektMarkieren = "AlsDefektMarkieren";

    /// <summary>
    /// This key differs from AlsDefektMarkieren above only in case, and both exist.
    /// </summary>
    public static readonly string alsDefektMarkieren = "alsDefektMarkieren";

    public static readonly string AlsFavoritMarkieren = "AlsFavoritMarkieren";

    public static readonly string AnAbmeldung = "AnAbmeldung";

    public static readonly string AnbindungUeber = "AnbindungUeber";

    public static readonly string AnderePersonZuordnen = "AnderePersonZuordnen";

    public static readonly string AndereTuerZuordnen = "AndereTuerZuordnen";

    public static readonly string AngabenZumGast = "AngabenZumGast";

    public static readonly string angelegt = "angelegt";

    public static readonly string AngelegtAm = "AngelegtAm";

    public static readonly string AngelegtVon = "AngelegtVon";

    public static readonly string AngemeldetAls = "AngemeldetAls";

    public static readonly string angeschlosseneTuerkomponenteUeberpruefen = "angeschlosseneTuerkomponenteUeberpruefen";

    public static readonly string Anhaenger = "Anhaenger";

    public static readonly string Anlage = "Anlage";

    public static readonly string AnlageAnlegen = "AnlageAnlegen";

    public static readonly string AnlageAuswaehlen = "AnlageAuswaehlen";

    public static readonly string AnlageBearbeiten = "AnlageBearbeiten";

    public static readonly string Anlageninfo = "Anlageninfo";

    public static readonly string Anlagennummer = "Anlagennummer";

    public static readonly string Anlagenuebergreifend = "Anlagenuebergreifend";

    public static readonly string AnlagenuebergreifendInfo = "AnlagenuebergreifendInfo";

    public static readonly string AnlagenuebergreifendInfoExt = "AnlagenuebergreifendInfoExt";

    public static readonly string Anlagenverwaltung = "Anlagenverwaltung";

    public static readonly string Anlegen = "Anlegen";

    public static readonly string Anmelden = "Anmelden";

    public static readonly string Anmeldestatus = "Anmeldestatus";

    public static readonly string Anmeldung = "Anmeldung";

    public static readonly string AnmeldungMitKarte = "AnmeldungMitKarte";

    public static readonly string AnmeldungMitKarteDeaktivierenDlgText1 = "AnmeldungMitKarteDeaktivierenDlgText1";

    public static readonly string AnmeldungMitKarteDeaktivierenDlgText2 = "AnmeldungMitKarteDeaktivierenDlgText2";

    public static readonly string AnmeldungMitKarteInfoText = "AnmeldungMitKarteInfoText";

    public static readonly string AnmeldungMitKarteIsBlockedDlgText = "AnmeldungMitKarteIsBlockedDlgText";

    public static readonly string AnmeldungOhneBXP = "AnmeldungOhneBXP";

    public static readonly string AnmeldungOhneProgrammiergeraetDlg = "AnmeldungOhneProgrammiergeraetDlg";

    public static readonly string Anrede = "Anrede";

    public static readonly string AnredeFrau = "AnredeFrau";

    public static readonly string AnredeHerr = "AnredeHerr";

    public static readonly string AnredeKA = "AnredeKA";

    public static readonly string AnredeTitel = "AnredeTitel";

    public static readonly string Anschrift = "Anschrift";

    public static readonly string Ansprechpartner = "Ansprechpartner";

    public static readonly string antwortetNicht = "antwortetNicht";

    public static readonly string Anwesend = "Anwesend";

    /// <summary>
    /// This is the lowercase twin of Anwesend and a distinct key.
    /// </summary>
    public static readonly string anwesend = "anwesend";

    public static readonly string Anwesenheit = "Anwesenheit";

    public static readonly string AnwesenheitFilterKommenGehenLeserNotification = "AnwesenheitFilterKommenGehenLeserNotification";

    public static readonly string Anwesenheitsdauer = "Anwesenheitsdauer";

    public static readonly string AnwesenheitsdauerInStundenX = "AnwesenheitsdauerInStundenX";

    public static readonly string AnwesenheitsErmittlung = "AnwesenheitsErmittlung";

    public static readonly string AnzahlAenderungenInBearbeitung = "AnzahlAenderungenInBearbeitung";

    public static readonly string AnzahlAktiverSchluessel = "AnzahlAktiverSchluessel";

    public static readonly string AnzahlAnhaenger = "AnzahlAnhaenger";

    public static readonly string AnzahlAufbuchleser = "AnzahlAufbuchleser";

    public static readonly string AnzahlAusgewaehlteIdentmedien = "AnzahlAusgewaehlteIdentmedien";

    public static readonly string AnzahlBelegungenProIdentmedium = "AnzahlBelegungenProIdentmedium";

    public static readonly string AnzahlBelegungenProIdentmediumInfo = "AnzahlBelegungenProIdentmediumInfo";

    public static readonly string AnzahlBeschlaege = "AnzahlBeschlaege";

    public static readonly string AnzahlDoppelknaufzylinder = "AnzahlDoppelknaufzylinder";

    public static readonly string AnzahlEinzelschliessungen = "AnzahlEinzelschliessungen";

    public static readonly string AnzahlGeneral = "AnzahlGeneral";

    public static readonly string AnzahlGruppenschliessungen = "AnzahlGruppenschliessungen";

    public static readonly string AnzahlKarten = "AnzahlKarten";

    public static readonly string AnzahlMoebelschloesser = "AnzahlMoebelschloesser";

    public static readonly string AnzahlOffenerAenderungen = "AnzahlOffenerAenderungen";

    public static readonly string AnzahlOfflineLeser = "AnzahlOfflineLeser";

    public static readonly string AnzahlOnlineLeser = "AnzahlOnlineLeser";

    public static readonly string AnzahlProgrammierteIdentmedien = "AnzahlProgrammierteIdentmedien";

    public static readonly string AnzahlProgrammierteTuerkomponenten = "AnzahlProgrammierteTuerkomponenten";

    public static readonly string AnzahlSchliessmedien = "AnzahlSchliessmedien";

    public static readonly string AnzahlSchliessungen = "AnzahlSchliessungen";

    public static readonly string AnzahlSchluessel = "AnzahlSchluessel";

    public static readonly string AnzahlTuerkomponenten = "AnzahlTuerkomponenten";

    public static readonly string AnzahlVerwendeteRelais = "AnzahlVerwendeteRelais";

    public static readonly string AnzahlVnBefehle = "AnzahlVnBefehle";

    public static readonly string AnzahlVorhaengeschloesser = "AnzahlVorhaengeschloesser";

    public static readonly string AnzahlZKZ = "AnzahlZKZ";

    public static readonly string AnzahlZylinder = "AnzahlZylinder";

    public static readonly string Anzeigeeinstellungen = "Anzeigeeinstellungen";

    public static readonly string Anzeigen = "Anzeigen";

    public static readonly string Anzeigesprache = "Anzeigesprache";

    public static readonly string AppTitle = "AppTitle";

    public static readonly string Arbeitsplaetze = "Arbeitsplaetze";

    public static readonly string Arbeitsplatz = "Arbeitsplatz";

    public static readonly string ArbeitsplatzAuswaehlen = "ArbeitsplatzAuswaehlen";

    public static readonly string ArbeitsplatzHinzufuegen = "ArbeitsplatzHinzufuegen";

    public static readonly string Armband = "Armband";

    public static readonly string ArtDauerfreigabe = "ArtDauerfreigabe";

    public static readonly string ASCIIValid = "ASCIIValid";

    public static readonly string Attributnamen = "Attributnamen";

    public static readonly string Aufbuchberechtigung = "Aufbuchberechtigung";

    public static readonly string AufbuchberechtigungAnlegen = "AufbuchberechtigungAnlegen";

    /// <summary>
    /// This key and AufbuchintervallAnlegen use a lowercase i, while the keys in between use
    /// AufbuchIntervall. An ordinal lookup treats them as different prefixes.
    /// </summary>
    public static readonly string Aufbuchintervall = "Aufbuchintervall";

    /// <summary>
    /// Each interval key in this block has a Beschreibung partner: 10Stunden, 15Tage, 1Tag,
    /// 24Stunden, 2Stunden, 2Tage, 3Tage, 4Stunden, 7Tage, 8Stunden, Ohne, Werktage, WerktageSa and
    /// WerktageSo. The digits are part of the name, so 1Tag and 24Stunden are unrelated keys.
    /// </summary>
    public static readonly string AufbuchIntervall10Stunden = "AufbuchIntervall10Stunden";

    public static readonly string AufbuchIntervall10StundenBeschreibung = "AufbuchIntervall10StundenBeschreibung";

    public static readonly string AufbuchIntervall15Tage = "AufbuchIntervall15Tage";

    public static readonly string AufbuchIntervall15TageBeschreibung = "AufbuchIntervall15TageBeschreibung";

    public static readonly string AufbuchIntervall1Tag = "AufbuchIntervall1Tag";

    public static readonly string AufbuchIntervall1TagBeschreibung = "AufbuchIntervall1TagBeschreibung";

    public static readonly string AufbuchIntervall24Stunden = "AufbuchIntervall24Stunden";

    public static readonly string AufbuchIntervall24StundenBeschreibung = "AufbuchIntervall24StundenBeschreibung";

    public static readonly string AufbuchIntervall2Stunden = "AufbuchIntervall2Stunden";

    public static readonly string AufbuchIntervall2StundenBeschreibung = "AufbuchIntervall2StundenBeschreibung";

    public static readonly string AufbuchIntervall2Tage = "AufbuchIntervall2Tage";

    public static readonly string AufbuchIntervall2TageBeschreibung = "AufbuchIntervall2TageBeschreibung";

    public static readonly string AufbuchIntervall3Tage = "AufbuchIntervall3Tage";

    public static readonly string AufbuchIntervall3TageBeschreibung = "AufbuchIntervall3TageBeschreibung";

    public static readonly string AufbuchIntervall4Stunden = "AufbuchIntervall4Stunden";

    public static readonly string AufbuchIntervall4StundenBeschreibung = "AufbuchIntervall4StundenBeschreibung";

    public static readonly string AufbuchIntervall7Tage = "AufbuchIntervall7Tage";

    public static readonly string AufbuchIntervall7TageBeschreibung = "AufbuchIntervall7TageBeschreibung";

    public static readonly string AufbuchIntervall8Stunden = "AufbuchIntervall8Stunden";

    public static readonly string AufbuchIntervall8StundenBeschreibung = "AufbuchIntervall8StundenBeschreibung";

    public static readonly string AufbuchintervallAnlegen = "AufbuchintervallAnlegen";

    public static readonly string AufbuchIntervallOhne = "AufbuchIntervallOhne";

    public static readonly string AufbuchIntervallOhneBeschreibung = "AufbuchIntervallOhneBeschreibung";

    public static readonly string AufbuchIntervalltyp = "AufbuchIntervalltyp";

    public static readonly string AufbuchIntervallWerktage = "AufbuchIntervallWerktage";

    public static readonly string AufbuchIntervallWerktageBeschreibung = "AufbuchIntervallWerktageBeschreibung";

    public static readonly string AufbuchIntervallWerktageSa = "AufbuchIntervallWerktageSa";

    public static readonly string AufbuchIntervallWerktageSaBeschreibung = "AufbuchIntervallWerktageSaBeschreibung";

    public static readonly string AufbuchIntervallWerktageSo = "AufbuchIntervallWerktageSo";

    public static readonly string AufbuchIntervallWerktageSoBeschreibung = "AufbuchIntervallWerktageSoBeschreibung";

    public static readonly string AufbuchIntervallwertWochentag = "AufbuchIntervallwertWochentag";

    public static readonly string AufbuchIntervallwertZeit = "AufbuchIntervallwertZeit";

    public static readonly string Aufbuchkalender = "Aufbuchkalender";

    public static readonly string Aufbuchleser = "Aufbuchleser";

    public static readonly string AufbuchleserAktiviertDlg = "AufbuchleserAktiviertDlg";

    public static readonly string AufbuchLeserAnlage = "AufbuchLeserAnlage";

    public static readonly string AufbuchleserNeuAnlegen = "AufbuchleserNeuAnlegen";

    public static readonly string AufbuchleserRadioHint = "AufbuchleserRadioHint";

    public static readonly string Aufbuchung = "Aufbuchung";

    public static readonly string Aufbuchungsberechtigung = "Aufbuchungsberechtigung";

    public static readonly string AufbuchungsberechtigungOrt = "AufbuchungsberechtigungOrt";

    public static readonly string Aufbuchungsintervalle = "Aufbuchungsintervalle";

    public static readonly string Aufbuchungsparameter = "Aufbuchungsparameter";

    /// <summary>
    /// Aufbuchungszeitraum and Aufbuchzeitraum one line down are separate keys that differ by the
    /// -ungs- infix.
    /// </summary>
    public static readonly string Aufbuchungszeitraum = "Aufbuchungszeitraum";

    public static readonly string Aufbuchzeitraum = "Aufbuchzeitraum";

    /// <summary>
    /// Aufbuchzeitraumbis and Aufbuchzeitraumvon end in lowercase, while AufenthaltBis,
    /// AufenthaltVon, IntervallBis and IntervallVon are capitalised.
    /// </summary>
    public static readonly string Aufbuchzeitraumbis = "Aufbuchzeitraumbis";

    public static readonly string AufbuchzeitraumUebernehmen = "AufbuchzeitraumUebernehmen";

    public static readonly string Aufbuchzeitraumvon = "Aufbuchzeitraumvon";

    public static readonly string AufenthaltBis = "AufenthaltBis";

    public static readonly string Aufenthaltszeitraum = "Aufenthaltszeitraum";

    public static readonly string AufenthaltVon = "AufenthaltVon";

    public static readonly string Aufgebucht = "Aufgebucht";

    public static readonly string AufProgrammieradapterUebertragenHinweis = "AufProgrammieradapterUebertragenHinweis";

    public static readonly string AufProgrammiergeraetUebertragen = "AufProgrammiergeraetUebertragen";

    public static readonly string AufProgrammiergeraetUebertragenHinweis = "AufProgrammiergeraetUebertragenHinweis";

    public static readonly string AufTapUebertragenHinweisAbbrechen = "AufTapUebertragenHinweisAbbrechen";

    public static readonly string AufTapUebertragenHinweisSofort = "AufTapUebertragenHinweisSofort";

    public static readonly string AufTapUebertragenHinweisZeitpunkt = "AufTapUebertragenHinweisZeitpunkt";

    public static readonly string AugenAnmeldung = "AugenAnmeldung";

    public static readonly string AugCytanex = "AugCytanex";

    public static readonly string AugCytanexGmbH = "AugCytanexGmbH";

    public static readonly string Aus = "Aus";

    public static readonly string Ausfuehrung = "Ausfuehrung";

    public static readonly string Ausfuehrungszeitpunkt = "Ausfuehrungszeitpunkt";

    public static readonly string AusgabeAm = "AusgabeAm";

    public static readonly string AusgabeDurch = "AusgabeDurch";

    public static readonly string Ausgabeprotokoll = "Ausgabeprotokoll";

    public static readonly string Ausgabeprotokollanlegen = "Ausgabeprotokollanlegen";

    public static readonly string AusgabeprotokollGedruckt = "AusgabeprotokollGedruckt";

    public static readonly string Ausgefuehrt = "Ausgefuehrt";

    public static readonly string Ausgegeben = "Ausgegeben";

    public static readonly string ausgewaehlteAenderungenZuruecksetzen = "ausgewaehlteAenderungenZuruecksetzen";

    public static readonly string AusgewaehlteTuerkomponentenBauformBearbeiten = "AusgewaehlteTuerkomponentenBauformBearbeiten";

    public static readonly string Ausloggenfunktion = "Ausloggenfunktion";

    public static readonly string Austrittsdatum = "Austrittsdatum";

    public static readonly string AustrittsVerwaltung = "AustrittsVerwaltung";

    public static readonly string auswaehlen = "auswaehlen";

    public static readonly string Auswahl = "Auswahl";

    public static readonly string AuswahlAktivieren = "AuswahlAktivieren";

    public static readonly string AuswahlAktivierenDeaktivierenInfo = "AuswahlAktivierenDeaktivierenInfo";

    public static readonly string AuswahlAusfuehren = "AuswahlAusfuehren";

    public static readonly string AuswahlBerechtigungsartDlgText = "AuswahlBerechtigungsartDlgText";

    public static readonly string AuswahlBerechtigungsartDlgTitle = "AuswahlBerechtigungsartDlgTitle";

    public static readonly string AuswahlDeaktivieren = "AuswahlDeaktivieren";

    public static readonly string AuswahlDesModus = "AuswahlDesModus";

    public static readonly string AuswahlDesOnlinelesersBzwRelais = "AuswahlDesOnlinelesersBzwRelais";

    public static readonly string AuswertPersonenBuchungen = "AuswertPersonenBuchungen";

    public static readonly string AuswertTuerBuchungen = "AuswertTuerBuchungen";

    public static readonly string Auswertungen = "Auswertungen";

    /// <summary>
    /// This is the only numbered Auswertungen key; "AuswertungenAuswertung1" does not exist.
    /// </summary>
    public static readonly string AuswertungenAuswertung2 = "AuswertungenAuswertung2";

    public static readonly string AuswertungenProtokolle = "AuswertungenProtokolle";

    public static readonly string AutoDetermined = "AutoDetermined";

    public static readonly string AutoLogoutWarnung = "AutoLogoutWarnung";

    public static readonly string AutomaticUpdateTransactionCreation = "AutomaticUpdateTransactionCreation";

    public static readonly string AutomaticUpdateTransactionCreationInfoText = "AutomaticUpdateTransactionCreationInfoText";

    public static readonly string automatisch = "automatisch";

    public static readonly string AutomatischeLoeschungVonGastdatenAktivieren = "AutomatischeLoeschungVonGastdatenAktivieren";

    public static readonly string AutomatischeSystemmeldung = "AutomatischeSystemmeldung";

    public static readonly string AutomatischFortlaufend = "AutomatischFortlaufend";

    public static readonly string AutomatischFortlaufendInfo = "AutomatischFortlaufendInfo";

    public static readonly string automatischGefuellt = "automatischGefuellt";

    public static readonly string Automatisierung = "Automatisierung";

    public static readonly string BatterieAnzahlSchliessungen = "BatterieAnzahlSchliessungen";

    public static readonly string BatterieDatum = "BatterieDatum";

    public static readonly string Batterielos = "Batterielos";

    /// <summary>
    /// This is the lowercase twin of Batterielos and a distinct key.
    /// </summary>
    public static readonly string batterielos = "batterielos";

    public static readonly string BatterielosBetreiben = "BatterielosBetreiben";

    public static readonly string BatterielosBetreibenDlg = "BatterielosBetreibenDlg";

    public static readonly string BatterielosBetreibenFirmwareDlg = "BatterielosBetreibenFirmwareDlg";

    public static readonly string BatterieManagement = "BatterieManagement";

    public static readonly string BatterieReaktivieren = "BatterieReaktivieren";

    public static readonly string BatterieReaktivierenDlg = "BatterieReaktivierenDlg";

    public static readonly string Batteriestatus = "Batteriestatus";

    public static readonly string Batterietyp = "Batterietyp";

    public static readonly string BatterietypExtern = "BatterietypExtern";

    public static readonly string BatterietypID = "BatterietypID";

    public static readonly string BatterieVerfallszeit = "BatterieVerfallszeit";

    public static readonly string BattMangAuswertungen = "BattMangAuswertungen";

    public static readonly string BattMangStammdaten = "BattMangStammdaten";

    public static readonly string Bauart = "Bauart";

    public static readonly string Bauform = "Bauform";

    public static readonly string BDEImportSchliessmedienProtokoll = "BDEImportSchliessmedienProtokoll";

    public static readonly string BeaNichtUnbegrenztInfo = "BeaNichtUnbegrenztInfo";

    public static readonly string BEANichtVollstaendigUnterstuetzt = "BEANichtVollstaendigUnterstuetzt";

    public static readonly string BEANichtVollstaendigUnterstuetztFirmwareUpdatesNotwendig = "BEANichtVollstaendigUnterstuetztFirmwareUpdatesNotwendig";

    public static readonly string Bearbeiten = "Bearbeiten";

    public static readonly string Bearbeiter = "Bearbeiter";

    public static readonly string BeaZeitprofilInfo = "BeaZeitprofilInfo";

    public static readonly string Beenden = "Beenden";

    public static readonly string BeendenUndKeineTuerkomponenteZuweisen = "BeendenUndKeineTuerkomponenteZuweisen";

    public static readonly string BeendenUndKeinSchliessmediumZuweisen = "BeendenUndKeinSchliessmediumZuweisen";

    public static readonly string Befehl = "Befehl";

    public static readonly string Befehle = "Befehle";

    public static readonly string Befehlsart = "Befehlsart";

    public static readonly string Befehlsspeicher = "Befehlsspeicher";

    public static readonly string begrenzt = "begrenzt";

    public static readonly string Belegt = "Belegt";

    public static readonly string BelegtBis = "BelegtBis";

    public static readonly string BelegterSpeicher = "BelegterSpeicher";

    public static readonly string Belegung = "Belegung";

    public static readonly string Bemerkungen = "Bemerkungen";

    public static readonly string BenachrichtigungenCount = "BenachrichtigungenCount";

    public static readonly string Benutzer = "Benutzer";

    public static readonly string Benutzer46AugenHinweis = "Benutzer46AugenHinweis";

    public static readonly string BenutzerAbmelden = "BenutzerAbmelden";

    public static readonly string BenutzerAuswaehlen = "BenutzerAuswaehlen";

    public static readonly string BenutzerBearbeiten = "BenutzerBearbeiten";

    public static readonly string BenutzerBereitsGesperrtDlg = "BenutzerBereitsGesperrtDlg";

    public static readonly string BenutzerDaten = "BenutzerDaten";

    /// <summary>
    /// This key differs from BenutzerDaten above only in the case of the D, and both exist.
    /// </summary>
    public static readonly string Benutzerdaten = "Benutzerdaten";

    public static readonly string Benutzereinstellungen = "Benutzereinstellungen";

    public static readonly string BenutzerGesperrtMiddlewareZugangHinweis = "BenutzerGesperrtMiddlewareZugangHinweis";

    public static readonly string Benutzergruppe = "Benutzergruppe";

    public static readonly string Benutzergruppe46AugenHinweis = "Benutzergruppe46AugenHinweis";

    public static readonly string Benutzergruppe46AugenWarning = "Benutzergruppe46AugenWarning";

    /// <summary>
    /// The digit comes before "Augen" here, matching Benutzergruppe6Augen.
    /// ErsteBenutzergruppe4Augen and ZweiteBenutzergruppe6Augen are separate keys again.
    /// </summary>
    public static readonly string Benutzergruppe4Augen = "Benutzergruppe4Augen";

    public static readonly string Benutzergruppe6Augen = "Benutzergruppe6Augen";

    public static readonly string BenutzergruppeEntfernen = "BenutzergruppeEntfernen";

    public static readonly string Benutzergruppen = "Benutzergruppen";

    public static readonly string BenutzergruppenAuswahl = "BenutzergruppenAuswahl";

    public static readonly string BenutzerGruppenDaten = "BenutzerGruppenDaten";

    public static readonly string BenutzergruppenRechteMatrixAbhaengigkeit = "BenutzergruppenRechteMatrixAbhaengigkeit";

    public static readonly string BenutzergruppeParameter = "BenutzergruppeParameter";

    public static readonly string BenutzerIstAbgemeldet = "BenutzerIstAbgemeldet";

    public static readonly string BenutzerIstAngemeldet = "BenutzerIstAngemeldet";

    public static readonly string BenutzerKuerzel = "BenutzerKuerzel";

    public static readonly string BenutzerLetzteAnmeldung = "BenutzerLetzteAnmeldung";

    public static readonly string BenutzerLoginGesperrtInfo = "BenutzerLoginGesperrtInfo";

    public static readonly string BenutzerLoginGesperrtInfoNeu = "BenutzerLoginGesperrtInfoNeu";

    public static readonly string BenutzerLoginGesperrtMailBody = "BenutzerLoginGesperrtMailBody";

    public static readonly string BenutzerLoginGesperrtMailSubject = "BenutzerLoginGesperrtMailSubject";

    public static readonly string BenutzerLoginGesperrtText = "BenutzerLoginGesperrtText";

    public static readonly string BenutzerLoginGesperrtTextNeu = "BenutzerLoginGesperrtTextNeu";

    public static readonly string BenutzerLoginPaymentRequiredText = "BenutzerLoginPaymentRequiredText";

    public static readonly string BenutzerMaximumAnlage = "BenutzerMaximumAnlage";

    public static readonly string BenutzerName = "BenutzerName";

    /// <summary>
    /// This key differs from BenutzerName above only in the case of the N, and both exist.
    /// </summary>
    public static readonly string Benutzername = "Benutzername";

    public static readonly string BenutzernamenEingeben = "BenutzernamenEingeben";

    public static readonly string BenutzernameOderEmail = "BenutzernameOderEmail";

    public static readonly string BenutzerNeutralisieren = "BenutzerNeutralisieren";

    public static readonly string BenutzerNeutralisierenDlg = "BenutzerNeutralisierenDlg";

    public static readonly string BenutzerNeutralisiertSichSelbstDlg = "BenutzerNeutralisiertSichSelbstDlg";

    public static readonly string BenutzerSperren = "BenutzerSperren";

    public static readonly string BenutzerSperrenDlg = "BenutzerSperrenDlg";

    public static readonly string BenutzerSperrtSichSelbstDlg = "BenutzerSperrtSichSelbstDlg";

    public static readonly string BenutzerUndGruppen = "BenutzerUndGruppen";

    public static readonly string BenutzerundProgrammiergeraete = "BenutzerundProgrammiergeraete";

    public static readonly string BenutzerZuordnung = "BenutzerZuordnung";

    public static readonly string Berechtigt = "Berechtigt";

    /// <summary>
    /// This is the lowercase twin of Berechtigt. NichtBerechtigt and "nicht-berechtigt" are two
    /// more, unrelated keys.
    /// </summary>
    public static readonly string berechtigt = "berechtigt";

    public static readonly string BerechtigtesErsatzSchliessmediumErzeugen = "BerechtigtesErsatzSchliessmediumErzeugen";

    public static readonly string Berechtigung = "Berechtigung";

    public static readonly string BerechtigungenAusVorlage = "BerechtigungenAusVorlage";

    public static readonly string BerechtigungenEntfernen = "BerechtigungenEntfernen";

    /// <summary>
    /// Only Aktor2 has an Info partner. Appending "Info" to BerechtigungenUebernehmenAktor1 gives
    /// no key.
    /// </summary>
    public static readonly string BerechtigungenUebernehmenAktor1 = "BerechtigungenUebernehmenAktor1";

    public static readonly string BerechtigungenUebernehmenAktor2 = "BerechtigungenUebernehmenAktor2";

    public static readonly string BerechtigungenUebernehmenAktor2Info = "BerechtigungenUebernehmenAktor2Info";

    public static readonly string BerechtigungenUebernehmenHinweis = "BerechtigungenUebernehmenHinweis";

    public static readonly string BerechtigungenUndKonfigurationenUebernommen = "BerechtigungenUndKonfigurationenUebernommen";

    public static readonly string BerechtigungenUndKonfigurationenUebernommenHint = "BerechtigungenUndKonfigurationenUebernommenHint";

    public static readonly string BerechtigungImAufbuchleser = "BerechtigungImAufbuchleser";

    public static readonly string Berechtigungsart = "Berechtigungsart";

    public static readonly string BerechtigungsgruppeAuswaehlen = "BerechtigungsgruppeAuswaehlen";

    public static readonly string Berechtigungsmatrix = "Berechtigungsmatrix";

    public static readonly string Bereiche = "Bereiche";

    public static readonly string Beschlaege = "Beschlaege";

    public static readonly string Beschlag = "Beschlag";

    public static readonly string Beschreibung = "Beschreibung";

    public static readonly string Betriebsart = "Betriebsart";

    public static readonly string BetriebsartEMABerechtigung = "BetriebsartEMABerechtigung";

    public static readonly string BetriebsartEMABerechtigungInfo = "BetriebsartEMABerechtigungInfo";

    public static readonly string BetriebsartPraesenzberechtigung = "BetriebsartPraesenzberechtigung";

    public static readonly string BetriebsartPraesenzberechtigungInfo = "BetriebsartPraesenzberechtigungInfo";

    public static readonly string BetriebsartStandard = "BetriebsartStandard";

    public static readonly string BetriebsartStandardInfo = "BetriebsartStandardInfo";

    public static readonly string Betriebsmodus = "Betriebsmodus";

    public static readonly string BetriebsmodusInfo = "BetriebsmodusInfo";

    public static readonly string Bezeichnung = "Bezeichnung";

    public static readonly string BezeichnungSchonVorhanden = "BezeichnungSchonVorhanden";

    public static readonly string BGRechteAPIHeader = "BGRechteAPIHeader";

    public static readonly string BGRechteBXPHeader = "BGRechteBXPHeader";

    public static readonly string bis = "bis";

    public static readonly string bisHeute = "bisHeute";

    public static readonly string BisZuVierZeitintervalle = "BisZuVierZeitintervalle";

    public static readonly string BitteEinenMomentGeduld = "BitteEinenMomentGeduld";

    public static readonly string BitteKomponentenAktualisierenLassen = "BitteKomponentenAktualisierenLassen";

    public static readonly string BitteKomponentenSelbstAktualisieren = "BitteKomponentenSelbstAktualisieren";

    public static readonly string BittePersonAuswahl = "BittePersonAuswahl";

    public static readonly string BittePersonenAuswaehlen = "BittePersonenAuswaehlen";

    public static readonly string BitteSchliessmediumAuswahl = "BitteSchliessmediumAuswahl";

    public static readonly string BitteTemporaeresPasswortEingeben = "BitteTemporaeresPasswortEingeben";

    public static readonly string BitteTuerAuswahl = "BitteTuerAuswahl";

    public static readonly string BitteTuerenAuswaehlen = "BitteTuerenAuswaehlen";

    public static readonly string BitteTuerkomponenteAuswahl = "BitteTuerkomponenteAuswahl";

    public static readonly string BitteVerbindenSieDasIdentmedium = "BitteVerbindenSieDasIdentmedium";

    public static readonly string BitteVerbindenSieDieKomponente = "BitteVerbindenSieDieKomponente";

    public static readonly string BlockierungAufheben = "BlockierungAufheben";

    public static readonly string blueControlDienst = "blueControlDienst";

    public static readonly string blueControlLogo = "blueControlLogo";

    public static readonly string blueControlSoftwareUpdateVerfuegbar = "blueControlSoftwareUpdateVerfuegbar";

    public static readonly string BlueevodateiUploadText = "BlueevodateiUploadText";

    public static readonly string Bootloaderversion = "Bootloaderversion";

    public static readonly string BrowserUnterstuetztUSB = "BrowserUnterstuetztUSB";

    public static readonly string BrowserUnterstuetztUSBNicht = "BrowserUnterstuetztUSBNicht";

    public static readonly string Buchungen = "Buchungen";

    public static readonly string BuchungenAnsehen = "BuchungenAnsehen";

    public static readonly string Buero = "Buero";

    public static readonly string BulkSynchronisierungVNIdentmedien = "BulkSynchronisierungVNIdentmedien";

    public static readonly string BulkSynchronisierungVNIdentmedienErfolgreich = "BulkSynchronisierungVNIdentmedienErfolgreich";

    public static readonly string BundeslandRegion = "BundeslandRegion";

    /// <summary>
    /// BXP appears both as "BXP" and as "Bxp" (BXPFirmwareVeraltetHinweis, BxpChangeSystem, imBXP).
    /// Code that builds keys by concatenation must use each key's own casing.
    /// </summary>
    public static readonly string BxpChangeSystem = "BxpChangeSystem";

    public static readonly string BxpCheckChangeSystemStatus = "BxpCheckChangeSystemStatus";

    public static readonly string BXPFirmwareVeraltetHinweis = "BXPFirmwareVeraltetHinweis";

    public static readonly string BxpInitializeAfterChangeSystem = "BxpInitializeAfterChangeSystem";

    public static readonly string BXPNetzwerkkonfiguration = "BXPNetzwerkkonfiguration";

    public static readonly string BXPZuordnung = "BXPZuordnung";

    public static readonly string BXPZuordnungInfo = "BXPZuordnungInfo";

    public static readonly string CheckIn = "CheckIn";

    public static readonly string CheckOut = "CheckOut";

    public static readonly string ChipkarteAnZylinder = "ChipkarteAnZylinder";

    public static readonly string CodeFuerHotlineAnruf = "CodeFuerHotlineAnruf";

    public static readonly string CodeFuerHotlineAnrufGenerieren = "CodeFuerHotlineAnrufGenerieren";

    public static readonly string CodeIstUngueltig = "CodeIstUngueltig";

    /// <summary>
    /// COMServer is upper case here, but "ComServer" in the two keys below and in
    /// TuerOeffnenComServerOffline.
    /// </summary>
    public static readonly string COMServerHersteller = "COMServerHersteller";

    public static readonly string ComServerHostnameIpAdresseInfo = "ComServerHostnameIpAdresseInfo";

    public static readonly string ComServerPortInfo = "ComServerPortInfo";

    public static readonly string Containeraktiv = "Containeraktiv";

    public static readonly string ConvertToVnFreigabecenterDlg = "ConvertToVnFreigabecenterDlg";

    public static readonly string ConvertToVnHatBerechtigungenDlg = "ConvertToVnHatBerechtigungenDlg";

    public static readonly string ConvertToVnTransaktionenImBxpDlg = "ConvertToVnTransaktionenImBxpDlg";

    public static readonly string CookiesErforderlich = "CookiesErforderlich";

    public static readonly string CSVExport = "CSVExport";

    /// <summary>
    /// CSVExport and CsvExport are distinct keys. CsvImport exists only in the mixed form, while
    /// CSVImportText and CSVImportUploadText use upper case.
    /// </summary>
    public static readonly string CsvExport = "CsvExport";

    public static readonly string CsvImport = "CsvImport";

    public static readonly string CSVImportText = "CSVImportText";

    public static readonly string CSVImportUploadText = "CSVImportUploadText";

    public static readonly string DasGeraetIstUeberTCPIPAngeschlossen = "DasGeraetIstUeberTCPIPAngeschlossen";

    public static readonly string DasGeraetIstUeberUSBAngeschlossen = "DasGeraetIstUeberUSBAngeschlossen";

    public static readonly string Dashboard = "Dashboard";

    public static readonly string DashboardDeaktivierenWarning = "DashboardDeaktivierenWarning";

    public static readonly string Database = "Database";

    public static readonly string DatenbankExportBereitstellen = "DatenbankExportBereitstellen";

    public static readonly string DatenbankExportDeaktiviert = "DatenbankExportDeaktiviert";

    public static readonly string DatenbankExportFehlendeRechteSqlServer = "DatenbankExportFehlendeRechteSqlServer";

    public static readonly string DatenbankExportHinweis = "DatenbankExportHinweis";

    public static readonly string DatenbankExportInfo = "DatenbankExportInfo";

    public static readonly string DatenbankExportText1 = "DatenbankExportText1";

    public static readonly string DatenbankExportText2 = "DatenbankExportText2";

    public static readonly string DatenbankExportUploadSuccess = "DatenbankExportUploadSuccess";

    public static readonly string DatenbankOptimieren = "DatenbankOptimieren";

    public static readonly string DatenbankOptimierenErfolgreich = "DatenbankOptimierenErfolgreich";

    public static readonly string DatenbanksicherungFehlgeschlagen = "DatenbanksicherungFehlgeschlagen";

    public static readonly string Datenbankversion = "Datenbankversion";

    public static readonly string Datenfelder = "Datenfelder";

    public static readonly string DatenfelderAnpassen = "DatenfelderAnpassen";

    public static readonly string DatenfelderAnpassenInfo = "DatenfelderAnpassenInfo";

    public static readonly string DatenfelderGesperrtDlg = "DatenfelderGesperrtDlg";

    public static readonly string DatenfelderXY = "DatenfelderXY";

    public static readonly string DatenfeldXYBearbeiten = "DatenfeldXYBearbeiten";

    public static readonly string DatenLoeschenZeitpunkt = "DatenLoeschenZeitpunkt";

    public static readonly string DatenLoeschenZeitpunktWaehlen = "DatenLoeschenZeitpunktWaehlen";

    public static readonly string Datenmanagement = "Datenmanagement";

    public static readonly string Datenschutz = "Datenschutz";

    public static readonly string Datensicherung = "Datensicherung";

    public static readonly string DatensicherungErstellen = "DatensicherungErstellen";

    public static readonly string DatensicherungManuellErfolgreichDlg = "DatensicherungManuellErfolgreichDlg";

    public static readonly string DatensicherungManuellProgressText = "DatensicherungManuellProgressText";

    public static readonly string DatentypBoolean = "DatentypBoolean";

    public static readonly string DatentypDateTime = "DatentypDateTime";

    public static readonly string DatentypNumber = "DatentypNumber";

    public static readonly string DatentypString = "DatentypString";

    public static readonly string DatentypWertemenge = "DatentypWertemenge";

    public static readonly string DatenWerdenBereitgestellt = "DatenWerdenBereitgestellt";

    public static readonly string DatenWerdenGeladen = "DatenWerdenGeladen";

    public static readonly string Datenwiederherstellen = "Datenwiederherstellen";

    public static readonly string DatenWurdenNeuGeladen = "DatenWurdenNeuGeladen";

    public static readonly string date_format = "date_format";

    public static readonly string Datum = "Datum";

    public static readonly string DatumUndUhrzeit = "DatumUndUhrzeit";

    public static readonly string DatumUngueltig = "DatumUngueltig";

    public static readonly string Dauerfreigabe = "Dauerfreigabe";

    public static readonly string DauerfreigabeUebernehmen = "DauerfreigabeUebernehmen";

    public static readonly string Deaktivieren = "Deaktivieren";

    public static readonly string Deaktiviert = "Deaktiviert";

    /// <summary>
    /// The leading underscore is there only because default is a C# keyword; the key itself has no
    /// underscore. nameof(_default) yields "_default", so code that turns member names into keys
    /// produces a key that does not exist for this entry.
    /// </summary>
    public static readonly string _default = "default";

    public static readonly string Defekt = "Defekt";

    /// <summary>
    /// This is the lowercase twin of Defekt, alongside the hyphenated "nicht-defekt".
    /// </summary>
    public static readonly string defekt = "defekt";

    public static readonly string DefekteTuerkomponenteErsetzen = "DefekteTuerkomponenteErsetzen";

    public static readonly string DefekteTuerkomponenteLanbenexReaktivieren = "DefekteTuerkomponenteLanbenexReaktivieren";

    public static readonly string DefektMarkieren = "DefektMarkieren";

    public static readonly string DeleteQuantity = "DeleteQuantity";

    public static readonly string DennochExportieren = "DennochExportieren";

    public static readonly string Depot = "Depot";

    public static readonly string DetailansichtAusblenden = "DetailansichtAusblenden";

    public static readonly string DetailInformation = "DetailInformation";

    /// <summary>
    /// This key differs from DetailInformation above only in the case of the I, and both exist.
    /// </summary>
    public static readonly string Detailinformation = "Detailinformation";

    public static readonly string DetailsAnzeigen = "DetailsAnzeigen";

    public static readonly string Deutsch = "Deutsch";

    public static readonly string DFGBerechtigt = "DFGBerechtigt";

    /// <summary>
    /// "Dfg" is spelled this way in the Dfg keys but as "DFG" in DFGBerechtigt and the DFGMode
    /// series.
    /// </summary>
    public static readonly string DfgKalender = "DfgKalender";

    public static readonly string DfgKalenderAnlegen = "DfgKalenderAnlegen";

    public static readonly string DfgKalenderInfo = "DfgKalenderInfo";

    public static readonly string DfgKalenderMaximaleZeitraeumeErreicht = "DfgKalenderMaximaleZeitraeumeErreicht";

    /// <summary>
    /// DFGMode keys run from 1 to 9, with no 0 and no 10. The digit follows "Mode" directly, so
    /// mode 3 is "DFGMode3".
    /// </summary>
    public static readonly string DFGMode1 = "DFGMode1";

    public static readonly string DFGMode2 = "DFGMode2";

    public static readonly string DFGMode3 = "DFGMode3";

    public static readonly string DFGMode4 = "DFGMode4";

    public static readonly string DFGMode5 = "DFGMode5";

    public static readonly string DFGMode6 = "DFGMode6";

    public static readonly string DFGMode7 = "DFGMode7";

    public static readonly string DFGMode8 = "DFGMode8";

    public static readonly string DFGMode9 = "DFGMode9";

    public static readonly string DfgPraesenzNachlaufzeit = "DfgPraesenzNachlaufzeit";

    public static readonly string DfgPraesenzNachlaufzeitInfo = "DfgPraesenzNachlaufzeitInfo";

    public static readonly string DfgPraesenzSignalAktiv = "DfgPraesenzSignalAktiv";

    public static readonly string DfgPraesenzSignalAktivInfo = "DfgPraesenzSignalAktivInfo";

    public static readonly string DfgRelativeAbschaltzeit = "DfgRelativeAbschaltzeit";

    public static readonly string DfgRelativeAbschaltzeitInfo = "DfgRelativeAbschaltzeitInfo";

    public static readonly string DfgSignalisierungWaehrendNachlaufzeit = "DfgSignalisierungWaehrendNachlaufzeit";

    public static readonly string DfgSperrZeitraum = "DfgSperrZeitraum";

    public static readonly string Di = "Di";

    public static readonly string Dienstag = "Dienstag";

    public static readonly string DisableBuchungenTuerTableau = "DisableBuchungenTuerTableau";

    public static readonly string DisableGueltigBis = "DisableGueltigBis";

    public static readonly string DisableMitarbeiterTableau = "DisableMitarbeiterTableau";

    public static readonly string DisableTuerTableau = "DisableTuerTableau";

    public static readonly string Do = "Do";

    public static readonly string DokumentationseiteOeffnen = "DokumentationseiteOeffnen";

    public static readonly string Donnerstag = "Donnerstag";

    public static readonly string Doppelknaufzylinder = "Doppelknaufzylinder";

    public static readonly string Download = "Download";

    public static readonly string DuplicateBenutzername = "DuplicateBenutzername";

    public static readonly string DuplicateBezeichnung = "DuplicateBezeichnung";

    public static readonly string DuplicatePersonalnummer = "DuplicatePersonalnummer";

    public static readonly string DuplicateProgrammierkarte = "DuplicateProgrammierkarte";

    public static readonly string DuplicateTuernummerTuername = "DuplicateTuernummerTuername";

    public static readonly string DuplicateLANBENEX_SM = "DuplicateLANBENEX_SM";

    public static readonly string DuplicateLANBENEX_TK = "DuplicateLANBENEX_TK";

    /// <summary>
    /// The key holds ü, while Tuer, Tueren and the other door keys spell it ue. Typing it either
    /// way gives two unrelated keys.
    /// </summary>
    public static readonly string Durchgangstür = "Durchgangstür";

    public static readonly string EigeneAdminRechteBetroffen = "EigeneAdminRechteBetroffen";

    public static readonly string EigeneAdminRechteBetroffenAlleAus = "EigeneAdminRechteBetroffenAlleAus";

    public static readonly string EigeneRechteGeaendertDlg = "EigeneRechteGeaendertDlg";

    public static readonly string EigenesPasswortGeaendertDlg = "EigenesPasswortGeaendertDlg";

    public static readonly string EinerPersonSchliessmediumZuordnen = "EinerPersonSchliessmediumZuordnen";

    public static readonly string EinerTuerTuerkomponenteZuordnen = "EinerTuerTuerkomponenteZuordnen";

    public static readonly string EingabeFehlerhaftOderUnvollstaendig = "EingabeFehlerhaftOderUnvollstaendig";

    /// <summary>
    /// This key is also written with ü rather than ue, like Durchgangstür above.
    /// </summary>
    public static readonly string Eingangstür = "Eingangstür";

    public static readonly string EinigeInkompatibleAenderungenAusgewaehlt = "EinigeInkompatibleAenderungenAusgewaehlt";

    public static readonly string Einloggen = "Einloggen";

    public static readonly string EinloggenFehlgeschlagen = "EinloggenFehlgeschlagen";

    public static readonly string Einmalpasswort = "Einmalpasswort";

    public static readonly string EinrichtungStarten = "EinrichtungStarten";

    public static readonly string Einstellungen = "Einstellungen";

    public static readonly string EinstellungenBelegtanzeige = "EinstellungenBelegtanzeige";

    public static readonly string EinstellungenDatensicherung = "EinstellungenDatensicherung";

    public static readonly string EinstellungenGruppenUndEinzelschliessungen = "EinstellungenGruppenUndEinzelschliessungen";

    public static readonly string EinstellungenZeitbereich = "EinstellungenZeitbereich";

    public static readonly string EinstellungenZurFreienSchrankwahl = "EinstellungenZurFreienSchrankwahl";

    public static readonly string Eintrittsdatum = "Eintrittsdatum";

    public static readonly string Einzelaenderungen = "Einzelaenderungen";

    public static readonly string Einzelschliessung = "Einzelschliessung";

    public static readonly string EinzelschliessungEntfernen = "EinzelschliessungEntfernen";

    /// <summary>
    /// The Text and Title variants are set off by an underscore, which is part of both keys.
    /// </summary>
    public static readonly string EinzelschliessungTAPFirmwareUpdateNotwendig_Text = "EinzelschliessungTAPFirmwareUpdateNotwendig_Text";

    public static readonly string EinzelschliessungTAPFirmwareUpdateNotwendig_Title = "EinzelschliessungTAPFirmwareUpdateNotwendig_Title";

    /// <summary>
    /// This key ends in ü like the other door-type keys nearby, not in the ue spelling of Tuer.
    /// </summary>
    public static readonly string Einzeltür = "Einzeltür";

    public static readonly string EmaAlarm = "EmaAlarm";

    public static readonly string EmaAlarmInfo = "EmaAlarmInfo";

    /// <summary>
    /// EMA is upper case here and in BetriebsartEMABerechtigung, but "Ema" in EmaAlarm and
    /// GlobaleEmaBerechtigung.
    /// </summary>
    public static readonly string EMABerechtigung = "EMABerechtigung";

    public static readonly string Email = "Email";

    public static readonly string EmailAdresse = "EmailAdresse";

    public static readonly string EmailAnsprechpartner = "EmailAnsprechpartner";

    public static readonly string EmailBereitsVorhanden = "EmailBereitsVorhanden";

    /// <summary>
    /// This family uses the prefixes EMail, Email and Mail side by side (EMailHinzufuegen,
    /// EmailAdresse, MailHost), each as written.
    /// </summary>
    public static readonly string EMailHinzufuegen = "EMailHinzufuegen";

    public static readonly string EmailServer = "EmailServer";

    public static readonly string EMailWeiterleitung = "EMailWeiterleitung";

    public static readonly string EMailWeiterleitungBearbeiten = "EMailWeiterleitungBearbeiten";

    /// <summary>
    /// This key differs from EMailWeiterleitungBearbeiten above only in the case of the M, and both
    /// exist.
    /// </summary>
    public static readonly string EmailWeiterleitungBearbeiten = "EmailWeiterleitungBearbeiten";

    public static readonly string EmaKommunikationsUmschaltzeit = "EmaKommunikationsUmschaltzeit";

    public static readonly string EmaKommunikationsUmschaltzeitInfo = "EmaKommunikationsUmschaltzeitInfo";

    public static readonly string EmaPulslaenge = "EmaPulslaenge";

    public static readonly string EmaPulslaengeInfo = "EmaPulslaengeInfo";

    public static readonly string EmaPulslaengeMussAngegebenWerden = "EmaPulslaengeMussAngegebenWerden";

    public static readonly string EmaScharfGeschaltet = "EmaScharfGeschaltet";

    public static readonly string EmaScharfGeschaltetInfo = "EmaScharfGeschaltetInfo";

    public static readonly string EmaScharfschaltBereit = "EmaScharfschaltBereit";

    public static readonly string EmaScharfschaltBereitInfo = "EmaScharfschaltBereitInfo";

    public static readonly string EmaUmschaltmodus = "EmaUmschaltmodus";

    public static readonly string EmaUmschaltmodusInfo = "EmaUmschaltmodusInfo";

    public static readonly string EnableDruck = "EnableDruck";

    public static readonly string EnableExport = "EnableExport";

    public static readonly string EncryptionTypeAuto = "EncryptionTypeAuto";

    public static readonly string EncryptionTypeNone = "EncryptionTypeNone";

    public static readonly string EncryptionTypeSslOnConnect = "EncryptionTypeSslOnConnect";

    public static readonly string EncryptionTypeStartTls = "EncryptionTypeStartTls";

    public static readonly string EncryptionTypeStartTlsWhenAvailable = "EncryptionTypeStartTlsWhenAvailable";

    public static readonly string Energieverbrauch = "Energieverbrauch";

    /// <summary>
    /// Energieverbrauch is numbered from 0 to 6, seven keys, next to the unnumbered
    /// Energieverbrauch key above them.
    /// </summary>
    public static readonly string Energieverbrauch0 = "Energieverbrauch0";

    public static readonly string Energieverbrauch1 = "Energieverbrauch1";

    public static readonly string Energieverbrauch2 = "Energieverbrauch2";

    public static readonly string Energieverbrauch3 = "Energieverbrauch3";

    public static readonly string Energieverbrauch4 = "Energieverbrauch4";

    public static readonly string Energieverbrauch5 = "Energieverbrauch5";

    public static readonly string Energieverbrauch6 = "Energieverbrauch6";

    public static readonly string Englisch = "Englisch";

    public static readonly string Entfernen = "Entfernen";

    /// <summary>
    /// This is the lowercase twin of Entfernen and a distinct key.
    /// </summary>
    public static readonly string entfernen = "entfernen";

    public static readonly string Entkoppeln = "Entkoppeln";

    public static readonly string EntraIdVerbindungNeuDetails = "EntraIdVerbindungNeuDetails";

    public static readonly string EntsperrbefehleProgrammiergeraet = "EntsperrbefehleProgrammiergeraet";

    public static readonly string Entsperren = "Entsperren";

    public static readonly string EntsperrungUbertragenAnAufbuchleser = "EntsperrungUbertragenAnAufbuchleser";

    public static readonly string entzogen = "entzogen";

    public static readonly string entzogenFreigegeben = "entzogenFreigegeben";

    public static readonly string entzogenNeu = "entzogenNeu";

    public static readonly string entzogenOffen = "entzogenOffen";

    public static readonly string Ereignismode = "Ereignismode";

    public static readonly string EreignisProtokollierungDeaktivieren = "EreignisProtokollierungDeaktivieren";

    /// <summary>
    /// There is an underscore before Info here as well. Plain
    /// "EreignisProtokollierungDeaktivierenInfo" is not a key.
    /// </summary>
    public static readonly string EreignisProtokollierungDeaktivieren_Info = "EreignisProtokollierungDeaktivieren_Info";

    public static readonly string EreignisseAus = "EreignisseAus";

    public static readonly string EreignisseBuchungBerechtigt = "EreignisseBuchungBerechtigt";

    public static readonly string EreignisseBuchungBerechtigtInfo = "EreignisseBuchungBerechtigtInfo";

    public static readonly string EreignisseBuchungUnberechtigt = "EreignisseBuchungUnberechtigt";

    public static readonly string EreignisseBuchungUnberechtigtInfo = "EreignisseBuchungUnberechtigtInfo";

    public static readonly string EreignisseEinstellen = "EreignisseEinstellen";

    public static readonly string EreignisseSystem = "EreignisseSystem";

    public static readonly string EreignisseSystemInfo = "EreignisseSystemInfo";

    public static readonly string EreignisseUeberwachung = "EreignisseUeberwachung";

    public static readonly string EreignisseUeberwachungInfo = "EreignisseUeberwachungInfo";

    public static readonly string EreignisseWerdenZurueckgelesen = "EreignisseWerdenZurueckgelesen";

    public static readonly string EreignisZeitraum = "EreignisZeitraum";

    public static readonly string EreignisZeitraumInfo = "EreignisZeitraumInfo";

    public static readonly string EreigniszeitraumInTagenX = "EreigniszeitraumInTagenX";

    public static readonly string ErneutVersuchen = "ErneutVersuchen";

    public static readonly string ErsatzZimmerkarte = "ErsatzZimmerkarte";

    public static readonly string ErsteBenutzergruppe4Augen = "ErsteBenutzergruppe4Augen";

    public static readonly string ErsteBenutzergruppe4AugenInfo = "ErsteBenutzergruppe4AugenInfo";

    public static readonly string ErstelltAmVon = "ErstelltAmVon";

    public static readonly string ErstelltDatenquelle = "ErstelltDatenquelle";

    public static readonly string erstelltVon = "erstelltVon";

    public static readonly string ErwarteAbschlussInitialerDatenaustausch = "ErwarteAbschlussInitialerDatenaustausch";

    public static readonly string ErweiterteAnlageninformationen = "ErweiterteAnlageninformationen";

    public static readonly string ErweiterteEinstellungen = "ErweiterteEinstellungen";

    public static readonly string ErweiterteParameter = "ErweiterteParameter";

    public static readonly string EtbMotoreinheit = "EtbMotoreinheit";

    public static readonly string etc = "etc";

    public static readonly string ETHERNET = "ETHERNET";

    public static readonly string ExKomponente = "ExKomponente";

    public static readonly string ExLogo = "ExLogo";

    public static readonly string ExLogoInfo = "ExLogoInfo";

    public static readonly string ExLogoInfoExtern = "ExLogoInfoExtern";

    public static readonly string Expert = "Expert";

    public static readonly string ExpertenmodusAktivierenDlgText1 = "ExpertenmodusAktivierenDlgText1";

    public static readonly string ExpertenmodusAktivierenDlgText2 = "ExpertenmodusAktivierenDlgText2";

    public static readonly string ExpertenModusInfoText = "ExpertenModusInfoText";

    /// <summary>
    /// The Info partner of Expert carries an underscore. Appending "Info" directly, the form used
    /// in ExpertenModusInfoText, finds nothing for Expert.
    /// </summary>
    public static readonly string Expert_Info = "Expert_Info";

    public static readonly string Export = "Export";

    public static readonly string ExportInfoText = "ExportInfoText";

    public static readonly string ExportParams = "ExportParams";

    public static readonly string ExportUngespeicherteAnderungen = "ExportUngespeicherteAnderungen";

    public static readonly string externeStromversorgung = "externeStromversorgung";

    public static readonly string Faerbung = "Faerbung";

    public static readonly string FalscherProgrammieradapterAngeschlossen = "FalscherProgrammieradapterAngeschlossen";

    public static readonly string FalschesIdentmediumEingelesen = "FalschesIdentmediumEingelesen";

    public static readonly string Favorit = "Favorit";

    public static readonly string FavoritInfoHeader = "FavoritInfoHeader";

    public static readonly string FavoritInfoText = "FavoritInfoText";

    public static readonly string Fax = "Fax";

    public static readonly string Fehler = "Fehler";

    public static readonly string Fehlerhaft = "Fehlerhaft";

    public static readonly string Fehlertext = "Fehlertext";

    public static readonly string Feiertag = "Feiertag";

    /// <summary>
    /// One key mixes both spellings: "Aendern" with ae but "Löschen" with ö. The standalone
    /// Loeschen key uses oe.
    /// </summary>
    public static readonly string FeiertagAendernStattLöschen = "FeiertagAendernStattLöschen";

    public static readonly string FeiertagAllgemein = "FeiertagAllgemein";

    public static readonly string Feiertage = "Feiertage";

    public static readonly string FeiertageAllgemein = "FeiertageAllgemein";

    public static readonly string FeiertageRegional = "FeiertageRegional";

    public static readonly string FeiertageSondertage = "FeiertageSondertage";

    public static readonly string FeiertagParameter = "FeiertagParameter";

    public static readonly string FeiertagRegional = "FeiertagRegional";

    public static readonly string Feld = "Feld";

    public static readonly string FeldBezeichnung = "FeldBezeichnung";

    public static readonly string FeldMussAngegebenWerden = "FeldMussAngegebenWerden";

    public static readonly string Fertigstellen = "Fertigstellen";

    public static readonly string FesterZeitpunkt = "FesterZeitpunkt";

    public static readonly string FestesDatum = "FestesDatum";

    public static readonly string FestesDatumAusserhalbGueltigkeit = "FestesDatumAusserhalbGueltigkeit";

    public static readonly string Feuerwehr = "Feuerwehr";

    public static readonly string Filter = "Filter";

    public static readonly string FilterAuswaehlen = "FilterAuswaehlen";

    public static readonly string FilterBenennen = "FilterBenennen";

    public static readonly string FilterBezeichnungFehler = "FilterBezeichnungFehler";

    public static readonly string FilterSpeichern = "FilterSpeichern";

    public static readonly string Firma = "Firma";

    public static readonly string Firmen = "Firmen";

    public static readonly string FirmwareHerunterladen = "FirmwareHerunterladen";

    public static readonly string FirmwareImportieren = "FirmwareImportieren";

    public static readonly string FirmwareUpdate = "FirmwareUpdate";

    /// <summary>
    /// This key differs from FirmwareUpdate above only in the case of the U. The family mixes both
    /// forms key by key: FirmwareUpdateDirekt, but FirmwareupdateDirektInstallieren.
    /// </summary>
    public static readonly string Firmwareupdate = "Firmwareupdate";

    public static readonly string FirmwareUpdateDirekt = "FirmwareUpdateDirekt";

    public static readonly string FirmwareupdateDirektInstallieren = "FirmwareupdateDirektInstallieren";

    public static readonly string FirmwareUpdateDurchfuehren = "FirmwareUpdateDurchfuehren";

    public static readonly string FirmwareUpdateEinlesen = "FirmwareUpdateEinlesen";

    public static readonly string FirmwareUpdateErfolg = "FirmwareUpdateErfolg";

    public static readonly string FirmwareUpdateErfolgAnzahl = "FirmwareUpdateErfolgAnzahl";

    public static readonly string FirmwareUpdateErfolgreich = "FirmwareUpdateErfolgreich";

    public static readonly string FirmwareupdateErfolgreichHeruntergeladen = "FirmwareupdateErfolgreichHeruntergeladen";

    public static readonly string FirmwareupdateIdentmediumInfoText = "FirmwareupdateIdentmediumInfoText";

    public static readonly string FirmwareUpdateImportieren = "FirmwareUpdateImportieren";

    public static readonly string FirmwareUpdateImportTitle = "FirmwareUpdateImportTitle";

    public static readonly string FirmwareupdateInfoText = "FirmwareupdateInfoText";

    public static readonly string FirmwareupdateInstallieren = "FirmwareupdateInstallieren";

    public static readonly string FirmwareupdateNotwendig = "FirmwareupdateNotwendig";

    public static readonly string FirmwareupdateOnlineInfoText = "FirmwareupdateOnlineInfoText";

    /// <summary>
    /// FirmwareupdateOnlineIText and FirmwareupdateOnlineRadio both count from 0 to 1, so the same
    /// digit pairs an option with its text.
    /// </summary>
    public static readonly string FirmwareupdateOnlineIText0 = "FirmwareupdateOnlineIText0";

    public static readonly string FirmwareupdateOnlineIText1 = "FirmwareupdateOnlineIText1";

    public static readonly string FirmwareupdateOnlineRadio0 = "FirmwareupdateOnlineRadio0";

    public static readonly string FirmwareupdateOnlineRadio1 = "FirmwareupdateOnlineRadio1";

    public static readonly string FirmwareUpdateOnlineTuerkomponenteImDepot = "FirmwareUpdateOnlineTuerkomponenteImDepot";

    public static readonly string FirmwareupdateProgrammiergeraetLaden = "FirmwareupdateProgrammiergeraetLaden";

    public static readonly string FirmwareupdateReleaseInfoText = "FirmwareupdateReleaseInfoText";

    public static readonly string Firmwareupdates = "Firmwareupdates";

    public static readonly string FirmwareUpdatesOeffnen = "FirmwareUpdatesOeffnen";

    public static readonly string FirmwareUpdateSubHeading = "FirmwareUpdateSubHeading";

    public static readonly string FirmwareUpdateVerfuegbar = "FirmwareUpdateVerfuegbar";

    public static readonly string FirmwareupdateWirdHeruntergeladen = "FirmwareupdateWirdHeruntergeladen";

    public static readonly string FirmwareUpdateWirdUebertragen = "FirmwareUpdateWirdUebertragen";

    public static readonly string FirmwareUpdateZeitpunkt = "FirmwareUpdateZeitpunkt";

    public static readonly string Firmwareversion = "Firmwareversion";

    public static readonly string FirmwareVersionErsatzkomponenteZuAlt = "FirmwareVersionErsatzkomponenteZuAlt";

    public static readonly string FirmwareversionUeberpruefen = "FirmwareversionUeberpruefen";

    public static readonly string FolgendeAenderungstypenNichtUnterstuetzt = "FolgendeAenderungstypenNichtUnterstuetzt";

    public static readonly string FooterText = "FooterText";

    public static readonly string Fqdn = "Fqdn";

    public static readonly string Fr = "Fr";

    public static readonly string FragenLizenzTelefon = "FragenLizenzTelefon";

    public static readonly string FragenLizenzText = "FragenLizenzText";

    public static readonly string Franzoesisch = "Franzoesisch";

    public static readonly string Frei = "Frei";

    public static readonly string FreieSchrankwahl = "FreieSchrankwahl";

    public static readonly string FreieSchrankwahlDisplayFixedTimeRange = "FreieSchrankwahlDisplayFixedTimeRange";

    public static readonly string FreieSchrankwahlDisplayIntervall = "FreieSchrankwahlDisplayIntervall";

    public static readonly string FreieSchrankwahlDisplayIntervalSecondsInfo = "FreieSchrankwahlDisplayIntervalSecondsInfo";

    public static readonly string FreieSchrankwahlDisplayKonfiguration = "FreieSchrankwahlDisplayKonfiguration";

    public static readonly string FreieSchrankwahlDisplayModeInfo = "FreieSchrankwahlDisplayModeInfo";

    public static readonly string FreieSchrankwahlEinstellungenBelegtanzeigeInfo = "FreieSchrankwahlEinstellungenBelegtanzeigeInfo";

    public static readonly string FreieSchrankwahlFesterZeitpunktInfo = "FreieSchrankwahlFesterZeitpunktInfo";

    public static readonly string FreieSchrankwahlIdentmediumInfo = "FreieSchrankwahlIdentmediumInfo";

    public static readonly string FreieSchrankwahlInfo = "FreieSchrankwahlInfo";

    public static readonly string FreieSchrankwahlModus = "FreieSchrankwahlModus";

    public static readonly string FreieSchrankwahlRelativeTimeInfo = "FreieSchrankwahlRelativeTimeInfo";

    public static readonly string FreieSchrankwahlZeitraumSignalisierungInfo = "FreieSchrankwahlZeitraumSignalisierungInfo";

    public static readonly string FreigabecenterAenderungenAnzahlUebersicht = "FreigabecenterAenderungenAnzahlUebersicht";

    public static readonly string FreigabecenterAenderungenErzeugt = "FreigabecenterAenderungenErzeugt";

    public static readonly string FreigabecenterAlleZuruecksetzen = "FreigabecenterAlleZuruecksetzen";

    /// <summary>
    /// The key contains ä, although Berechtigungsart and similar keys spell umlauts as ASCII pairs.
    /// </summary>
    public static readonly string FreigabecenterBerechtigungsänderungen = "FreigabecenterBerechtigungsänderungen";

    public static readonly string FreigabecenterBitteFiltern = "FreigabecenterBitteFiltern";

    public static readonly string FreigabecenterDlgSynchronisationBxp = "FreigabecenterDlgSynchronisationBxp";

    public static readonly string FreigabecenterDlgSynchronisationText = "FreigabecenterDlgSynchronisationText";

    public static readonly string FreigabecenterDlgSynchronisationTextFehlerhaft = "FreigabecenterDlgSynchronisationTextFehlerhaft";

    public static readonly string FreigabecenterDlgSynchronisationTitel = "FreigabecenterDlgSynchronisationTitel";

    public static readonly string FreigabecenterEinzelZuruecksetzen = "FreigabecenterEinzelZuruecksetzen";

    public static readonly string FreigabecenterFuerSchliessmedien = "FreigabecenterFuerSchliessmedien";

    public static readonly string FreigabecenterFuerTuerAenderungen = "FreigabecenterFuerTuerAenderungen";

    public static readonly string FreigabecenterGesamtAenderungen = "FreigabecenterGesamtAenderungen";

    public static readonly string FreigabecenterKomponentenparameter = "FreigabecenterKomponentenparameter";

    public static readonly string FreigabecenterNotificationAlleAktuell = "FreigabecenterNotificationAlleAktuell";

    public static readonly string FreigabecenterNotificationDaten = "FreigabecenterNotificationDaten";

    public static readonly string FreigabecenterNotificationDatenTrans = "FreigabecenterNotificationDatenTrans";

    public static readonly string FreigabecenterNotificationEvents = "FreigabecenterNotificationEvents";

    public static readonly string FreigabecenterNotificationEventsDaten = "FreigabecenterNotificationEventsDaten";

    public static readonly string FreigabecenterNotificationEventsDatenTrans = "FreigabecenterNotificationEventsDatenTrans";

    public static readonly string FreigabecenterNotificationEventsTrans = "FreigabecenterNotificationEventsTrans";

    public static readonly string FreigabecenterNotificationTrans = "FreigabecenterNotificationTrans";

    public static readonly string FreigabecenterOhneStandort = "FreigabecenterOhneStandort";

    public static readonly string FreigabecenterOhneTuergruppe = "FreigabecenterOhneTuergruppe";

    public static readonly string FreigabecenterReadButton = "FreigabecenterReadButton";

    public static readonly string FreigabecenterTransaktionWarnung = "FreigabecenterTransaktionWarnung";

    public static readonly string Freigabezeit = "Freigabezeit";

    public static readonly string FreigabezeitAufbuchleserFestlegen = "FreigabezeitAufbuchleserFestlegen";

    public static readonly string FreigabezeitInaktiv = "FreigabezeitInaktiv";

    public static readonly string FreigabezeitInfo = "FreigabezeitInfo";

    public static readonly string FreigabezeitInfoSchliessmedien = "FreigabezeitInfoSchliessmedien";

    public static readonly string FreigabezeitMussAngegebenWerden = "FreigabezeitMussAngegebenWerden";

    public static readonly string FreigabezeitRelais1 = "FreigabezeitRelais1";

    public static readonly string FreigabezeitRelais2 = "FreigabezeitRelais2";

    public static readonly string FreigabezeitSchliessmediumWirksam = "FreigabezeitSchliessmediumWirksam";

    public static readonly string FreigabezeitSchliessmedium_Info = "FreigabezeitSchliessmedium_Info";

    public static readonly string Freigegeben = "Freigegeben";

    /// <summary>
    /// This is the lowercase twin of Freigegeben and a distinct key.
    /// </summary>
    public static readonly string freigegeben = "freigegeben";

    public static readonly string Freischaltcode = "Freischaltcode";

    public static readonly string Freitag = "Freitag";

    public static readonly string FuehrendeNullen = "FuehrendeNullen";

    public static readonly string FuehrendeNullenInfo = "FuehrendeNullenInfo";

    public static readonly string Funktion = "Funktion";

    public static readonly string Funktionsnavigator = "Funktionsnavigator";

    public static readonly string FWVersionBXPFrontend = "FWVersionBXPFrontend";

    public static readonly string FWVersionBXPLinux = "FWVersionBXPLinux";

    public static readonly string Gast = "Gast";

    public static readonly string GastAnlegen = "GastAnlegen";

    public static readonly string GastAuswaehlen = "GastAuswaehlen";

    public static readonly string Gateway = "Gateway";

    public static readonly string Geaendert = "Geaendert";

    public static readonly string GeaendertAmVon = "GeaendertAmVon";

    public static readonly string GeaendertBenutzer = "GeaendertBenutzer";

    public static readonly string GeaendertDatenquelle = "GeaendertDatenquelle";

    public static readonly string Gebaeude = "Gebaeude";

    public static readonly string Gebaeudestruktur = "Gebaeudestruktur";

    public static readonly string gebucht = "gebucht";

    public static readonly string Geburtsdatum = "Geburtsdatum";

    public static readonly string GehenLeser = "GehenLeser";

    public static readonly string Geloescht = "Geloescht";

    /// <summary>
    /// This is the lowercase twin of Geloescht, alongside the hyphenated "nicht-geloescht".
    /// </summary>
    public static readonly string geloescht = "geloescht";

    public static readonly string General = "General";

    public static readonly string Generalberechtigung = "Generalberechtigung";

    public static readonly string Geraet = "Geraet";

    public static readonly string Geraete = "Geraete";

    public static readonly string GeraeteDaten = "GeraeteDaten";

    public static readonly string GeraeteKonfigBezeichnungIdentisch = "GeraeteKonfigBezeichnungIdentisch";

    public static readonly string GeraeteTypKeinProgrammiergeraet = "GeraeteTypKeinProgrammiergeraet";

    public static readonly string Gesamt = "Gesamt";

    public static readonly string GesamtauswahlMarkieren = "GesamtauswahlMarkieren";

    public static readonly string Gesperrt = "Gesperrt";

    /// <summary>
    /// This is the lowercase twin of Gesperrt. nichtGesperrt, further on, is not hyphenated.
    /// </summary>
    public static readonly string gesperrt = "gesperrt";

    public static readonly string GesperrtDlg = "GesperrtDlg";

    public static readonly string GHS = "GHS";

    public static readonly string Global = "Global";

    public static readonly string GlobaleEmaBerechtigung = "GlobaleEmaBerechtigung";

    public static readonly string GlobaleEmaBerechtigungInfo = "GlobaleEmaBerechtigungInfo";

    public static readonly string GlobaleEmaBerechtigungTooltip = "GlobaleEmaBerechtigungTooltip";

    public static readonly string GlobalerBefehl = "GlobalerBefehl";

    public static readonly string GrpSchlBausteinAnlegen = "GrpSchlBausteinAnlegen";

    public static readonly string GrpSchlBausteinKopieren = "GrpSchlBausteinKopieren";

    public static readonly string GrpSchlBausteinLoeschen = "GrpSchlBausteinLoeschen";

    public static readonly string GrpSchlBausteinLoeschenDlg = "GrpSchlBausteinLoeschenDlg";

    public static readonly string GrpSchlBausteinLoeschenErrorDlg = "GrpSchlBausteinLoeschenErrorDlg";

    public static readonly string GrpSchlBausteinRueckgaengigDlg = "GrpSchlBausteinRueckgaengigDlg";

    public static readonly string GrpSchlBausteinRueckgaengigErrorDlg = "GrpSchlBausteinRueckgaengigErrorDlg";

    public static readonly string GrpSchlBausteinUmbenennen = "GrpSchlBausteinUmbenennen";

    public static readonly string GrpSchlLoeschenSMErrorDlg = "GrpSchlLoeschenSMErrorDlg";

    public static readonly string Grundeinstellungen = "Grundeinstellungen";

    public static readonly string Gruppenschliessung = "Gruppenschliessung";

    public static readonly string GruppenschliessungAnlegen = "GruppenschliessungAnlegen";

    public static readonly string Gruppenschliessungen = "Gruppenschliessungen";

    public static readonly string GruppenschliessungEntfernen = "GruppenschliessungEntfernen";

    public static readonly string GruppenschliessungKopieren = "GruppenschliessungKopieren";

    public static readonly string GruppenschliessungLoeschen = "GruppenschliessungLoeschen";

    public static readonly string GruppenschliessungLoeschenDlg = "GruppenschliessungLoeschenDlg";

    public static readonly string GruppenschliessungOhneTuerkomponenten = "GruppenschliessungOhneTuerkomponenten";

    public static readonly string GruppenschliessungRueckgaengigDlg = "GruppenschliessungRueckgaengigDlg";

    /// <summary>
    /// A hyphen cannot appear in a C# identifier, so the member writes it as an underscore while
    /// the key keeps the hyphen. nameof gives "Gruppenschliessungs_baustein" but the key is
    /// "Gruppenschliessungs-baustein". The line below, with no separator, is a separate key.
    /// </summary>
    public static readonly string Gruppenschliessungs_baustein = "Gruppenschliessungs-baustein";

    public static readonly string Gruppenschliessungsbaustein = "Gruppenschliessungsbaustein";

    public static readonly string Gruppenschliessungsbausteine = "Gruppenschliessungsbausteine";

    public static readonly string GruppenschliessungUmbenennen = "GruppenschliessungUmbenennen";

    public static readonly string GSBKopierenOffeneAenderungen = "GSBKopierenOffeneAenderungen";

    public static readonly string GSKopierenOffeneAenderungen = "GSKopierenOffeneAenderungen";

    public static readonly string gueltig = "gueltig";

    public static readonly string GueltigBis = "GueltigBis";

    /// <summary>
    /// This is the lowercase twin of GueltigBis. GueltigVon has no lowercase counterpart.
    /// </summary>
    public static readonly string gueltigBis = "gueltigBis";

    public static readonly string GueltigBisOderUnbegrenzt = "GueltigBisOderUnbegrenzt";

    public static readonly string GueltigBisVorGueltigVon = "GueltigBisVorGueltigVon";

    public static readonly string GueltigeIP = "GueltigeIP";

    public static readonly string GueltigeMailMussAngegebenWerden = "GueltigeMailMussAngegebenWerden";

    public static readonly string GueltigeMaske = "GueltigeMaske";

    public static readonly string GueltigeNetzKonfigBezeichnung = "GueltigeNetzKonfigBezeichnung";

    public static readonly string GueltigeNetzwerkKonfiguration = "GueltigeNetzwerkKonfiguration";

    public static readonly string GueltigerFQDN = "GueltigerFQDN";

    public static readonly string GueltigerNetzwerkname = "GueltigerNetzwerkname";

    public static readonly string GueltigerPort = "GueltigerPort";

    public static readonly string GueltigesGW = "GueltigesGW";

    public static readonly string Gueltigkeit = "Gueltigkeit";

    public static readonly string GueltigkeitErneuern = "GueltigkeitErneuern";

    public static readonly string GueltigkeitsdauerAuswaehlen = "GueltigkeitsdauerAuswaehlen";

    public static readonly string Gueltigkeitszeitraum = "Gueltigkeitszeitraum";

    public static readonly string GueltigVon = "GueltigVon";

    public static readonly string GueltigVonBisZeitbereichAngepasst = "GueltigVonBisZeitbereichAngepasst";

    public static readonly string HandlungsschrittUeberspringen = "HandlungsschrittUeberspringen";

    /// <summary>
    /// Keys cover 0–7, 9–12, 64–68, 128–133 and 144; 8 has none. The run follows text order, so
    /// _128 sits between _12 and _2.
    /// </summary>
    public static readonly string HardwareType_0 = "HardwareType_0";

    public static readonly string HardwareType_1 = "HardwareType_1";

    public static readonly string HardwareType_10 = "HardwareType_10";

    public static readonly string HardwareType_11 = "HardwareType_11";

    public static readonly string HardwareType_12 = "HardwareType_12";

    public static readonly string HardwareType_128 = "HardwareType_128";

    public static readonly string HardwareType_129 = "HardwareType_129";

    public static readonly string HardwareType_130 = "HardwareType_130";

    public static readonly string HardwareType_131 = "HardwareType_131";

    public static readonly string HardwareType_132 = "HardwareType_132";

    public static readonly string HardwareType_133 = "HardwareType_133";

    public static readonly string HardwareType_144 = "HardwareType_144";

    public static readonly string HardwareType_2 = "HardwareType_2";

    public static readonly string HardwareType_3 = "HardwareType_3";

    public static readonly string HardwareType_4 = "HardwareType_4";

    public static readonly string HardwareType_5 = "HardwareType_5";

    public static readonly string HardwareType_6 = "HardwareType_6";

    public static readonly string HardwareType_64 = "HardwareType_64";

    public static readonly string HardwareType_65 = "HardwareType_65";

    public static readonly string HardwareType_66 = "HardwareType_66";

    public static readonly string HardwareType_67 = "HardwareType_67";

    public static readonly string HardwareType_68 = "HardwareType_68";

    public static readonly string HardwareType_7 = "HardwareType_7";

    public static readonly string HardwareType_9 = "HardwareType_9";

    /// <summary>
    /// This key shares the HardwareType_ prefix but ends in a word. Code that reads everything
    /// after the prefix as a number must not expect to parse this one.
    /// </summary>
    public static readonly string HardwareType_Iteration = "HardwareType_Iteration";

    public static readonly string HardwareUndSoftwareVersion = "HardwareUndSoftwareVersion";

    public static readonly string Hardwareversion = "Hardwareversion";

    public static readonly string HardwareversionTypId = "HardwareversionTypId";

    public static readonly string HilfeButton = "HilfeButton";

    public static readonly string Hinweis = "Hinweis";

    public static readonly string HinweisServicekomponente = "HinweisServicekomponente";

    public static readonly string Historie = "Historie";

    public static readonly string HistorieProgrammierkarte = "HistorieProgrammierkarte";

    public static readonly string HistorieSchliessmediumWechsel = "HistorieSchliessmediumWechsel";

    public static readonly string HistorieTuerkomponenteWechsel = "HistorieTuerkomponenteWechsel";

    public static readonly string Hostname = "Hostname";

    public static readonly string HostnameFalsch = "HostnameFalsch";

    public static readonly string HostnameIPAdresse = "HostnameIPAdresse";

    /// <summary>
    /// This key writes "Ip", while HostnameIPAdresse above writes "IP".
    /// </summary>
    public static readonly string HostnameIpVerwaltungssoftware = "HostnameIpVerwaltungssoftware";

    public static readonly string HostnameIpVerwaltungssoftwareInfo = "HostnameIpVerwaltungssoftwareInfo";

    public static readonly string HostUndPort = "HostUndPort";

    public static readonly string Hotel = "Hotel";

    public static readonly string Hotelkarte = "Hotelkarte";

    public static readonly string Hotelkomponente_Info = "Hotelkomponente_Info";

    public static readonly string Hotelschliessung = "Hotelschliessung";

    public static readonly string HotelschliessungMatrixInfo = "HotelschliessungMatrixInfo";

    public static readonly string Hotelverwaltung = "Hotelverwaltung";

    public static readonly string Hotelzimmertuer = "Hotelzimmertuer";

    public static readonly string HotlineKontaktieren = "HotlineKontaktieren";

    public static readonly string HoverAnzeigen = "HoverAnzeigen";

    public static readonly string HSE = "HSE";

    public static readonly string HttpError = "HttpError";

    public static readonly string HTTPErrorText = "HTTPErrorText";

    public static readonly string HttpGatewayTimeout = "HttpGatewayTimeout";

    /// <summary>
    /// The second character is ä, which uppercases to a code point above every ASCII letter. That
    /// is why this key sorts after HttpGatewayTimeout in case-insensitive ordinal order.
    /// </summary>
    public static readonly string Händlerdaten = "Händlerdaten";

    public static readonly string IchWeissWasIchTue = "IchWeissWasIchTue";

    /// <summary>
    /// This key is all caps. Other keys write Id (SchliessmediumId, ProgrammierkarteId) or ID
    /// inside a word (BatterietypID, KomponentenIDsAnzeigen).
    /// </summary>
    public static readonly string ID = "ID";

    public static readonly string Identmedien = "Identmedien";

    public static readonly string IdentmedienFuerVirtuellesNetzwerkAktivieren = "IdentmedienFuerVirtuellesNetzwerkAktivieren";

    public static readonly string IdentmedienGruppieren = "IdentmedienGruppieren";

    public static readonly string IdentmedienImDepot = "IdentmedienImDepot";

    public static readonly string IdentmedienImDepotAnzeigen = "IdentmedienImDepotAnzeigen";

    public static readonly string IdentmedienImDepotNichtAnzeigen = "IdentmedienImDepotNichtAnzeigen";

    public static readonly string IdentmedienImMandantendepot = "IdentmedienImMandantendepot";

    public static readonly string IdentmedienMassEditHinweis = "IdentmedienMassEditHinweis";

    public static readonly string IdentmedienMassEditSubHeading = "IdentmedienMassEditSubHeading";

    public static readonly string IdentmediumConvertVnToVnGeneral = "IdentmediumConvertVnToVnGeneral";

    public static readonly string IdentmediumDefektFunktionsfaehigHinweis = "IdentmediumDefektFunktionsfaehigHinweis";

    /// <summary>
    /// This series counts from 1 to 2, and each option has an Info partner carrying the same digit.
    /// </summary>
    public static readonly string IdentmediumDefektFunktionsfaehigRadio1 = "IdentmediumDefektFunktionsfaehigRadio1";

    public static readonly string IdentmediumDefektFunktionsfaehigRadio1Info = "IdentmediumDefektFunktionsfaehigRadio1Info";

    public static readonly string IdentmediumDefektFunktionsfaehigRadio2 = "IdentmediumDefektFunktionsfaehigRadio2";

    public static readonly string IdentmediumDefektFunktionsfaehigRadio2Info = "IdentmediumDefektFunktionsfaehigRadio2Info";

    public static readonly string IdentmediumDefektGelesenBestaetigen = "IdentmediumDefektGelesenBestaetigen";

    public static readonly string IdentmediumDefektMainHeading = "IdentmediumDefektMainHeading";

    public static readonly string IdentmediumDefektMarkierenEinsteckenHinweis = "IdentmediumDefektMarkierenEinsteckenHinweis";

    public static readonly string IdentmediumDefektMarkierenErfolgreichDlg = "IdentmediumDefektMarkierenErfolgreichDlg";

    public static readonly string IdentmediumDefektMarkierenFunktionsfaehigHinweis = "IdentmediumDefektMarkierenFunktionsfaehigHinweis";

    public static readonly string IdentmediumDefektMarkierenGesperrtHinweis = "IdentmediumDefektMarkierenGesperrtHinweis";

    public static readonly string IdentmediumDefektMarkierenHinweis = "IdentmediumDefektMarkierenHinweis";

    public static readonly string IdentmediumDefektMarkierenKopieHinweis = "IdentmediumDefektMarkierenKopieHinweis";

    public static readonly string IdentmediumDefektMarkierenNeutralisierenErfolgreichDlg = "IdentmediumDefektMarkierenNeutralisierenErfolgreichDlg";

    public static readonly string IdentmediumDefektMarkierenNeutralisierenHinweis = "IdentmediumDefektMarkierenNeutralisierenHinweis";

    public static readonly string IdentmediumDefektMarkierenRueckgaengigHinweis = "IdentmediumDefektMarkierenRueckgaengigHinweis";

    public static readonly string IdentmediumDefektMarkierenSperrenErfolgreichDlg = "IdentmediumDefektMarkierenSperrenErfolgreichDlg";

    public static readonly string IdentmediumDefektMarkierenSperrenHinweis = "IdentmediumDefektMarkierenSperrenHinweis";

    public static readonly string IdentmediumDefektNeutralisierenMainHeading = "IdentmediumDefektNeutralisierenMainHeading";

    public static readonly string IdentmediumDefektSperrenHinweis = "IdentmediumDefektSperrenHinweis";

    public static readonly string IdentmediumDefektSperrenMainHeading = "IdentmediumDefektSperrenMainHeading";

    /// <summary>
    /// This is the same 1–2 numbering with Info partners as the Funktionsfaehig series above.
    /// </summary>
    public static readonly string IdentmediumDefektSperrenRadio1 = "IdentmediumDefektSperrenRadio1";

    public static readonly string IdentmediumDefektSperrenRadio1Info = "IdentmediumDefektSperrenRadio1Info";

    public static readonly string IdentmediumDefektSperrenRadio2 = "IdentmediumDefektSperrenRadio2";

    public static readonly string IdentmediumDefektSperrenRadio2Info = "IdentmediumDefektSperrenRadio2Info";

    public static readonly string IdentmediumDefektSubHeading = "IdentmediumDefektSubHeading";

    public static readonly string IdentmediumFuerVirtuellesNetzwerkAktivieren = "IdentmediumFuerVirtuellesNetzwerkAktivieren";

    public static readonly string IdentmediumHinzufuegen = "IdentmediumHinzufuegen";

    public static readonly string IdentmediumIdHistorie = "IdentmediumIdHistorie";

    public static readonly string IdentmediumPraesentieren = "IdentmediumPraesentieren";

    public static readonly string IdentmediumPraesentierenHinweis = "IdentmediumPraesentierenHinweis";

    public static readonly string IdentmediumTransferAuswahlMainHeading = "IdentmediumTransferAuswahlMainHeading";

    public static readonly string IdentmediumTransferAuswahlSubHeading = "IdentmediumTransferAuswahlSubHeading";

    public static readonly string IdentmediumTransferMaxAnzahlBefehleDlg = "IdentmediumTransferMaxAnzahlBefehleDlg";

    public static readonly string IdentmediumTransferNaechsteSchritteMainHeading = "IdentmediumTransferNaechsteSchritteMainHeading";

    public static readonly string IdentmediumTransferNaechsteSchritteSubHeading = "IdentmediumTransferNaechsteSchritteSubHeading";

    public static readonly string IdentmediumTransferStepAuswahlHint = "IdentmediumTransferStepAuswahlHint";

    public static readonly string IdentmediumTransferStepAuswahlHinweis = "IdentmediumTransferStepAuswahlHinweis";

    public static readonly string IdentmediumTransferStepAuswahlInfo = "IdentmediumTransferStepAuswahlInfo";

    public static readonly string IdentmediumTransferStepNaechsteSchritteHinweis = "IdentmediumTransferStepNaechsteSchritteHinweis";

    public static readonly string IdentmediumTransferStepNaechsteSchritteText1 = "IdentmediumTransferStepNaechsteSchritteText1";

    public static readonly string IdentmediumTransferStepNaechsteSchritteText2 = "IdentmediumTransferStepNaechsteSchritteText2";

    public static readonly string IdentmediumUeberAufbuchleserSperren = "IdentmediumUeberAufbuchleserSperren";

    public static readonly string IdentmediumUeberAufbuchleserUndProgrammiergeraetSperren = "IdentmediumUeberAufbuchleserUndProgrammiergeraetSperren";

    public static readonly string IdentmediumUeberAufbuchleserUndProgrammiergeraetSperrenTooltip = "IdentmediumUeberAufbuchleserUndProgrammiergeraetSperrenTooltip";

    public static readonly string IdentmediumUpdateErfolgreich = "IdentmediumUpdateErfolgreich";

    public static readonly string IdentmediumViralSperren = "IdentmediumViralSperren";

    public static readonly string IdentmediumVonMandantenfremderPerson = "IdentmediumVonMandantenfremderPerson";

    public static readonly string IdentmediumXYConvertVnToVnGeneral = "IdentmediumXYConvertVnToVnGeneral";

    public static readonly string IdentmediumXYFuerVirtuellesNetzwerkAktivieren = "IdentmediumXYFuerVirtuellesNetzwerkAktivieren";

    public static readonly string IdentmediumZusaetzlichViralSperren = "IdentmediumZusaetzlichViralSperren";

    public static readonly string imAufbuchleser = "imAufbuchleser";

    public static readonly string ImBrowserOeffnen = "ImBrowserOeffnen";

    public static readonly string imBXP = "imBXP";

    public static readonly string imBXPFehler = "imBXPFehler";

    public static readonly string imDepot = "imDepot";

    public static readonly string Immer = "Immer";

    public static readonly string ImportACTDateiButtonLabel = "ImportACTDateiButtonLabel";

    public static readonly string ImportBDEDateiButtonLabel = "ImportBDEDateiButtonLabel";

    public static readonly string ImportFirmwareUpdateButtonLabel = "ImportFirmwareUpdateButtonLabel";

    public static readonly string ImportFunktionen = "ImportFunktionen";

    public static readonly string ImWizard = "ImWizard";

    public static readonly string inaktiv = "inaktiv";

    public static readonly string inAusfuehrung = "inAusfuehrung";

    public static readonly string indasDepotVerschieben = "indasDepotVerschieben";

    public static readonly string InDepotVerschieben = "InDepotVerschieben";

    /// <summary>
    /// This key differs from InDepotVerschieben above only in case. indasDepotVerschieben and
    /// InsDepotVerschieben are two more separate keys.
    /// </summary>
    public static readonly string inDepotVerschieben = "inDepotVerschieben";

    /// <summary>
    /// Inside L10n the simple name Index binds to this field, not to the System.Index type pulled
    /// in by using System.
    /// </summary>
    public static readonly string Index = "Index";

    public static readonly string IndexSuchen = "IndexSuchen";

    public static readonly string IndividualAuswahl = "IndividualAuswahl";

    public static readonly string Info = "Info";

    public static readonly string InfoLegende = "InfoLegende";

    public static readonly string Inhaltsverzeichnis = "Inhaltsverzeichnis";

    public static readonly string inkompatibel = "inkompatibel";

    public static readonly string InkompatibleBerechtigungen1 = "InkompatibleBerechtigungen1";

    public static readonly string InkompatibleBerechtigungen2 = "InkompatibleBerechtigungen2";

    public static readonly string InListen = "InListen";

    public static readonly string InParametern = "InParametern";

    public static readonly string InsDepotVerschieben = "InsDepotVerschieben";

    public static readonly string InstallationErfolgreich = "InstallationErfolgreich";

    public static readonly string InstallationFehlgeschlagen = "InstallationFehlgeschlagen";

    public static readonly string installieren = "installieren";

    public static readonly string InTabelleSuchen = "InTabelleSuchen";

    public static readonly string Internet = "Internet";

    public static readonly string Intervall = "Intervall";

    public static readonly string IntervallBis = "IntervallBis";

    public static readonly string IntervallVon = "IntervallVon";

    public static readonly string Intervallwertwochentage = "Intervallwertwochentage";

    public static readonly string Intervallwertzeit = "Intervallwertzeit";

    public static readonly string inUebertragung = "inUebertragung";

    /// <summary>
    /// VN is upper case here and in BulkSynchronisierungVNIdentmedien, but "Vn" in AnzahlVnBefehle
    /// and the ConvertToVn keys.
    /// </summary>
    public static readonly string inUebertragungVN = "inUebertragungVN";

    public static readonly string IOModul = "IOModul";

    public static readonly string IOModuleParameter = "IOModuleParameter";

    public static readonly string IP = "IP";

    /// <summary>
    /// The same hyphen rule applies: the key is "IP-Adresse". It is distinct from IPAdresse one
    /// line down, which has no separator at all.
    /// </summary>
    public static readonly string IP_Adresse = "IP-Adresse";

    public static readonly string IPAdresse = "IPAdresse";

    public static readonly string IPAdresseOderHostnameMitPort = "IPAdresseOderHostnameMitPort";

    public static readonly string IPv4 = "IPv4";

    public static readonly string IPv6 = "IPv6";

    public static readonly string isLoading = "isLoading";

    public static readonly string Italienisch = "Italienisch";

    public static readonly string Ja = "Ja";

    public static readonly string JetztAnlegen = "JetztAnlegen";

    public static readonly string JetztExportieren = "JetztExportieren";

    public static readonly string JetztFreigeben = "JetztFreigeben";

    public static readonly string JetztInstallieren = "JetztInstallieren";

    public static readonly string JetztSyncen = "JetztSyncen";

    public static readonly string JetztUebertragen = "JetztUebertragen";

    public static readonly string JetztUpdaten = "JetztUpdaten";

    public static readonly string Kalender = "Kalender";

    public static readonly string Karte = "Karte";

    public static readonly string Kategorie = "Kategorie";

    public static readonly string Keine = "Keine";

    /// <summary>
    /// This is the lowercase twin of Keine and a distinct key.
    /// </summary>
    public static readonly string keine = "keine";

    public static readonly string KeineBerechtigtenPersonenGefundenAktor = "KeineBerechtigtenPersonenGefundenAktor";

    public static readonly string KeineBerechtigtenPersonenGefundenGS = "KeineBerechtigtenPersonenGefundenGS";

    public static readonly string KeineBuchungImZeitraum = "KeineBuchungImZeitraum";

    public static readonly string KeineEmailErhalten = "KeineEmailErhalten";

    public static readonly string KeineErgebnisse = "KeineErgebnisse";

    public static readonly string keineIntervalle = "keineIntervalle";

    public static readonly string KeinemBenutzerZugeordnetInsDepot = "KeinemBenutzerZugeordnetInsDepot";

    public static readonly string KeineRechtePersonenSchliessmedien = "KeineRechtePersonenSchliessmedien";

    public static readonly string KeineRechteTuerenTuerkomponenten = "KeineRechteTuerenTuerkomponenten";

    public static readonly string KeineSchliessmedienAngelegt = "KeineSchliessmedienAngelegt";

    public static readonly string KeineSchliessmedienZuFilter = "KeineSchliessmedienZuFilter";

    public static readonly string keineTage = "keineTage";

    public static readonly string KeineTageAuswaehlen = "KeineTageAuswaehlen";

    public static readonly string KeineTuerkomponentenAngelegt = "KeineTuerkomponentenAngelegt";

    public static readonly string KeineTuerkomponentenZuFilter = "KeineTuerkomponentenZuFilter";

    public static readonly string KeineTuerkomponenteZugeordnet = "KeineTuerkomponenteZugeordnet";

    public static readonly string keineTuerkomponenteZugewiesen = "keineTuerkomponenteZugewiesen";

    public static readonly string KeineUnterstuetztenAenderungenAusgewaehlt = "KeineUnterstuetztenAenderungenAusgewaehlt";

    public static readonly string KeinSchliessmediumZugeordnet = "KeinSchliessmediumZugeordnet";

    public static readonly string keinSchliessmediumZugewiesen = "keinSchliessmediumZugewiesen";

    public static readonly string KeinUpdateVerfuegbar = "KeinUpdateVerfuegbar";

    public static readonly string keinVnBefehlFavorit = "keinVnBefehlFavorit";

    public static readonly string Kennung = "Kennung";

    public static readonly string KommenLeser = "KommenLeser";

    public static readonly string Kommunikationsgeraet = "Kommunikationsgeraet";

    public static readonly string KommunikationsgeraetAuswaehlen = "KommunikationsgeraetAuswaehlen";

    public static readonly string Kommunikationsgeraete = "Kommunikationsgeraete";

    /// <summary>
    /// This key ends in "Infotext" with a lowercase t, while most keys use InfoText, such as
    /// ExportInfoText.
    /// </summary>
    public static readonly string KommunikationsgeraetInfotext = "KommunikationsgeraetInfotext";

    public static readonly string KommunikationsgeraetNeuAnlegen = "KommunikationsgeraetNeuAnlegen";

    public static readonly string KommunikationsgeraetParameter = "KommunikationsgeraetParameter";

    public static readonly string KommunikationsgeraetXYAnlegen = "KommunikationsgeraetXYAnlegen";

    public static readonly string KommunikationsgeraetZuordnen = "KommunikationsgeraetZuordnen";

    public static readonly string Kommunikationsparameter = "Kommunikationsparameter";

    public static readonly string KomponentDateiBDEEinlesen = "KomponentDateiBDEEinlesen";

    public static readonly string KomponenteBetroffen = "KomponenteBetroffen";

    public static readonly string KomponentenAktualisieren = "KomponentenAktualisieren";

    public static readonly string KomponentenBetroffen = "KomponentenBetroffen";

    public static readonly string KomponentenDateiBDEImportieren = "KomponentenDateiBDEImportieren";

    public static readonly string KomponentenDateiBDEWurdeImportiert = "KomponentenDateiBDEWurdeImportiert";

    public static readonly string KomponentenIDsAnzeigen = "KomponentenIDsAnzeigen";

    public static readonly string Komponententyp = "Komponententyp";

    public static readonly string KomponententypenAnzeigen = "KomponententypenAnzeigen";

    public static readonly string KomponenteUpdateErfolgreich = "KomponenteUpdateErfolgreich";

    public static readonly string KomponenteUpdateOfflineBxpErfolgreich = "KomponenteUpdateOfflineBxpErfolgreich";

    public static readonly string Konfiguration = "Konfiguration";

    public static readonly string KonfigurationBearbeiten = "KonfigurationBearbeiten";

    public static readonly string KonfigurationLoeschen = "KonfigurationLoeschen";

    public static readonly string KonfigurationUebernehmen = "KonfigurationUebernehmen";

    public static readonly string Kontaktdaten = "Kontaktdaten";

    public static readonly string Kopie = "Kopie";

    public static readonly string KopieNichtImFilter = "KopieNichtImFilter";

    public static readonly string Kopieren = "Kopieren";

    public static readonly string Kostenstelle = "Kostenstelle";

    public static readonly string Kostenstellen = "Kostenstellen";

    public static readonly string Kundenservice = "Kundenservice";

    public static readonly string KundenserviceDlgText = "KundenserviceDlgText";

    public static readonly string Kurzbeschreibung = "Kurzbeschreibung";

    public static readonly string Kurzbezeichnung = "Kurzbezeichnung";

    public static readonly string Laengea = "Laengea";

    public static readonly string Laengeb = "Laengeb";

    public static readonly string Land = "Land";

    /// <summary>
    /// LDAP is upper case here, but "Ldap" in VerzeichnisDiensteNeuStepKonfigurationLdapHinweis.
    /// </summary>
    public static readonly string LDAPBenutzer = "LDAPBenutzer";

    public static readonly string LDAPVerbindungNeuDetails = "LDAPVerbindungNeuDetails";

    public static readonly string LDAPVerwenden = "LDAPVerwenden";

    public static readonly string LeeresFeldDlg = "LeeresFeldDlg";

    public static readonly string LeerFeldLabel = "LeerFeldLabel";

    public static readonly string LeerPlatzhalter = "LeerPlatzhalter";

    public static readonly string Legende = "Legende";

    public static readonly string LegendeAnzeigen = "LegendeAnzeigen";

    public static readonly string LetzteAenderung = "LetzteAenderung";

    public static readonly string LetzteAenderungParameter = "LetzteAenderungParameter";

    public static readonly string LetzteAnmeldung = "LetzteAnmeldung";

    public static readonly string LetzteAnmeldungDateTime = "LetzteAnmeldungDateTime";

    public static readonly string LetzteAufbuchung = "LetzteAufbuchung";

    public static readonly string LetzteBuchung = "LetzteBuchung";

    public static readonly string LetzterBatteriewechsel = "LetzterBatteriewechsel";

    public static readonly string LetzterKontakt = "LetzterKontakt";

    public static readonly string LetztesAkkuEreignis = "LetztesAkkuEreignis";

    public static readonly string LetzteSchliessberechtigung = "LetzteSchliessberechtigung";

    public static readonly string LetzteSchliessung = "LetzteSchliessung";

    public static readonly string LetztesEreignis = "LetztesEreignis";

    public static readonly string LetztesLesenVonEreignissen = "LetztesLesenVonEreignissen";

    public static readonly string LetzteViraleEntsperrung = "LetzteViraleEntsperrung";

    public static readonly string LetzteViraleSperrung = "LetzteViraleSperrung";

    public static readonly string LightweightDirectoryAccessProtokoll = "LightweightDirectoryAccessProtokoll";

    public static readonly string LightweightDirectoryAccessProtokollInfo = "LightweightDirectoryAccessProtokollInfo";

    public static readonly string LinkKopiert = "LinkKopiert";

    public static readonly string Liste = "Liste";

    public static readonly string LiveModusAn = "LiveModusAn";

    public static readonly string LiveModusAus = "LiveModusAus";

    public static readonly string LiveModusTooltip = "LiveModusTooltip";

    public static readonly string Lizenz = "Lizenz";

    public static readonly string LizenzAdvanced = "LizenzAdvanced";

    public static readonly string LizenzBasic = "LizenzBasic";

    public static readonly string Lizenzkey = "Lizenzkey";

    public static readonly string LizenzKeyZusatzSubTitle = "LizenzKeyZusatzSubTitle";

    public static readonly string LizenzKeyZusatzTitle = "LizenzKeyZusatzTitle";

    public static readonly string LizenzProfessional = "LizenzProfessional";

    public static readonly string Lizenzschluessel = "Lizenzschluessel";

    public static readonly string LizenzschluesselEingeben = "LizenzschluesselEingeben";

    public static readonly string LizenzschluesselUebermitteln = "LizenzschluesselUebermitteln";

    public static readonly string LizenzUndZusatzmodule = "LizenzUndZusatzmodule";

    public static readonly string LizenzUpgrade = "LizenzUpgrade";

    public static readonly string LizenzUpgradeLink = "LizenzUpgradeLink";

    public static readonly string LizenzUpgradeText = "LizenzUpgradeText";

    public static readonly string Loeschdatum = "Loeschdatum";

    public static readonly string Loeschen = "Loeschen";

    /// <summary>
    /// This is the lowercase twin of Loeschen and a distinct key.
    /// </summary>
    public static readonly string loeschen = "loeschen";

    /// <summary>
    /// Login46Augen, Login4Augen and Login6Augen are three independent keys, as are the 46 variants
    /// Benutzer46AugenHinweis and Benutzergruppe46AugenHinweis.
    /// </summary>
    public static readonly string Login46Augen = "Login46Augen";

    public static readonly string Login46AugenFalscheBenutzergruppe = "Login46AugenFalscheBenutzergruppe";

    public static readonly string Login4Augen = "Login4Augen";

    public static readonly string Login6Augen = "Login6Augen";

    public static readonly string LoginBenutzerGesperrt = "LoginBenutzerGesperrt";

    public static readonly string LoginTokenInvalid = "LoginTokenInvalid";

    public static readonly string LogoBlueControlAdvanced = "LogoBlueControlAdvanced";

    public static readonly string LogoBlueControlBasic = "LogoBlueControlBasic";

    public static readonly string LogoBlueControlUltimate = "LogoBlueControlUltimate";

    public static readonly string LogoBlueEvo = "LogoBlueEvo";

    public static readonly string LogoText = "LogoText";

    public static readonly string Logout = "Logout";

    public static readonly string Lokal = "Lokal";

    public static readonly string LokaleGeraete = "LokaleGeraete";

    public static readonly string LokaleProtokollierung = "LokaleProtokollierung";

    public static readonly string LokalerBefehl = "LokalerBefehl";

    public static readonly string LokalesProgrammiergeraet = "LokalesProgrammiergeraet";

    public static readonly string MacAdresse = "MacAdresse";

    public static readonly string MailAdresseInkorrekt = "MailAdresseInkorrekt";

    public static readonly string MailEncryption = "MailEncryption";

    public static readonly string MailHost = "MailHost";

    public static readonly string MailHostMussAngegebenWerden = "MailHostMussAngegebenWerden";

    public static readonly string MailPassword = "MailPassword";

    public static readonly string MailPasswortMussAngegebenWerden = "MailPasswortMussAngegebenWerden";

    public static readonly string MailPort = "MailPort";

    public static readonly string MailPortMussAngegebenWerden = "MailPortMussAngegebenWerden";

    public static readonly string MailSprache = "MailSprache";

    public static readonly string MailSpracheInfo = "MailSpracheInfo";

    public static readonly string MailUsername = "MailUsername";

    public static readonly string MailVerschluesselungMussAngegebenWerden = "MailVerschluesselungMussAngegebenWerden";

    public static readonly string Mandant = "Mandant";

    public static readonly string MandantenfremdePerson = "MandantenfremdePerson";

    public static readonly string MandantenfremdeTuer = "MandantenfremdeTuer";

    public static readonly string Mandantenprofil = "Mandantenprofil";

    public static readonly string MandantenprofilAnlegen = "MandantenprofilAnlegen";

    public static readonly string MandantenprofilBearbeiten = "MandantenprofilBearbeiten";

    public static readonly string Mandantenprofile = "Mandantenprofile";

    public static readonly string MandantenprofileFilterKomplex = "MandantenprofileFilterKomplex";

    public static readonly string MandantenprofilEntfernen = "MandantenprofilEntfernen";

    public static readonly string MandantenprofilEntfernenErrorInUse = "MandantenprofilEntfernenErrorInUse";

    public static readonly string MandantenprofilEntfernenText = "MandantenprofilEntfernenText";

    public static readonly string MandantenprofilParameter = "MandantenprofilParameter";

    public static readonly string MandantenprofilXYAnlegen = "MandantenprofilXYAnlegen";

    public static readonly string Maske = "Maske";

    public static readonly string MassEditDuplicateError = "MassEditDuplicateError";

    public static readonly string MatrixCellClickIdentmediumAbgelaufen = "MatrixCellClickIdentmediumAbgelaufen";

    public static readonly string MatrixEntsperrenAenderungen = "MatrixEntsperrenAenderungen";

    public static readonly string MatrixEntsperrungUnterwegs = "MatrixEntsperrungUnterwegs";

    public static readonly string MatrixErweiterteEinstellungenTooltip = "MatrixErweiterteEinstellungenTooltip";

    public static readonly string MatrixFilterAktiv = "MatrixFilterAktiv";

    public static readonly string MatrixFilterInvisibleChangedFlags = "MatrixFilterInvisibleChangedFlags";

    public static readonly string MatrixGSBNoeditEmaAktor = "MatrixGSBNoeditEmaAktor";

    public static readonly string MatrixGSBNoeditOnline = "MatrixGSBNoeditOnline";

    public static readonly string MatrixGSBNoeditRechte = "MatrixGSBNoeditRechte";

    public static readonly string MatrixGSNoeditEmaAktor = "MatrixGSNoeditEmaAktor";

    public static readonly string MatrixGSNoeditMandant = "MatrixGSNoeditMandant";

    public static readonly string MatrixGSNoeditOnline = "MatrixGSNoeditOnline";

    public static readonly string MatrixGSNoeditRechte = "MatrixGSNoeditRechte";

    public static readonly string MatrixGSTKNoedit = "MatrixGSTKNoedit";

    public static readonly string MatrixMandantenprofilAuswaehlen = "MatrixMandantenprofilAuswaehlen";

    public static readonly string MatrixMandantenprofilAuswaehlenHinweis = "MatrixMandantenprofilAuswaehlenHinweis";

    public static readonly string MatrixMaximierenTooltip = "MatrixMaximierenTooltip";

    public static readonly string MatrixMinimierenTooltip = "MatrixMinimierenTooltip";

    public static readonly string MatrixOnlineOfflineTKGemischtText1 = "MatrixOnlineOfflineTKGemischtText1";

    public static readonly string MatrixOnlineOfflineTKGemischtText2 = "MatrixOnlineOfflineTKGemischtText2";

    public static readonly string MatrixSMDefekt = "MatrixSMDefekt";

    public static readonly string MatrixSMDepot = "MatrixSMDepot";

    public static readonly string MatrixSMGesperrt = "MatrixSMGesperrt";

    public static readonly string MatrixSMHotel = "MatrixSMHotel";

    public static readonly string MatrixSMNoedit = "MatrixSMNoedit";

    public static readonly string MatrixSMNoeditEinzel = "MatrixSMNoeditEinzel";

    public static readonly string MatrixSMNoeditGSMandantenprofil = "MatrixSMNoeditGSMandantenprofil";

    public static readonly string MatrixSMNoeditGSOhneTKs = "MatrixSMNoeditGSOhneTKs";

    public static readonly string MatrixSMNoeditRechte = "MatrixSMNoeditRechte";

    public static readonly string MatrixSMNoeditSperr = "MatrixSMNoeditSperr";

    public static readonly string MatrixSMNoeditTK = "MatrixSMNoeditTK";

    public static readonly string MatrixSpeichernDlg = "MatrixSpeichernDlg";

    public static readonly string MatrixSperrenAenderungen = "MatrixSperrenAenderungen";

    public static readonly string MatrixSperrungUnterwegs = "MatrixSperrungUnterwegs";

    public static readonly string MatrixTKDefekt = "MatrixTKDefekt";

    public static readonly string MatrixTKDepot = "MatrixTKDepot";

    public static readonly string maxAnzahlEinzelschliessungen = "maxAnzahlEinzelschliessungen";

    public static readonly string maxAnzahlGruppenschliessungen = "maxAnzahlGruppenschliessungen";

    public static readonly string MaximaleAnzahl = "MaximaleAnzahl";

    public static readonly string MaximaleFehlversuche = "MaximaleFehlversuche";

    public static readonly string MaximaleFehlversuchePincodeInfo = "MaximaleFehlversuchePincodeInfo";

    public static readonly string MaximaleRelativeZeitWurdeAngepasst = "MaximaleRelativeZeitWurdeAngepasst";

    public static readonly string Maximallaenge = "Maximallaenge";

    public static readonly string Maximalwert = "Maximalwert";

    public static readonly string MaxOfflineTage = "MaxOfflineTage";

    public static readonly string MehrDatenVorhanden = "MehrDatenVorhanden";

    public static readonly string Meldung = "Meldung";

    public static readonly string Meldungen = "Meldungen";

    public static readonly string Meldungsgruppe = "Meldungsgruppe";

    public static readonly string MessageHotline = "MessageHotline";

    public static readonly string Mi = "Mi";

    public static readonly string MicrosoftEntraId = "MicrosoftEntraId";

    public static readonly string MicrosoftEntraIdInfo = "MicrosoftEntraIdInfo";

    public static readonly string MiddlewareAblaufdatumHinweis = "MiddlewareAblaufdatumHinweis";

    public static readonly string MiddlewareAktivieren = "MiddlewareAktivieren";

    public static readonly string MiddlewareDeaktivieren = "MiddlewareDeaktivieren";

    public static readonly string MiddlewareEntfernen = "MiddlewareEntfernen";

    public static readonly string MiddlewareNutzer = "MiddlewareNutzer";

    public static readonly string MiddlewareNutzerInfo = "MiddlewareNutzerInfo";

    public static readonly string MiddlewareSecurityInfo = "MiddlewareSecurityInfo";

    public static readonly string MiddlewareZugaenge = "MiddlewareZugaenge";

    public static readonly string MiddlewareZugang = "MiddlewareZugang";

    public static readonly string MiddlewareZugangAnlegen = "MiddlewareZugangAnlegen";

    public static readonly string MiddlewareZugangBenutzerGesperrtHinweis = "MiddlewareZugangBenutzerGesperrtHinweis";

    public static readonly string MiddlewareZugangEntfernen = "MiddlewareZugangEntfernen";

    public static readonly string MiddlewareZugangEntfernenText = "MiddlewareZugangEntfernenText";

    public static readonly string MiddlewareZugangErstelltText1 = "MiddlewareZugangErstelltText1";

    public static readonly string MiddlewareZugangErstelltText2 = "MiddlewareZugangErstelltText2";

    public static readonly string MiddlewareZugangParameter = "MiddlewareZugangParameter";

    public static readonly string MiddlewareZugangXYAnlegen = "MiddlewareZugangXYAnlegen";

    public static readonly string MiddlewareZugriffeInfo = "MiddlewareZugriffeInfo";

    public static readonly string Minimallaenge = "Minimallaenge";

    public static readonly string Minimalwert = "Minimalwert";

    public static readonly string MinimalwertDlg = "MinimalwertDlg";

    public static readonly string MinPasswortLaenge = "MinPasswortLaenge";

    public static readonly string MinPasswortLaengeMussAngegebenWerden = "MinPasswortLaengeMussAngegebenWerden";

    public static readonly string MitPinSichern = "MitPinSichern";

    public static readonly string MitPruefungZeitlicherGueltigkeit = "MitPruefungZeitlicherGueltigkeit";

    public static readonly string MitSmartphoneScannen = "MitSmartphoneScannen";

    public static readonly string Mittwoch = "Mittwoch";

    public static readonly string Mo = "Mo";

    public static readonly string Modul = "Modul";

    public static readonly string ModusAuswaehlen = "ModusAuswaehlen";

    public static readonly string Moebelschloss = "Moebelschloss";

    public static readonly string MoeglicheUrsachen = "MoeglicheUrsachen";

    public static readonly string Montag = "Montag";

    public static readonly string Motoreinheit = "Motoreinheit";

    public static readonly string mussEindeutigSein = "mussEindeutigSein";

    public static readonly string mussEindeutigSeinMandant = "mussEindeutigSeinMandant";

    public static readonly string MussZahlSein = "MussZahlSein";

    public static readonly string NachlaufzeitMussAngegebenWerden = "NachlaufzeitMussAngegebenWerden";

    public static readonly string Nachname = "Nachname";

    public static readonly string NaechsteSchritte = "NaechsteSchritte";

    public static readonly string Name = "Name";

    public static readonly string NameBezeichnungAnzeigen = "NameBezeichnungAnzeigen";

    public static readonly string NameKurz = "NameKurz";

    public static readonly string Negativschliessung = "Negativschliessung";

    public static readonly string Nein = "Nein";

    public static readonly string NetzwerkHostname = "NetzwerkHostname";

    public static readonly string Netzwerkname = "Netzwerkname";

    public static readonly string NetzwerkParameter = "NetzwerkParameter";

    public static readonly string neu = "neu";

    public static readonly string NeuAnlegen = "NeuAnlegen";

    public static readonly string NeuesFeldmapping = "NeuesFeldmapping";

    public static readonly string NeuesGeraetKoppeln = "NeuesGeraetKoppeln";

    public static readonly string NeuesPasswort = "NeuesPasswort";

    public static readonly string NeuesPasswortMussAndersSein = "NeuesPasswortMussAndersSein";

    public static readonly string NeuesPasswortVergeben = "NeuesPasswortVergeben";

    public static readonly string NeueVerzeichnisDienstVerbindung = "NeueVerzeichnisDienstVerbindung";

    public static readonly string NeueZimmerkarteErstellen = "NeueZimmerkarteErstellen";

    public static readonly string NeuGenerieren = "NeuGenerieren";

    public static readonly string Neutralisieren = "Neutralisieren";

    /// <summary>
    /// This is the lowercase twin of Neutralisieren and a distinct key.
    /// </summary>
    public static readonly string neutralisieren = "neutralisieren";

    public static readonly string NeutralisierenUndInDepot = "NeutralisierenUndInDepot";

    public static readonly string NewVersionAvailable = "NewVersionAvailable";

    /// <summary>
    /// The underscore stands for the hyphen in the key "nicht-berechtigt", and the two nicht_
    /// members below follow the same rule. NichtBerechtigt further down is a separate key without
    /// the hyphen.
    /// </summary>
    public static readonly string nicht_berechtigt = "nicht-berechtigt";

    public static readonly string nicht_defekt = "nicht-defekt";

    public static readonly string nicht_geloescht = "nicht-geloescht";

    public static readonly string NichtAnzeigen = "NichtAnzeigen";

    /// <summary>
    /// This key is unrelated to "nicht-berechtigt" above; the two differ by the hyphen and the case
    /// of the n.
    /// </summary>
    public static readonly string NichtBerechtigt = "NichtBerechtigt";

    public static readonly string NichtGefunden = "NichtGefunden";

    public static readonly string nichtGesperrt = "nichtGesperrt";

    public static readonly string nichtImDepot = "nichtImDepot";

    public static readonly string Nie = "Nie";

    public static readonly string Niederlaendisch = "Niederlaendisch";

    public static readonly string nieGeschlossen = "nieGeschlossen";

    public static readonly string noReplacementComponentsAvailable = "noReplacementComponentsAvailable";

    public static readonly string NormallyClosed = "NormallyClosed";

    public static readonly string NormallyOpen = "NormallyOpen";

    public static readonly string NotFoundError = "NotFoundError";

    public static readonly string Notizen = "Notizen";

    public static readonly string Nr = "Nr";

    public static readonly string Nummer = "Nummer";

    public static readonly string NurBerechtigt = "NurBerechtigt";

    public static readonly string NurBerechtigteAktoren = "NurBerechtigteAktoren";

    public static readonly string NurBerechtigteIdentmedien = "NurBerechtigteIdentmedien";

    public static readonly string NurBerechtigtFilter = "NurBerechtigtFilter";

    public static readonly string NurBerechtigtIdentmedienInfo = "NurBerechtigtIdentmedienInfo";

    public static readonly string NurBerechtigtTuerkomponentenInfo = "NurBerechtigtTuerkomponentenInfo";

    public static readonly string NurFuerOnlineKomponenten = "NurFuerOnlineKomponenten";

    public static readonly string NurKomponentenImDepotMitBauform = "NurKomponentenImDepotMitBauform";

    public static readonly string NurMitUnterstuetztenAenderungenFortfahren = "NurMitUnterstuetztenAenderungenFortfahren";

    public static readonly string NurOnline = "NurOnline";

    public static readonly string NurOnlineInfoText = "NurOnlineInfoText";

    public static readonly string Nutzerschluessel = "Nutzerschluessel";

    public static readonly string NXPId = "NXPId";

    public static readonly string Objektart = "Objektart";

    public static readonly string oder = "oder";

    public static readonly string Offen = "Offen";

    /// <summary>
    /// This is the lowercase twin of Offen. offenVN, one line down, has no upper case form.
    /// </summary>
    public static readonly string offen = "offen";

    public static readonly string offenVN = "offenVN";

    public static readonly string Offline = "Offline";

    /// <summary>
    /// This is the lowercase twin of Offline and a distinct key.
    /// </summary>
    public static readonly string offline = "offline";

    public static readonly string Offlineleser = "Offlineleser";

    public static readonly string OfflineTuerkomponente = "OfflineTuerkomponente";

    public static readonly string OfflineTuerkomponenteAnlage = "OfflineTuerkomponenteAnlage";

    public static readonly string OfflineTuerkomponenten = "OfflineTuerkomponenten";

    public static readonly string Offlinezeit = "Offlinezeit";

    public static readonly string OfflinezeitAufbuchleserFestlegen = "OfflinezeitAufbuchleserFestlegen";

    public static readonly string OfflinezeitInfo = "OfflinezeitInfo";

    public static readonly string Ohne = "Ohne";

    public static readonly string ohneAbteilung = "ohneAbteilung";

    public static readonly string OhnePruefungZeitlicherGueltigkeit = "OhnePruefungZeitlicherGueltigkeit";

    public static readonly string OhneSpeichernVerlassen = "OhneSpeichernVerlassen";

    public static readonly string ohneUnternehmen = "ohneUnternehmen";

    public static readonly string OK = "OK";

    /// <summary>
    /// This key differs from OK above only in the case of the k, and both exist.
    /// </summary>
    public static readonly string Ok = "Ok";

    public static readonly string Online = "Online";

    /// <summary>
    /// This is the lowercase twin of Online and a distinct key.
    /// </summary>
    public static readonly string online = "online";

    public static readonly string OnlineKommunikationAktiv = "OnlineKommunikationAktiv";

    public static readonly string OnlineKommunikationAktivInfo = "OnlineKommunikationAktivInfo";

    public static readonly string OnlineKomponenteAnlageText = "OnlineKomponenteAnlageText";

    public static readonly string OnlineKomponenteZuordnenText = "OnlineKomponenteZuordnenText";

    public static readonly string Onlineleser = "Onlineleser";

    public static readonly string OnlineLeserAnlage = "OnlineLeserAnlage";

    public static readonly string OnlineleserEinfuegenOnlineHint = "OnlineleserEinfuegenOnlineHint";

    public static readonly string OnlineleserMitAllenRechtenKopierenHinweisAktor2Berechtigungen = "OnlineleserMitAllenRechtenKopierenHinweisAktor2Berechtigungen";

    public static readonly string OnlineleserZuordnen = "OnlineleserZuordnen";

    public static readonly string OnlineTuerkomponente = "OnlineTuerkomponente";

    public static readonly string OnlineTuerkomponenteAktivieren = "OnlineTuerkomponenteAktivieren";

    public static readonly string OnlineTuerkomponenteAktivierenHint = "OnlineTuerkomponenteAktivierenHint";

    public static readonly string OnlineTuerkomponenteDeaktivieren = "OnlineTuerkomponenteDeaktivieren";

    public static readonly string OnlineTuerkomponenten = "OnlineTuerkomponenten";

    public static readonly string OnlineTuerkomponenteNeuAnlegen = "OnlineTuerkomponenteNeuAnlegen";

    public static readonly string OnlineTuerkomponenteNeuAnlegenKopie = "OnlineTuerkomponenteNeuAnlegenKopie";

    public static readonly string OnlineTuerkomponenteXYWiederHerstellen = "OnlineTuerkomponenteXYWiederHerstellen";

    public static readonly string OnlineTuerkomponenteZuordnenHeading = "OnlineTuerkomponenteZuordnenHeading";

    public static readonly string OptimiereIntervalle = "OptimiereIntervalle";

    public static readonly string OptionaleDatenfelder = "OptionaleDatenfelder";

    public static readonly string Organisationseinheiten = "Organisationseinheiten";

    public static readonly string OrgeinheitAnlegen = "OrgeinheitAnlegen";

    public static readonly string OrgeinheitAnlegenParams = "OrgeinheitAnlegenParams";

    public static readonly string OrgeinheitInVerwendung = "OrgeinheitInVerwendung";

    public static readonly string OrgeinheitLoeschen = "OrgeinheitLoeschen";

    public static readonly string OverlapExceptionInfoText = "OverlapExceptionInfoText";

    /// <summary>
    /// The _Plural suffix keeps the underscore in the key. Parameter_Plural and
    /// ParameterBearbeiten_Plural follow the same form.
    /// </summary>
    public static readonly string ParameterAnzeigen_Plural = "ParameterAnzeigen_Plural";

    public static readonly string ParameterBearbeiten_Plural = "ParameterBearbeiten_Plural";

    public static readonly string ParameterDauerfreigabe = "ParameterDauerfreigabe";

    public static readonly string ParameterEinbruchmeldeanlage = "ParameterEinbruchmeldeanlage";

    public static readonly string Parameter_Plural = "Parameter_Plural";

    public static readonly string PassiverSchluesselAnPassivemZylinder = "PassiverSchluesselAnPassivemZylinder";

    public static readonly string PassivZylinder = "PassivZylinder";

    public static readonly string Passwort = "Passwort";

    public static readonly string PasswortAendern = "PasswortAendern";

    public static readonly string PasswortEingabe = "PasswortEingabe";

    public static readonly string PasswortEingeben = "PasswortEingeben";

    public static readonly string PasswortErfolgreichGeaendert = "PasswortErfolgreichGeaendert";

    public static readonly string PasswortGrossKlein = "PasswortGrossKlein";

    public static readonly string PasswortKonnteNichtGeaendertWerden = "PasswortKonnteNichtGeaendertWerden";

    public static readonly string PasswortNichtZurueckgesetzt = "PasswortNichtZurueckgesetzt";

    public static readonly string PasswortPolicyGrossbuchstabe = "PasswortPolicyGrossbuchstabe";

    public static readonly string PasswortPolicyKleinbuchstabe = "PasswortPolicyKleinbuchstabe";

    public static readonly string PasswortPolicyMinZeichen = "PasswortPolicyMinZeichen";

    public static readonly string PasswortPolicySonderzeichen = "PasswortPolicySonderzeichen";

    public static readonly string PasswortPolicyZiffer = "PasswortPolicyZiffer";

    public static readonly string Passwortsicherheit = "Passwortsicherheit";

    public static readonly string PasswortSonderzeichen = "PasswortSonderzeichen";

    public static readonly string PasswortVergessen = "PasswortVergessen";

    public static readonly string PasswortVergessenEmailGeschickt = "PasswortVergessenEmailGeschickt";

    public static readonly string PasswortVergessenHinweis = "PasswortVergessenHinweis";

    public static readonly string PasswortVergessenInfo = "PasswortVergessenInfo";

    public static readonly string PasswortZiffer = "PasswortZiffer";

    public static readonly string PasswortZuruecksetzen = "PasswortZuruecksetzen";

    public static readonly string PasswortZuruecksetzenHinweis = "PasswortZuruecksetzenHinweis";

    public static readonly string PdfExport = "PdfExport";

    public static readonly string PersoenlicheDatenLoeschen = "PersoenlicheDatenLoeschen";

    public static readonly string Person = "Person";

    public static readonly string Personalnummer = "Personalnummer";

    public static readonly string PersonalnummerBereitsVorhanden = "PersonalnummerBereitsVorhanden";

    public static readonly string PersonalnummerShort = "PersonalnummerShort";

    public static readonly string PersonAnlegen = "PersonAnlegen";

    public static readonly string PersonAnlegenUndSchliessmediumZuweisen = "PersonAnlegenUndSchliessmediumZuweisen";

    /// <summary>
    /// PersonAnlegen_Params has an underscore, but PersonLoeschenParams and TuerAnlegenParams do
    /// not. The separator must be copied key by key.
    /// </summary>
    public static readonly string PersonAnlegen_Params = "PersonAnlegen_Params";

    public static readonly string PersonAnlegen_Params_Erfolg = "PersonAnlegen_Params_Erfolg";

    public static readonly string PersonAnlegen_Schliessmedium = "PersonAnlegen_Schliessmedium";

    public static readonly string PersonAuswaehlen = "PersonAuswaehlen";

    public static readonly string PersonBereitsFuerLoeschen = "PersonBereitsFuerLoeschen";

    public static readonly string Personen = "Personen";

    public static readonly string Personenart = "Personenart";

    public static readonly string PersonenAuswaehlen = "PersonenAuswaehlen";

    public static readonly string PersonenBerechtigen = "PersonenBerechtigen";

    public static readonly string PersonenbezogeneDaten = "PersonenbezogeneDaten";

    public static readonly string PersonenBuchungen = "PersonenBuchungen";

    public static readonly string PersonenDetailsAnzeigen = "PersonenDetailsAnzeigen";

    public static readonly string PersonenEntfernen = "PersonenEntfernen";

    public static readonly string PersonenEntfernenAnzahl = "PersonenEntfernenAnzahl";

    public static readonly string PersonenEntfernenErfolgreich = "PersonenEntfernenErfolgreich";

    public static readonly string PersonenEntfernenFehlgeschlagen = "PersonenEntfernenFehlgeschlagen";

    public static readonly string PersonenEntfernenFrage = "PersonenEntfernenFrage";

    public static readonly string PersonenEntfernenResultat = "PersonenEntfernenResultat";

    public static readonly string PersonenEntfernenTeilweiseErfolg = "PersonenEntfernenTeilweiseErfolg";

    public static readonly string PersonenMassEditHinweis = "PersonenMassEditHinweis";

    public static readonly string PersonenMassEditSubHeading = "PersonenMassEditSubHeading";

    public static readonly string PersonenMaximumAnlage = "PersonenMaximumAnlage";

    public static readonly string PersonEntfernen = "PersonEntfernen";

    public static readonly string PersonenZuordnen = "PersonenZuordnen";

    public static readonly string PersonKopieren = "PersonKopieren";

    public static readonly string PersonKopierenOffeneAenderungen = "PersonKopierenOffeneAenderungen";

    public static readonly string PersonLoeschen = "PersonLoeschen";

    public static readonly string PersonLoeschenNochSchliessmedienZugeordnet = "PersonLoeschenNochSchliessmedienZugeordnet";

    public static readonly string PersonLoeschenParams = "PersonLoeschenParams";

    public static readonly string PersonLoeschenParamsBestaetigen = "PersonLoeschenParamsBestaetigen";

    public static readonly string PersonLoeschenParamsErfolg = "PersonLoeschenParamsErfolg";

    public static readonly string PersonLoeschenSchliessmediumGelockt = "PersonLoeschenSchliessmediumGelockt";

    /// <summary>
    /// PersonReserve has Datum, Text and Wertemenge keys. TuerReserve has only Text and Wertemenge.
    /// </summary>
    public static readonly string PersonReserveDatum = "PersonReserveDatum";

    public static readonly string PersonReserveText = "PersonReserveText";

    public static readonly string PersonReserveWertemenge = "PersonReserveWertemenge";

    public static readonly string PersonSchliessmediumZuordnen = "PersonSchliessmediumZuordnen";

    public static readonly string PersonSchliessmediumZuweisen = "PersonSchliessmediumZuweisen";

    public static readonly string PersonXYSchliessmediumZuordnen = "PersonXYSchliessmediumZuordnen";

    public static readonly string PersonZuordnen = "PersonZuordnen";

    public static readonly string PersonZuordnungEntfernenUndInsDepotVerschieben = "PersonZuordnungEntfernenUndInsDepotVerschieben";

    public static readonly string PflichtDatenfelder = "PflichtDatenfelder";

    public static readonly string Pflichtfeld = "Pflichtfeld";

    public static readonly string Pin = "Pin";

    public static readonly string PinAktiv = "PinAktiv";

    public static readonly string PinCode = "PinCode";

    public static readonly string PinCodeAbsicherung = "PinCodeAbsicherung";

    public static readonly string PinCodeAbsicherungInfo = "PinCodeAbsicherungInfo";

    public static readonly string PinCodeChanged = "PinCodeChanged";

    public static readonly string PinCodeCheck = "PinCodeCheck";

    public static readonly string PinCodeFunktionAktivieren = "PinCodeFunktionAktivieren";

    public static readonly string PinCodeFunktionAktivierenInfo = "PinCodeFunktionAktivierenInfo";

    /// <summary>
    /// This info panel series is numbered 1 to 6.
    /// </summary>
    public static readonly string PincodeFWUpdateInfoPanelText1 = "PincodeFWUpdateInfoPanelText1";

    public static readonly string PincodeFWUpdateInfoPanelText2 = "PincodeFWUpdateInfoPanelText2";

    public static readonly string PincodeFWUpdateInfoPanelText3 = "PincodeFWUpdateInfoPanelText3";

    public static readonly string PincodeFWUpdateInfoPanelText4 = "PincodeFWUpdateInfoPanelText4";

    public static readonly string PincodeFWUpdateInfoPanelText5 = "PincodeFWUpdateInfoPanelText5";

    public static readonly string PincodeFWUpdateInfoPanelText6 = "PincodeFWUpdateInfoPanelText6";

    public static readonly string PinCodeLocked = "PinCodeLocked";

    public static readonly string PinCodeResetWurdeAngefordert = "PinCodeResetWurdeAngefordert";

    public static readonly string PinCodeTastaturTypAlphanumerisch = "PinCodeTastaturTypAlphanumerisch";

    public static readonly string PinCodeTastaturTypNumerisch = "PinCodeTastaturTypNumerisch";

    public static readonly string PinCodeTastenAnordnungFest = "PinCodeTastenAnordnungFest";

    public static readonly string PinCodeTastenAnordnungZufall = "PinCodeTastenAnordnungZufall";

    public static readonly string PinCodeZuruecksetzen = "PinCodeZuruecksetzen";

    /// <summary>
    /// PinCodeZuruecksetzen and this key differ in the case of the c, so appending "Dialog" to the
    /// former does not give this key.
    /// </summary>
    public static readonly string PincodeZuruecksetzenDialog = "PincodeZuruecksetzenDialog";

    public static readonly string PINEigenschaften = "PINEigenschaften";

    /// <summary>
    /// PIN is all caps here and in PINTerminal, "Pin" in PinAktiv and PinCode, and "Pincode" in the
    /// PincodeFWUpdateInfoPanelText series.
    /// </summary>
    public static readonly string PINLaenge = "PINLaenge";

    public static readonly string PINLaengeInfo = "PINLaengeInfo";

    public static readonly string PINResetRequested = "PINResetRequested";

    /// <summary>
    /// This key differs from PINResetRequested above only in the case of IN, and both exist.
    /// </summary>
    public static readonly string PinResetRequested = "PinResetRequested";

    public static readonly string PINTerminal = "PINTerminal";

    public static readonly string PINTerminalAngebunden = "PINTerminalAngebunden";

    public static readonly string PINTerminalAngebundenInfo = "PINTerminalAngebundenInfo";

    public static readonly string PlaceholderAktuellesPasswort = "PlaceholderAktuellesPasswort";

    public static readonly string PlaceholderNeuesPasswort = "PlaceholderNeuesPasswort";

    public static readonly string PlaceholderWiederholungPasswort = "PlaceholderWiederholungPasswort";

    public static readonly string PlusEineNacht = "PlusEineNacht";

    public static readonly string PlusEineWoche = "PlusEineWoche";

    public static readonly string PlusZweiNaechte = "PlusZweiNaechte";

    public static readonly string Polnisch = "Polnisch";

    public static readonly string Port = "Port";

    /// <summary>
    /// The Info and Label suffixes follow an underscore, which is part of both keys.
    /// </summary>
    public static readonly string PoweradapterschliessungOhneUhrzeitpruefung_Info = "PoweradapterschliessungOhneUhrzeitpruefung_Info";

    public static readonly string PoweradapterschliessungOhneUhrzeitpruefung_Label = "PoweradapterschliessungOhneUhrzeitpruefung_Label";

    public static readonly string PowerSearchHint = "PowerSearchHint";

    public static readonly string Praesenzberechtigung = "Praesenzberechtigung";

    public static readonly string Praesenzzeit = "Praesenzzeit";

    public static readonly string PraesenzzeitInfo = "PraesenzzeitInfo";

    public static readonly string PraesenzzeitMussAngegebenWerden = "PraesenzzeitMussAngegebenWerden";

    /// <summary>
    /// PresharedKey and PresharedKeyIdentity use a lowercase s, while PreSharedKeyGeneriert,
    /// PreSharedKeyKopiert and PreSharedKeySecret use an upper case S.
    /// </summary>
    public static readonly string PresharedKey = "PresharedKey";

    public static readonly string PreSharedKeyGeneriert = "PreSharedKeyGeneriert";

    public static readonly string PresharedKeyIdentity = "PresharedKeyIdentity";

    public static readonly string PreSharedKeyKopiert = "PreSharedKeyKopiert";

    public static readonly string PreSharedKeySecret = "PreSharedKeySecret";

    public static readonly string PreSharedKeySecretInfo = "PreSharedKeySecretInfo";

    public static readonly string Produktname = "Produktname";

    public static readonly string Programmieradapter = "Programmieradapter";

    public static readonly string ProgrammierAdapterLoeschen = "ProgrammierAdapterLoeschen";

    public static readonly string ProgrammieradapterUpdaten = "ProgrammieradapterUpdaten";

    public static readonly string ProgrammieradapterUpdatenHinweis = "ProgrammieradapterUpdatenHinweis";

    public static readonly string ProgrammieradapterVerbinden = "ProgrammieradapterVerbinden";

    public static readonly string ProgrammierbefehlErstellen = "ProgrammierbefehlErstellen";

    public static readonly string Programmiergeraet = "Programmiergeraet";

    public static readonly string ProgrammiergeraetAnschliessen = "ProgrammiergeraetAnschliessen";

    public static readonly string ProgrammiergeraetAuswaehlen = "ProgrammiergeraetAuswaehlen";

    public static readonly string ProgrammiergeraetDesBenutzers = "ProgrammiergeraetDesBenutzers";

    public static readonly string Programmiergeraete = "Programmiergeraete";

    public static readonly string ProgrammiergeraeteNutzung = "ProgrammiergeraeteNutzung";

    public static readonly string ProgrammiergeraeteNutzungInfoText = "ProgrammiergeraeteNutzungInfoText";

    /// <summary>
    /// This dialog text series is numbered 1 to 3.
    /// </summary>
    public static readonly string ProgrammiergeraeteNutzungIsBlockedDlgText1 = "ProgrammiergeraeteNutzungIsBlockedDlgText1";

    public static readonly string ProgrammiergeraeteNutzungIsBlockedDlgText2 = "ProgrammiergeraeteNutzungIsBlockedDlgText2";

    public static readonly string ProgrammiergeraeteNutzungIsBlockedDlgText3 = "ProgrammiergeraeteNutzungIsBlockedDlgText3";

    public static readonly string ProgrammiergeraetKonfig = "ProgrammiergeraetKonfig";

    public static readonly string ProgrammiergeraetKoppeln = "ProgrammiergeraetKoppeln";

    public static readonly string ProgrammiergeraetNeu = "ProgrammiergeraetNeu";

    public static readonly string ProgrammiergeraetVerbinden = "ProgrammiergeraetVerbinden";

    public static readonly string ProgrammiergeraetVerbunden = "ProgrammiergeraetVerbunden";

    public static readonly string ProgrammiergeraetXYAnlegen = "ProgrammiergeraetXYAnlegen";

    public static readonly string Programmierkarte = "Programmierkarte";

    public static readonly string ProgrammierkarteAktionMitBenutzer = "ProgrammierkarteAktionMitBenutzer";

    public static readonly string ProgrammierkarteAktionOhneBenutzer = "ProgrammierkarteAktionOhneBenutzer";

    public static readonly string ProgrammierkarteAktionOhneBenutzerDepot = "ProgrammierkarteAktionOhneBenutzerDepot";

    public static readonly string ProgrammierkarteAnlegen = "ProgrammierkarteAnlegen";

    public static readonly string ProgrammierkarteEinfuegenHinweis = "ProgrammierkarteEinfuegenHinweis";

    public static readonly string ProgrammierkarteEntfernen = "ProgrammierkarteEntfernen";

    public static readonly string ProgrammierkarteId = "ProgrammierkarteId";

    public static readonly string ProgrammierkarteIdentifizieren = "ProgrammierkarteIdentifizieren";

    public static readonly string ProgrammierkarteLoeschen = "ProgrammierkarteLoeschen";

    public static readonly string ProgrammierkarteLoeschenMitBenutzer = "ProgrammierkarteLoeschenMitBenutzer";

    public static readonly string ProgrammierkarteLoesenText1 = "ProgrammierkarteLoesenText1";

    /// <summary>
    /// After Text1 the series continues with Text21 and Text22, and no Text2 exists. Code counting
    /// upward from 1 therefore stops after the first key.
    /// </summary>
    public static readonly string ProgrammierkarteLoesenText21 = "ProgrammierkarteLoesenText21";

    public static readonly string ProgrammierkarteLoesenText22 = "ProgrammierkarteLoesenText22";

    public static readonly string Programmierkarten = "Programmierkarten";

    public static readonly string Programmierstatus = "Programmierstatus";

    public static readonly string ProgrammierteIdentmedien = "ProgrammierteIdentmedien";

    public static readonly string ProgrammierteTuerkomponenten = "ProgrammierteTuerkomponenten";

    public static readonly string ProgrammWirdGestartet = "ProgrammWirdGestartet";

    public static readonly string Protokolle = "Protokolle";

    public static readonly string Protokollierung = "Protokollierung";

    public static readonly string PSKIdendityKennung = "PSKIdendityKennung";

    public static readonly string PSKIdendityKennungInfo = "PSKIdendityKennungInfo";

    public static readonly string PWVergessenMailBody = "PWVergessenMailBody";

    public static readonly string PWVergessenMailHeadline = "PWVergessenMailHeadline";

    public static readonly string PWVergessenMailSubject = "PWVergessenMailSubject";

    public static readonly string quittiert = "quittiert";

    public static readonly string Quittierung = "Quittierung";

    public static readonly string Rechte = "Rechte";

    public static readonly string RechteAnzeigen = "RechteAnzeigen";

    public static readonly string RechteBearbeiten = "RechteBearbeiten";

    public static readonly string RechteUeberBenutzergruppeXY = "RechteUeberBenutzergruppeXY";

    public static readonly string RechteWerdenKopiert = "RechteWerdenKopiert";

    public static readonly string RechteWerdenProgrammiert = "RechteWerdenProgrammiert";

    public static readonly string Recrypt = "Recrypt";

    public static readonly string Regeln = "Regeln";

    public static readonly string Region = "Region";

    public static readonly string RegionOderAlleRegionen = "RegionOderAlleRegionen";

    public static readonly string Relais = "Relais";

    public static readonly string RelaisBezeichnung = "RelaisBezeichnung";

    public static readonly string RelaisVerwaltung = "RelaisVerwaltung";

    public static readonly string RelativeZeit = "RelativeZeit";

    public static readonly string ReleaseDatum = "ReleaseDatum";

    public static readonly string ReleaseNotes = "ReleaseNotes";

    public static readonly string RemoteProtokollierung = "RemoteProtokollierung";

    public static readonly string Reservefeld = "Reservefeld";

    public static readonly string Restkapazitaet = "Restkapazitaet";

    public static readonly string RestkapazitaetDerBatterie = "RestkapazitaetDerBatterie";

    public static readonly string Rezeption = "Rezeption";

    public static readonly string Rueckgabe = "Rueckgabe";

    public static readonly string Rueckgabeprotokoll = "Rueckgabeprotokoll";

    public static readonly string Rueckgabeprotokollanlegen = "Rueckgabeprotokollanlegen";

    public static readonly string Rueckmeldung = "Rueckmeldung";

    public static readonly string Sa = "Sa";

    public static readonly string Samstag = "Samstag";

    public static readonly string Schliessanlagen = "Schliessanlagen";

    public static readonly string Schliessen = "Schliessen";

    public static readonly string Schliessereignisse = "Schliessereignisse";

    public static readonly string Schliessgruppe = "Schliessgruppe";

    public static readonly string Schliessgruppen = "Schliessgruppen";

    public static readonly string Schliessmedien = "Schliessmedien";

    public static readonly string SchliessmedienAnzeigen = "SchliessmedienAnzeigen";

    public static readonly string SchliessmedienIdentifizieren = "SchliessmedienIdentifizieren";

    public static readonly string SchliessmedienIDsAnzeigen = "SchliessmedienIDsAnzeigen";

    public static readonly string Schliessmedienvorlage = "Schliessmedienvorlage";

    public static readonly string Schliessmedienvorlagen = "Schliessmedienvorlagen";

    public static readonly string SchliessmediumAlsDefektMarkieren = "SchliessmediumAlsDefektMarkieren";

    public static readonly string SchliessmediumAnderePersonZuordnen = "SchliessmediumAnderePersonZuordnen";

    public static readonly string SchliessmediumAndererPersonZuweisen = "SchliessmediumAndererPersonZuweisen";

    /// <summary>
    /// The suffix here is "_Error", while the door-component counterpart
    /// TuerkomponenteAndererTuerZuweisenError has no underscore.
    /// </summary>
    public static readonly string SchliessmediumAndererPersonZuweisen_Error = "SchliessmediumAndererPersonZuweisen_Error";

    public static readonly string SchliessmediumAnlegen = "SchliessmediumAnlegen";

    public static readonly string SchliessmediumAnlegenKopie = "SchliessmediumAnlegenKopie";

    public static readonly string SchliessmediumAusDepotZuweisen = "SchliessmediumAusDepotZuweisen";

    public static readonly string SchliessmediumAusgabeprotokoll = "SchliessmediumAusgabeprotokoll";

    public static readonly string SchliessmediumAusgabeprotokollDrucken = "SchliessmediumAusgabeprotokollDrucken";

    public static readonly string SchliessmediumAuswaehlen = "SchliessmediumAuswaehlen";

    public static readonly string SchliessmediumBuchungen = "SchliessmediumBuchungen";

    public static readonly string SchliessmediumDatensatzText = "SchliessmediumDatensatzText";

    /// <summary>
    /// Only a ButtonText2 key exists for this family and for the other ButtonText families further
    /// down; none has a ButtonText1.
    /// </summary>
    public static readonly string SchliessmediumDefektButtonText2 = "SchliessmediumDefektButtonText2";

    /// <summary>
    /// This series is numbered 1 to 5 and is separate from the ButtonText2 key above it.
    /// </summary>
    public static readonly string SchliessmediumDefektText1 = "SchliessmediumDefektText1";

    public static readonly string SchliessmediumDefektText2 = "SchliessmediumDefektText2";

    public static readonly string SchliessmediumDefektText3 = "SchliessmediumDefektText3";

    public static readonly string SchliessmediumDefektText4 = "SchliessmediumDefektText4";

    public static readonly string SchliessmediumDefektText5 = "SchliessmediumDefektText5";

    public static readonly string SchliessmediumDepotButtonText2 = "SchliessmediumDepotButtonText2";

    public static readonly string SchliessmediumDepotDefektText1 = "SchliessmediumDepotDefektText1";

    public static readonly string SchliessmediumDepotEntsperrenText1 = "SchliessmediumDepotEntsperrenText1";

    /// <summary>
    /// This series runs from 1 to 4. TuerkomponenteDepotNeutText covers the same range.
    /// </summary>
    public static readonly string SchliessmediumDepotNeutText1 = "SchliessmediumDepotNeutText1";

    public static readonly string SchliessmediumDepotNeutText2 = "SchliessmediumDepotNeutText2";

    public static readonly string SchliessmediumDepotNeutText3 = "SchliessmediumDepotNeutText3";

    public static readonly string SchliessmediumDepotNeutText4 = "SchliessmediumDepotNeutText4";

    public static readonly string SchliessmediumDepotSperrenText1 = "SchliessmediumDepotSperrenText1";

    public static readonly string SchliessmediumDepotText1 = "SchliessmediumDepotText1";

    public static readonly string SchliessmediumDepotText2 = "SchliessmediumDepotText2";

    public static readonly string SchliessmediumEinerAnderenPersonZuordnen = "SchliessmediumEinerAnderenPersonZuordnen";

    public static readonly string SchliessmediumEinerPersonZuordnen = "SchliessmediumEinerPersonZuordnen";

    public static readonly string SchliessmediumEinfuegenHinweis = "SchliessmediumEinfuegenHinweis";

    public static readonly string SchliessmediumEinlesenNeutHinweis = "SchliessmediumEinlesenNeutHinweis";

    public static readonly string SchliessmediumEntsperren = "SchliessmediumEntsperren";

    public static readonly string SchliessmediumEntsperrenButtonText2 = "SchliessmediumEntsperrenButtonText2";

    public static readonly string SchliessmediumEntsperrenText1 = "SchliessmediumEntsperrenText1";

    public static readonly string SchliessmediumEntsperrenText2 = "SchliessmediumEntsperrenText2";

    public static readonly string SchliessmediumErfolgreichZugeordnet = "SchliessmediumErfolgreichZugeordnet";

    public static readonly string SchliessmediumGueltig = "SchliessmediumGueltig";

    public static readonly string SchliessmediumId = "SchliessmediumId";

    public static readonly string SchliessmediumIdentifizieren = "SchliessmediumIdentifizieren";

    public static readonly string SchliessmediumIdentifizierenErfolgText1 = "SchliessmediumIdentifizierenErfolgText1";

    public static readonly string SchliessmediumIdentifizierenErfolgText2 = "SchliessmediumIdentifizierenErfolgText2";

    public static readonly string SchliessmediumIdentifiziert = "SchliessmediumIdentifiziert";

    public static readonly string SchliessmediumInDepotInfo = "SchliessmediumInDepotInfo";

    public static readonly string SchliessmediumKopieBauformErrorDlg = "SchliessmediumKopieBauformErrorDlg";

    public static readonly string SchliessmediumKopieren = "SchliessmediumKopieren";

    public static readonly string SchliessmediumKopierenOffeneAenderungen = "SchliessmediumKopierenOffeneAenderungen";

    public static readonly string SchliessmediumKopierenUndZuweisen = "SchliessmediumKopierenUndZuweisen";

    public static readonly string SchliessmediumMitAllenRechtenKopieren = "SchliessmediumMitAllenRechtenKopieren";

    public static readonly string SchliessmediumNeu3ZeitprofileHinweis = "SchliessmediumNeu3ZeitprofileHinweis";

    public static readonly string SchliessmediumNeuAufbuchparameterHinweis = "SchliessmediumNeuAufbuchparameterHinweis";

    public static readonly string SchliessmediumNeuBerechtigungHinweis = "SchliessmediumNeuBerechtigungHinweis";

    /// <summary>
    /// This series is 1-based with Radio1 and Radio2 only. The Berechtigungsart series below has
    /// the same range.
    /// </summary>
    public static readonly string SchliessmediumNeuBerechtigungRadio1 = "SchliessmediumNeuBerechtigungRadio1";

    public static readonly string SchliessmediumNeuBerechtigungRadio2 = "SchliessmediumNeuBerechtigungRadio2";

    public static readonly string SchliessmediumNeuBerechtigungsartHinweis = "SchliessmediumNeuBerechtigungsartHinweis";

    public static readonly string SchliessmediumNeuBerechtigungsartOfflineHint = "SchliessmediumNeuBerechtigungsartOfflineHint";

    public static readonly string SchliessmediumNeuBerechtigungsartRadio1 = "SchliessmediumNeuBerechtigungsartRadio1";

    public static readonly string SchliessmediumNeuBerechtigungsartRadio2 = "SchliessmediumNeuBerechtigungsartRadio2";

    public static readonly string SchliessmediumNeuBerechtigungsartVNHint = "SchliessmediumNeuBerechtigungsartVNHint";

    public static readonly string SchliessmediumNeuErstellenUndZuweisen = "SchliessmediumNeuErstellenUndZuweisen";

    public static readonly string SchliessmediumNeuFreieSchrankwahlHinweis = "SchliessmediumNeuFreieSchrankwahlHinweis";

    public static readonly string SchliessmediumNeuGueltigkeitHinweis = "SchliessmediumNeuGueltigkeitHinweis";

    /// <summary>
    /// This series counts from 0 to 3, four keys. SchliessmediumNeuBerechtigungRadio and
    /// SchliessmediumNeuZeitlicheGueltigkeitRadio start at 1, so one option position does not give
    /// the same digit across these series.
    /// </summary>
    public static readonly string SchliessmediumNeuGueltigkeitRadio0 = "SchliessmediumNeuGueltigkeitRadio0";

    public static readonly string SchliessmediumNeuGueltigkeitRadio1 = "SchliessmediumNeuGueltigkeitRadio1";

    public static readonly string SchliessmediumNeuGueltigkeitRadio2 = "SchliessmediumNeuGueltigkeitRadio2";

    public static readonly string SchliessmediumNeuGueltigkeitRadio3 = "SchliessmediumNeuGueltigkeitRadio3";

    public static readonly string SchliessmediumNeutralisierenInfo = "SchliessmediumNeutralisierenInfo";

    public static readonly string SchliessmediumNeuZeitereignisseHinweis = "SchliessmediumNeuZeitereignisseHinweis";

    public static readonly string SchliessmediumNeuZeitlicheGueltigkeitHinweis = "SchliessmediumNeuZeitlicheGueltigkeitHinweis";

    public static readonly string SchliessmediumNeuZeitlicheGueltigkeitIntervallHint = "SchliessmediumNeuZeitlicheGueltigkeitIntervallHint";

    public static readonly string SchliessmediumNeuZeitlicheGueltigkeitRadio1 = "SchliessmediumNeuZeitlicheGueltigkeitRadio1";

    public static readonly string SchliessmediumNeuZeitlicheGueltigkeitRadio2 = "SchliessmediumNeuZeitlicheGueltigkeitRadio2";

    public static readonly string SchliessmediumNeuZeitlicheGueltigkeitZeitraumHint = "SchliessmediumNeuZeitlicheGueltigkeitZeitraumHint";

    public static readonly string SchliessmediumNeuZeitprofilHinweis = "SchliessmediumNeuZeitprofilHinweis";

    public static readonly string SchliessmediumNeuZPDFGHinweis = "SchliessmediumNeuZPDFGHinweis";

    public static readonly string SchliessmediumNextStepAusgabeprotokoll = "SchliessmediumNextStepAusgabeprotokoll";

    public static readonly string SchliessmediumNextStepRueckgabeprotokoll = "SchliessmediumNextStepRueckgabeprotokoll";

    public static readonly string SchliessmediumPerson = "SchliessmediumPerson";

    public static readonly string SchliessmediumPersonZuordnen = "SchliessmediumPersonZuordnen";

    public static readonly string SchliessmediumProgrammierDlgText1 = "SchliessmediumProgrammierDlgText1";

    public static readonly string SchliessmediumRueckgabeprotokoll = "SchliessmediumRueckgabeprotokoll";

    public static readonly string SchliessmediumRueckgabeprotokollDrucken = "SchliessmediumRueckgabeprotokollDrucken";

    public static readonly string SchliessmediumRueckgaengigDlg = "SchliessmediumRueckgaengigDlg";

    public static readonly string SchliessmediumSperren = "SchliessmediumSperren";

    public static readonly string SchliessmediumSperrenButtonText2 = "SchliessmediumSperrenButtonText2";

    public static readonly string SchliessmediumSperrenHinweis = "SchliessmediumSperrenHinweis";

    public static readonly string SchliessmediumSperrenInfo = "SchliessmediumSperrenInfo";

    public static readonly string SchliessmediumSperrenOderInsDepot = "SchliessmediumSperrenOderInsDepot";

    /// <summary>
    /// This key has "_Next" with an underscore. The door-component counterpart is
    /// TuerkomponenteDefektOderInsDepotNext, without one.
    /// </summary>
    public static readonly string SchliessmediumSperrenOderInsDepot_Next = "SchliessmediumSperrenOderInsDepot_Next";

    public static readonly string SchliessmediumSperrenText1 = "SchliessmediumSperrenText1";

    public static readonly string SchliessmediumSperrenText2 = "SchliessmediumSperrenText2";

    public static readonly string SchliessmediumSperrenTuerauswahl = "SchliessmediumSperrenTuerauswahl";

    /// <summary>
    /// SchliessmediumSperrenVnHinweis and SchliessmediumVnSperrenHinweis further down are two
    /// separate 1–2 series that differ only in word order.
    /// </summary>
    public static readonly string SchliessmediumSperrenVnHinweis1 = "SchliessmediumSperrenVnHinweis1";

    public static readonly string SchliessmediumSperrenVnHinweis2 = "SchliessmediumSperrenVnHinweis2";

    public static readonly string SchliessmediumSpezifischeFreigabezeit = "SchliessmediumSpezifischeFreigabezeit";

    public static readonly string SchliessmediumSpezifischeFreigabezeit_Info = "SchliessmediumSpezifischeFreigabezeit_Info";

    public static readonly string SchliessmediumSyncArtHinweis = "SchliessmediumSyncArtHinweis";

    public static readonly string SchliessmediumSyncArtRadio0 = "SchliessmediumSyncArtRadio0";

    /// <summary>
    /// This Radio0 variant carries the suffix Bea after the digit. Prefix plus digit alone never
    /// produces it, and no Radio1Bea exists.
    /// </summary>
    public static readonly string SchliessmediumSyncArtRadio0Bea = "SchliessmediumSyncArtRadio0Bea";

    public static readonly string SchliessmediumSyncArtRadio1 = "SchliessmediumSyncArtRadio1";

    public static readonly string SchliessmediumSynchronisieren = "SchliessmediumSynchronisieren";

    public static readonly string SchliessmediumSynchronisierenErfolgreich = "SchliessmediumSynchronisierenErfolgreich";

    public static readonly string SchliessmediumSynchronisierenText = "SchliessmediumSynchronisierenText";

    public static readonly string SchliessmediumTyp = "SchliessmediumTyp";

    public static readonly string SchliessmediumUngueltig = "SchliessmediumUngueltig";

    /// <summary>
    /// The word order here is Vn before Sperren, the reverse of the SchliessmediumSperrenVnHinweis
    /// pair above; the two are not interchangeable.
    /// </summary>
    public static readonly string SchliessmediumVnSperrenHinweis1 = "SchliessmediumVnSperrenHinweis1";

    public static readonly string SchliessmediumVnSperrenHinweis2 = "SchliessmediumVnSperrenHinweis2";

    public static readonly string SchliessmediumLANBENEX = "SchliessmediumLANBENEX";

    public static readonly string SchliessmediumXYNeutralisieren = "SchliessmediumXYNeutralisieren";

    public static readonly string SchliessmediumXYSynchronisieren = "SchliessmediumXYSynchronisieren";

    public static readonly string SchliessmediumZugeordnetePersonText = "SchliessmediumZugeordnetePersonText";

    public static readonly string SchliessmediumZuordnen = "SchliessmediumZuordnen";

    public static readonly string SchliessmediumZuordnenDepot = "SchliessmediumZuordnenDepot";

    public static readonly string SchliessmediumZuordnenHeading = "SchliessmediumZuordnenHeading";

    public static readonly string SchliessmediumZuordnenHinweis = "SchliessmediumZuordnenHinweis";

    public static readonly string SchliessmediumZuordnenPerson = "SchliessmediumZuordnenPerson";

    public static readonly string SchliessmediumZuordnenPersonNeu = "SchliessmediumZuordnenPersonNeu";

    public static readonly string SchliessmediumZusammenfassungGueltig1 = "SchliessmediumZusammenfassungGueltig1";

    public static readonly string SchliessmediumZusammenfassungGueltig2 = "SchliessmediumZusammenfassungGueltig2";

    public static readonly string SchliessmediumZusammenfassungGueltig3 = "SchliessmediumZusammenfassungGueltig3";

    /// <summary>
    /// Here the trailing underscore is part of the key itself, unlike the hyphen members. No plain
    /// "Schliessmedium" key is declared in this class, so a lookup must include the underscore.
    /// </summary>
    public static readonly string Schliessmedium_ = "Schliessmedium_";

    public static readonly string SchliessmPerson = "SchliessmPerson";

    public static readonly string Schliessplan = "Schliessplan";

    public static readonly string Schliessrechte = "Schliessrechte";

    public static readonly string SchliessrechteAnzeigen = "SchliessrechteAnzeigen";

    public static readonly string SchliessrechteBearbeiten = "SchliessrechteBearbeiten";

    public static readonly string SchliessrechteTrotzAbgelaufenerGueltigkeit = "SchliessrechteTrotzAbgelaufenerGueltigkeit";

    public static readonly string SchliessrechteTrotzAbgelaufenerGueltigkeit_Info = "SchliessrechteTrotzAbgelaufenerGueltigkeit_Info";

    public static readonly string SchliessrechteVonTuerXYBearbeiten = "SchliessrechteVonTuerXYBearbeiten";

    public static readonly string SchliessrechteVonXYBearbeiten = "SchliessrechteVonXYBearbeiten";

    public static readonly string SchnellCheckIn = "SchnellCheckIn";

    public static readonly string SchnittstelleAktivieren = "SchnittstelleAktivieren";

    public static readonly string SchnittstelleDeaktivieren = "SchnittstelleDeaktivieren";

    public static readonly string Schnittstellenmanager = "Schnittstellenmanager";

    public static readonly string SchreibenSieUns = "SchreibenSieUns";

    public static readonly string SechsAugenAnmeldung = "SechsAugenAnmeldung";

    public static readonly string SechsAugenAnmeldungHinweis = "SechsAugenAnmeldungHinweis";

    public static readonly string Security = "Security";

    public static readonly string Sekunden = "Sekunden";

    public static readonly string ServerUndDatenbank = "ServerUndDatenbank";

    public static readonly string Service = "Service";

    public static readonly string Serviceinformationen = "Serviceinformationen";

    public static readonly string Servicekomponente = "Servicekomponente";

    public static readonly string ServiceKomponenteAusAnlageLoesen = "ServiceKomponenteAusAnlageLoesen";

    public static readonly string ServicekomponenteEinfuegenHinweisAnlagenwechsel = "ServicekomponenteEinfuegenHinweisAnlagenwechsel";

    public static readonly string ServicekomponenteEinfuegenHinweisBatterie = "ServicekomponenteEinfuegenHinweisBatterie";

    public static readonly string ServicekomponenteEinfuegenHinweisBeschriftung = "ServicekomponenteEinfuegenHinweisBeschriftung";

    public static readonly string ServicekomponenteEinfuegenHinweisFirmware = "ServicekomponenteEinfuegenHinweisFirmware";

    public static readonly string ServicekomponenteEinfuegenHinweisHeader = "ServicekomponenteEinfuegenHinweisHeader";

    public static readonly string ServicekomponenteOriginalWiederherstellen = "ServicekomponenteOriginalWiederherstellen";

    public static readonly string ServicekomponenteProgrammieren = "ServicekomponenteProgrammieren";

    public static readonly string ServicekomponenteUeberpruefen = "ServicekomponenteUeberpruefen";

    public static readonly string ServiceKomponenteZuruecksetzen = "ServiceKomponenteZuruecksetzen";

    public static readonly string SetupStarten = "SetupStarten";

    public static readonly string SetupStartenText = "SetupStartenText";

    public static readonly string Sicherheit = "Sicherheit";

    public static readonly string Sicherungskarte = "Sicherungskarte";

    public static readonly string Sichtbarkeit = "Sichtbarkeit";

    public static readonly string So = "So";

    public static readonly string Sofort = "Sofort";

    /// <summary>
    /// This is the lowercase twin of Sofort and a distinct key.
    /// </summary>
    public static readonly string sofort = "sofort";

    public static readonly string SofortLoeschenBestaetigen = "SofortLoeschenBestaetigen";

    public static readonly string SofortProgrammieren = "SofortProgrammieren";

    public static readonly string Software = "Software";

    public static readonly string Softwarecommit = "Softwarecommit";

    public static readonly string Softwaresprache = "Softwaresprache";

    public static readonly string SoftwareUpdateInfoText1 = "SoftwareUpdateInfoText1";

    public static readonly string SoftwareUpdateInfoText2 = "SoftwareUpdateInfoText2";

    public static readonly string SoftwareUpdateReleaseNotes = "SoftwareUpdateReleaseNotes";

    public static readonly string Softwareversion = "Softwareversion";

    public static readonly string Softwareversionen = "Softwareversionen";

    public static readonly string Sondernummer = "Sondernummer";

    public static readonly string Sondertag = "Sondertag";

    public static readonly string Sondertage = "Sondertage";

    public static readonly string SondertagParameter = "SondertagParameter";

    public static readonly string Sonntag = "Sonntag";

    public static readonly string SonstigeIdentmedien = "SonstigeIdentmedien";

    public static readonly string Spaeter = "Spaeter";

    public static readonly string SpaeterFreigeben = "SpaeterFreigeben";

    public static readonly string SpaeterProgrammieren = "SpaeterProgrammieren";

    public static readonly string Spanisch = "Spanisch";

    public static readonly string Speichern = "Speichern";

    public static readonly string SpeichernUndSofortProgrammieren = "SpeichernUndSofortProgrammieren";

    public static readonly string SpeichernUndSpaeterProgrammieren = "SpeichernUndSpaeterProgrammieren";

    public static readonly string SperrbefehleProgrammiergeraet = "SperrbefehleProgrammiergeraet";

    public static readonly string Sperren = "Sperren";

    /// <summary>
    /// This is the lowercase twin of Sperren and a distinct key.
    /// </summary>
    public static readonly string sperren = "sperren";

    public static readonly string SperreSystemwartung = "SperreSystemwartung";

    public static readonly string SperreSystemwartungInfo = "SperreSystemwartungInfo";

    public static readonly string Sperrung = "Sperrung";

    public static readonly string SperrungGeneralberechtigung = "SperrungGeneralberechtigung";

    public static readonly string SperrungUbertragenAnAufbuchleser = "SperrungUbertragenAnAufbuchleser";

    public static readonly string Sperrwiederholzeit = "Sperrwiederholzeit";

    public static readonly string Sprache = "Sprache";

    public static readonly string Staatsangehoerigkeit = "Staatsangehoerigkeit";

    public static readonly string Stammdaten = "Stammdaten";

    public static readonly string Standard = "Standard";

    public static readonly string StandardAnsicht = "StandardAnsicht";

    public static readonly string StandardAnsichtWiederherstellen = "StandardAnsichtWiederherstellen";

    public static readonly string Standardbenutzer = "Standardbenutzer";

    public static readonly string Standardbereich = "Standardbereich";

    public static readonly string Standardbereiche = "Standardbereiche";

    public static readonly string StandardbereichHinzufuegen = "StandardbereichHinzufuegen";

    public static readonly string StandardCheckOutZeit = "StandardCheckOutZeit";

    public static readonly string StandardSchliessereignis = "StandardSchliessereignis";

    public static readonly string Standort = "Standort";

    public static readonly string Standorte = "Standorte";

    public static readonly string StandortEntfernen = "StandortEntfernen";

    public static readonly string StandortePersonen = "StandortePersonen";

    public static readonly string StandorteTueren = "StandorteTueren";

    public static readonly string StandortParameter = "StandortParameter";

    public static readonly string StandortPerson = "StandortPerson";

    public static readonly string StandortTuer = "StandortTuer";

    /// <summary>
    /// L10n.EventCategory.Status is a different key, "EventCategory.Status"; this one is the bare
    /// word.
    /// </summary>
    public static readonly string Status = "Status";

    public static readonly string StatusDerAenderungen = "StatusDerAenderungen";

    public static readonly string Steuereinheit = "Steuereinheit";

    public static readonly string Struktur = "Struktur";

    public static readonly string Stunden = "Stunden";

    /// <summary>
    /// These four status keys share the SubAenderungen_ prefix with the numbered Typ keys below but
    /// end in lowercase English words. A key built from a status word must keep that lowercase
    /// spelling.
    /// </summary>
    public static readonly string SubAenderungen_active = "SubAenderungen_active";

    public static readonly string SubAenderungen_closed = "SubAenderungen_closed";

    public static readonly string SubAenderungen_deactive = "SubAenderungen_deactive";

    public static readonly string SubAenderungen_open = "SubAenderungen_open";

    /// <summary>
    /// Keys exist for every number from 0 to 19 and for 164, 165, 206, 509, 510, 514, 516–518, 521,
    /// 522, 586–588, 590, 594, 595, 597–603, 626, 628, 629, 631, 633–635, 642, 648, 664, 668, 714,
    /// 726–728, 732, 734, 736–738, 740, 959 and 1019. This numbering is separate from
    /// Aenderungen_Typ_: SubAenderungen_Typ_7 exists although Aenderungen_Typ_7 does not.
    /// </summary>
    public static readonly string SubAenderungen_Typ_0 = "SubAenderungen_Typ_0";

    public static readonly string SubAenderungen_Typ_1 = "SubAenderungen_Typ_1";

    public static readonly string SubAenderungen_Typ_10 = "SubAenderungen_Typ_10";

    public static readonly string SubAenderungen_Typ_1019 = "SubAenderungen_Typ_1019";

    public static readonly string SubAenderungen_Typ_11 = "SubAenderungen_Typ_11";

    public static readonly string SubAenderungen_Typ_12 = "SubAenderungen_Typ_12";

    public static readonly string SubAenderungen_Typ_13 = "SubAenderungen_Typ_13";

    public static readonly string SubAenderungen_Typ_14 = "SubAenderungen_Typ_14";

    public static readonly string SubAenderungen_Typ_15 = "SubAenderungen_Typ_15";

    public static readonly string SubAenderungen_Typ_16 = "SubAenderungen_Typ_16";

    public static readonly string SubAenderungen_Typ_164 = "SubAenderungen_Typ_164";

    public static readonly string SubAenderungen_Typ_165 = "SubAenderungen_Typ_165";

    public static readonly string SubAenderungen_Typ_17 = "SubAenderungen_Typ_17";

    public static readonly string SubAenderungen_Typ_18 = "SubAenderungen_Typ_18";

    public static readonly string SubAenderungen_Typ_19 = "SubAenderungen_Typ_19";

    public static readonly string SubAenderungen_Typ_2 = "SubAenderungen_Typ_2";

    public static readonly string SubAenderungen_Typ_206 = "SubAenderungen_Typ_206";

    public static readonly string SubAenderungen_Typ_3 = "SubAenderungen_Typ_3";

    public static readonly string SubAenderungen_Typ_4 = "SubAenderungen_Typ_4";

    public static readonly string SubAenderungen_Typ_5 = "SubAenderungen_Typ_5";

    public static readonly string SubAenderungen_Typ_509 = "SubAenderungen_Typ_509";

    public static readonly string SubAenderungen_Typ_510 = "SubAenderungen_Typ_510";

    public static readonly string SubAenderungen_Typ_514 = "SubAenderungen_Typ_514";

    public static readonly string SubAenderungen_Typ_516 = "SubAenderungen_Typ_516";

    public static readonly string SubAenderungen_Typ_517 = "SubAenderungen_Typ_517";

    public static readonly string SubAenderungen_Typ_518 = "SubAenderungen_Typ_518";

    public static readonly string SubAenderungen_Typ_521 = "SubAenderungen_Typ_521";

    public static readonly string SubAenderungen_Typ_522 = "SubAenderungen_Typ_522";

    public static readonly string SubAenderungen_Typ_586 = "SubAenderungen_Typ_586";

    public static readonly string SubAenderungen_Typ_587 = "SubAenderungen_Typ_587";

    public static readonly string SubAenderungen_Typ_588 = "SubAenderungen_Typ_588";

    public static readonly string SubAenderungen_Typ_590 = "SubAenderungen_Typ_590";

    public static readonly string SubAenderungen_Typ_594 = "SubAenderungen_Typ_594";

    public static readonly string SubAenderungen_Typ_595 = "SubAenderungen_Typ_595";

    public static readonly string SubAenderungen_Typ_597 = "SubAenderungen_Typ_597";

    public static readonly string SubAenderungen_Typ_598 = "SubAenderungen_Typ_598";

    public static readonly string SubAenderungen_Typ_599 = "SubAenderungen_Typ_599";

    public static readonly string SubAenderungen_Typ_6 = "SubAenderungen_Typ_6";

    public static readonly string SubAenderungen_Typ_600 = "SubAenderungen_Typ_600";

    public static readonly string SubAenderungen_Typ_601 = "SubAenderungen_Typ_601";

    public static readonly string SubAenderungen_Typ_602 = "SubAenderungen_Typ_602";

    public static readonly string SubAenderungen_Typ_603 = "SubAenderungen_Typ_603";

    public static readonly string SubAenderungen_Typ_626 = "SubAenderungen_Typ_626";

    public static readonly string SubAenderungen_Typ_628 = "SubAenderungen_Typ_628";

    public static readonly string SubAenderungen_Typ_629 = "SubAenderungen_Typ_629";

    public static readonly string SubAenderungen_Typ_631 = "SubAenderungen_Typ_631";

    public static readonly string SubAenderungen_Typ_633 = "SubAenderungen_Typ_633";

    public static readonly string SubAenderungen_Typ_634 = "SubAenderungen_Typ_634";

    public static readonly string SubAenderungen_Typ_635 = "SubAenderungen_Typ_635";

    public static readonly string SubAenderungen_Typ_642 = "SubAenderungen_Typ_642";

    public static readonly string SubAenderungen_Typ_648 = "SubAenderungen_Typ_648";

    public static readonly string SubAenderungen_Typ_664 = "SubAenderungen_Typ_664";

    public static readonly string SubAenderungen_Typ_668 = "SubAenderungen_Typ_668";

    public static readonly string SubAenderungen_Typ_7 = "SubAenderungen_Typ_7";

    public static readonly string SubAenderungen_Typ_714 = "SubAenderungen_Typ_714";

    public static readonly string SubAenderungen_Typ_726 = "SubAenderungen_Typ_726";

    public static readonly string SubAenderungen_Typ_727 = "SubAenderungen_Typ_727";

    public static readonly string SubAenderungen_Typ_728 = "SubAenderungen_Typ_728";

    public static readonly string SubAenderungen_Typ_732 = "SubAenderungen_Typ_732";

    public static readonly string SubAenderungen_Typ_734 = "SubAenderungen_Typ_734";

    public static readonly string SubAenderungen_Typ_736 = "SubAenderungen_Typ_736";

    public static readonly string SubAenderungen_Typ_737 = "SubAenderungen_Typ_737";

    public static readonly string SubAenderungen_Typ_738 = "SubAenderungen_Typ_738";

    public static readonly string SubAenderungen_Typ_740 = "SubAenderungen_Typ_740";

    public static readonly string SubAenderungen_Typ_8 = "SubAenderungen_Typ_8";

    public static readonly string SubAenderungen_Typ_9 = "SubAenderungen_Typ_9";

    public static readonly string SubAenderungen_Typ_959 = "SubAenderungen_Typ_959";

    public static readonly string Suchen = "Suchen";

    public static readonly string Suiten = "Suiten";

    public static readonly string Supportanfrage = "Supportanfrage";

    public static readonly string SynchronisationsartAuswaehlen = "SynchronisationsartAuswaehlen";

    public static readonly string SynchronisierenErfolgreich = "SynchronisierenErfolgreich";

    public static readonly string Synchronisierungsintervall = "Synchronisierungsintervall";

    public static readonly string SyncIdentmediumGueltigkeitAbgelaufenDlg = "SyncIdentmediumGueltigkeitAbgelaufenDlg";

    /// <summary>
    /// A member named System inside L10n makes every System.X written in this class bind to this
    /// string field instead of the namespace. Code placed in L10n, in any part of the partial
    /// class, must write global::System.
    /// </summary>
    public static readonly string System = "System";

    public static readonly string SystemAnbindung = "SystemAnbindung";

    public static readonly string systemBenutzerBeschreibung = "systemBenutzerBeschreibung";

    public static readonly string systemBenutzerName = "systemBenutzerName";

    public static readonly string Systembeschreibung = "Systembeschreibung";

    public static readonly string Systemeinstellungen = "Systemeinstellungen";

    public static readonly string SystemEmailServer = "SystemEmailServer";

    /// <summary>
    /// This top-level key has a lowercase h. The nested SystemHistorieKennung keys use an upper
    /// case H and a dotted prefix.
    /// </summary>
    public static readonly string Systemhistorie = "Systemhistorie";

    public static readonly string SystemhistorieEreignisAendern = "SystemhistorieEreignisAendern";

    public static readonly string SystemhistorieEreignisAnlegen = "SystemhistorieEreignisAnlegen";

    public static readonly string Systeminformationen = "Systeminformationen";

    public static readonly string SysteminfoUnbegrenztHinweis = "SysteminfoUnbegrenztHinweis";

    public static readonly string SysteminfoUnbegrenztText = "SysteminfoUnbegrenztText";

    public static readonly string Systemmeldungen = "Systemmeldungen";

    public static readonly string Systemnummer = "Systemnummer";

    public static readonly string SystemPasswortsicherheit = "SystemPasswortsicherheit";

    public static readonly string SystemProtokoll = "SystemProtokoll";

    public static readonly string Systemstart = "Systemstart";

    public static readonly string Systemstatus = "Systemstatus";

    public static readonly string SystemstatusAnzeigen = "SystemstatusAnzeigen";

    public static readonly string SystemstatusAusblenden = "SystemstatusAusblenden";

    public static readonly string SystemUhrzeitGeaendert = "SystemUhrzeitGeaendert";

    public static readonly string Tabelle = "Tabelle";

    public static readonly string Tabellenversion = "Tabellenversion";

    public static readonly string TabwechselNichtMoeglich = "TabwechselNichtMoeglich";

    public static readonly string Taetigkeit = "Taetigkeit";

    public static readonly string Tage = "Tage";

    public static readonly string TageFuerTagesliste = "TageFuerTagesliste";

    public static readonly string Tagesliste = "Tagesliste";

    public static readonly string TageslisteHatKeineIntervalle = "TageslisteHatKeineIntervalle";

    public static readonly string TageslisteHatKeineTage = "TageslisteHatKeineTage";

    public static readonly string TageslisteX = "TageslisteX";

    public static readonly string TagSingular = "TagSingular";

    public static readonly string TastaturEigenschaften = "TastaturEigenschaften";

    public static readonly string TastaturTyp = "TastaturTyp";

    public static readonly string TastaturTypInfo = "TastaturTypInfo";

    public static readonly string Tastenanordnung = "Tastenanordnung";

    public static readonly string TastenanordnungInfo = "TastenanordnungInfo";

    /// <summary>
    /// TcpClient and TcpServer use "Tcp", while TCPIPVerbindungNutzen and
    /// DasGeraetIstUeberTCPIPAngeschlossen use upper case.
    /// </summary>
    public static readonly string TcpClient = "TcpClient";

    public static readonly string TCPIPVerbindungNutzen = "TCPIPVerbindungNutzen";

    public static readonly string TcpServer = "TcpServer";

    public static readonly string teilweiseInUebertragung = "teilweiseInUebertragung";

    public static readonly string teilweiseOnline = "teilweiseOnline";

    public static readonly string teilweiseProgrammiert = "teilweiseProgrammiert";

    public static readonly string TeilweiseUebertragen = "TeilweiseUebertragen";

    public static readonly string TelefonAnsprechpartner = "TelefonAnsprechpartner";

    public static readonly string TelefonArbeit = "TelefonArbeit";

    public static readonly string TelefonMobil = "TelefonMobil";

    public static readonly string TemporaerePasswortGueltigkeit = "TemporaerePasswortGueltigkeit";

    public static readonly string TemporaerePasswortGueltigkeitInfo = "TemporaerePasswortGueltigkeitInfo";

    public static readonly string TemporaerePasswortGueltigkeitMussAngegebenWerden = "TemporaerePasswortGueltigkeitMussAngegebenWerden";

    public static readonly string TemporaeresPasswortEingeben = "TemporaeresPasswortEingeben";

    public static readonly string TestmailDialogLabel = "TestmailDialogLabel";

    public static readonly string TestmailErfolgreich = "TestmailErfolgreich";

    public static readonly string TestmailSenden = "TestmailSenden";

    public static readonly string TestmailSendenVorgang = "TestmailSendenVorgang";

    public static readonly string Text = "Text";

    public static readonly string TextKonnteNichtKopiertWerden = "TextKonnteNichtKopiertWerden";

    public static readonly string TextWurdeKopiert = "TextWurdeKopiert";

    /// <summary>
    /// time_format and time_short are separate lowercase keys, and each underscore is part of the
    /// key.
    /// </summary>
    public static readonly string time_format = "time_format";

    public static readonly string time_short = "time_short";

    public static readonly string TKBaustBerechtigungBleibtAktiv = "TKBaustBerechtigungBleibtAktiv";

    public static readonly string TKBaustBerechtigungLocked = "TKBaustBerechtigungLocked";

    public static readonly string TKGrpSchlBerechtigungLocked = "TKGrpSchlBerechtigungLocked";

    public static readonly string TKGruppenschlBerechtigungBleibtAktiv = "TKGruppenschlBerechtigungBleibtAktiv";

    public static readonly string Token = "Token";

    public static readonly string TokenAendern = "TokenAendern";

    public static readonly string TokenAnzeigen = "TokenAnzeigen";

    public static readonly string TokenGeaendert = "TokenGeaendert";

    public static readonly string TokenKopiert = "TokenKopiert";

    public static readonly string TokenOnBlacklist = "TokenOnBlacklist";

    public static readonly string TooltipMatrixGrpSchlFilterAuge = "TooltipMatrixGrpSchlFilterAuge";

    public static readonly string TooltipSublistIcon = "TooltipSublistIcon";

    public static readonly string TooltipSystemstatusPendingRequestCount = "TooltipSystemstatusPendingRequestCount";

    public static readonly string TouchTerminal = "TouchTerminal";

    public static readonly string TouchTerminalAngebunden = "TouchTerminalAngebunden";

    public static readonly string TouchTerminalAuswaehlen = "TouchTerminalAuswaehlen";

    public static readonly string TouchTerminalEntfernen = "TouchTerminalEntfernen";

    public static readonly string TouchTerminalEntfernenDlg = "TouchTerminalEntfernenDlg";

    public static readonly string TouchTerminalHinzufuegen = "TouchTerminalHinzufuegen";

    public static readonly string TouchTerminalHinzufuegenHinweis = "TouchTerminalHinzufuegenHinweis";

    public static readonly string TouchTerminalMainHeading = "TouchTerminalMainHeading";

    public static readonly string TouchTerminalSpracheHint = "TouchTerminalSpracheHint";

    public static readonly string TouchTerminalSubHeading = "TouchTerminalSubHeading";

    public static readonly string TouchTerminalTuerartIconHint1 = "TouchTerminalTuerartIconHint1";

    public static readonly string TouchTerminalTuerartIconHint2 = "TouchTerminalTuerartIconHint2";

    public static readonly string TransaktionenAnlegenErfolgreich = "TransaktionenAnlegenErfolgreich";

    public static readonly string TransaktionenErzeugen = "TransaktionenErzeugen";

    public static readonly string TransaktionenWerdenUebertragen = "TransaktionenWerdenUebertragen";

    public static readonly string TransaktionenWerdenZurueckgelesen = "TransaktionenWerdenZurueckgelesen";

    public static readonly string TransaktionOffenSetzen = "TransaktionOffenSetzen";

    public static readonly string TransaktionOffenSetzenDlg = "TransaktionOffenSetzenDlg";

    /// <summary>
    /// Besides the unnumbered TransaktionOffenSetzenDlg, only a Dlg2 variant exists; there is no
    /// Dlg1.
    /// </summary>
    public static readonly string TransaktionOffenSetzenDlg2 = "TransaktionOffenSetzenDlg2";

    public static readonly string TransaktionOffenSetzenText = "TransaktionOffenSetzenText";

    public static readonly string Transport = "Transport";

    public static readonly string Tschechisch = "Tschechisch";

    public static readonly string Tuer = "Tuer";

    public static readonly string TuerAnlegen = "TuerAnlegen";

    public static readonly string TuerAnlegenParams = "TuerAnlegenParams";

    public static readonly string TuerAnlegenParamsErfolg = "TuerAnlegenParamsErfolg";

    public static readonly string TuerAnlegenTuerkomponente = "TuerAnlegenTuerkomponente";

    public static readonly string TuerAnlegenUndTuerkomponenteZuweisen = "TuerAnlegenUndTuerkomponenteZuweisen";

    public static readonly string Tuerart = "Tuerart";

    public static readonly string TuerartIcon = "TuerartIcon";

    public static readonly string TuerartIcon1 = "TuerartIcon1";

    public static readonly string TuerartIcon2 = "TuerartIcon2";

    public static readonly string TuerAuswaehlen = "TuerAuswaehlen";

    public static readonly string Tuerbezeichnung = "Tuerbezeichnung";

    public static readonly string TuerBuchungen = "TuerBuchungen";

    public static readonly string Tuerdaten = "Tuerdaten";

    public static readonly string TuerDauerhaftOeffnen = "TuerDauerhaftOeffnen";

    public static readonly string TuerDauerhaftOeffnenInfo = "TuerDauerhaftOeffnenInfo";

    public static readonly string Tueren = "Tueren";

    public static readonly string TuerenAuswaehlen = "TuerenAuswaehlen";

    public static readonly string TuerenDetailsAnzeigen = "TuerenDetailsAnzeigen";

    public static readonly string TuerenMassEditHinweis = "TuerenMassEditHinweis";

    public static readonly string TuerenMassEditSubHeading = "TuerenMassEditSubHeading";

    public static readonly string TuerEntfernen = "TuerEntfernen";

    public static readonly string TuerenZuordnen = "TuerenZuordnen";

    public static readonly string TuerFuerEinstellbareZeitOeffnen = "TuerFuerEinstellbareZeitOeffnen";

    public static readonly string TuerFuerEinstellbareZeitOeffnenInfo = "TuerFuerEinstellbareZeitOeffnenInfo";

    public static readonly string TuerFuerFreigabezeitOeffnen = "TuerFuerFreigabezeitOeffnen";

    public static readonly string TuerFuerFreigabezeitOeffnenInfo = "TuerFuerFreigabezeitOeffnenInfo";

    public static readonly string Tuergruppe = "Tuergruppe";

    public static readonly string Tuergruppen = "Tuergruppen";

    public static readonly string TuerkompFirmwareupdateInfo = "TuerkompFirmwareupdateInfo";

    public static readonly string Tuerkomponente = "Tuerkomponente";

    public static readonly string TuerkomponenteAlsDefektMarkieren = "TuerkomponenteAlsDefektMarkieren";

    public static readonly string TuerkomponenteAlsDefektMarkierenDepotTuerzuordnungEntfernen = "TuerkomponenteAlsDefektMarkierenDepotTuerzuordnungEntfernen";

    public static readonly string TuerkomponenteAlsDefektMarkierenDepotTuerzuordnungUndBerechtigungenEntfernen = "TuerkomponenteAlsDefektMarkierenDepotTuerzuordnungUndBerechtigungenEntfernen";

    public static readonly string TuerkomponenteAlsDefektMarkierenErfolgreich = "TuerkomponenteAlsDefektMarkierenErfolgreich";

    public static readonly string TuerkomponenteAlsDefektMarkierenErsetzenAusDepot = "TuerkomponenteAlsDefektMarkierenErsetzenAusDepot";

    public static readonly string TuerkomponenteAlsDefektMarkierenErsetzenAusDepotHint = "TuerkomponenteAlsDefektMarkierenErsetzenAusDepotHint";

    public static readonly string TuerkomponenteAlsDefektMarkierenErsetzenService = "TuerkomponenteAlsDefektMarkierenErsetzenService";

    public static readonly string TuerkomponenteAlsDefektMarkierenErsetzenServiceHint = "TuerkomponenteAlsDefektMarkierenErsetzenServiceHint";

    public static readonly string TuerkomponenteAlsDefektMarkierenTuerzuordnungEntfernen = "TuerkomponenteAlsDefektMarkierenTuerzuordnungEntfernen";

    public static readonly string TuerkomponenteAlsDefektMarkierenTuerzuordnungEntfernenHint = "TuerkomponenteAlsDefektMarkierenTuerzuordnungEntfernenHint";

    public static readonly string TuerkomponenteAlsDefektMarkierenTuerzuordnungUndBerechtigungenEntfernen = "TuerkomponenteAlsDefektMarkierenTuerzuordnungUndBerechtigungenEntfernen";

    public static readonly string TuerkomponenteAlsDefektMarkierenTuerzuordnungUndBerechtigungenEntfernenHint = "TuerkomponenteAlsDefektMarkierenTuerzuordnungUndBerechtigungenEntfernenHint";

    public static readonly string TuerkomponenteAndererTuerZuweisen = "TuerkomponenteAndererTuerZuweisen";

    public static readonly string TuerkomponenteAndererTuerZuweisenError = "TuerkomponenteAndererTuerZuweisenError";

    public static readonly string TuerkomponenteAnlegen = "TuerkomponenteAnlegen";

    public static readonly string TuerkomponenteAnlegenKopie = "TuerkomponenteAnlegenKopie";

    public static readonly string TuerkomponenteAusAnlageLoesenDeletePermissions = "TuerkomponenteAusAnlageLoesenDeletePermissions";

    public static readonly string TuerkomponenteAusAnlageLoesenDeletePermissionsHint = "TuerkomponenteAusAnlageLoesenDeletePermissionsHint";

    public static readonly string TuerkomponenteAusAnlageLoesenDeletePermissionsSuccessful = "TuerkomponenteAusAnlageLoesenDeletePermissionsSuccessful";

    public static readonly string TuerkomponenteAusAnlageLoesenKeepPermissions = "TuerkomponenteAusAnlageLoesenKeepPermissions";

    public static readonly string TuerkomponenteAusAnlageLoesenKeepPermissionsHint = "TuerkomponenteAusAnlageLoesenKeepPermissionsHint";

    public static readonly string TuerkomponenteAusAnlageLoesenKeepPermissionsSuccessful = "TuerkomponenteAusAnlageLoesenKeepPermissionsSuccessful";

    public static readonly string TuerkomponenteAusAnlageLoesenReactivateDefect = "TuerkomponenteAusAnlageLoesenReactivateDefect";

    public static readonly string TuerkomponenteAusAnlageLoesenReactivateDefectHint = "TuerkomponenteAusAnlageLoesenReactivateDefectHint";

    public static readonly string TuerkomponenteAusAnlageLoesenReactivateDefectSuccessful = "TuerkomponenteAusAnlageLoesenReactivateDefectSuccessful";

    public static readonly string TuerkomponenteAusAnlageLoesenStepNaechsteSchritteHinweis = "TuerkomponenteAusAnlageLoesenStepNaechsteSchritteHinweis";

    public static readonly string TuerkomponenteAusDepotZuweisen = "TuerkomponenteAusDepotZuweisen";

    public static readonly string TuerkomponenteAuswaehlen = "TuerkomponenteAuswaehlen";

    public static readonly string TuerkomponenteBatterieInnenwiderstandKritisch = "TuerkomponenteBatterieInnenwiderstandKritisch";

    public static readonly string TuerkomponenteBatterieKapazitaetVerbraucht = "TuerkomponenteBatterieKapazitaetVerbraucht";

    public static readonly string TuerkomponenteBatterieLebensdauerUeberschritten = "TuerkomponenteBatterieLebensdauerUeberschritten";

    public static readonly string TuerkomponenteBatterieSchwach = "TuerkomponenteBatterieSchwach";

    public static readonly string TuerkomponenteDefektButtonText2 = "TuerkomponenteDefektButtonText2";

    public static readonly string TuerkomponenteDefektDepotText1 = "TuerkomponenteDefektDepotText1";

    public static readonly string TuerkomponenteDefektInfo = "TuerkomponenteDefektInfo";

    public static readonly string TuerkomponenteDefektMitBerechtigungenLoeschenText1 = "TuerkomponenteDefektMitBerechtigungenLoeschenText1";

    public static readonly string TuerkomponenteDefektMitBerechtigungenLoeschenText2 = "TuerkomponenteDefektMitBerechtigungenLoeschenText2";

    public static readonly string TuerkomponenteDefektOderInsDepot = "TuerkomponenteDefektOderInsDepot";

    public static readonly string TuerkomponenteDefektOderInsDepotNext = "TuerkomponenteDefektOderInsDepotNext";

    public static readonly string TuerkomponenteDefektReaktivierenAndereTuerkomponenteVerwenden = "TuerkomponenteDefektReaktivierenAndereTuerkomponenteVerwenden";

    public static readonly string TuerkomponenteDefektReaktivierenAndereTuerkomponenteVerwendenHint = "TuerkomponenteDefektReaktivierenAndereTuerkomponenteVerwendenHint";

    public static readonly string TuerkomponenteDefektReaktivierenOriginalWiederherstellen = "TuerkomponenteDefektReaktivierenOriginalWiederherstellen";

    public static readonly string TuerkomponenteDefektReaktivierenOriginalWiederherstellenHint = "TuerkomponenteDefektReaktivierenOriginalWiederherstellenHint";

    public static readonly string TuerkomponenteDefektReaktivierenServicekomponenteVerwenden = "TuerkomponenteDefektReaktivierenServicekomponenteVerwenden";

    public static readonly string TuerkomponenteDefektReaktivierenServicekomponenteVerwendenHint = "TuerkomponenteDefektReaktivierenServicekomponenteVerwendenHint";

    public static readonly string TuerkomponenteDefektReaktivierenStepNaechsteSchritteHinweis = "TuerkomponenteDefektReaktivierenStepNaechsteSchritteHinweis";

    public static readonly string TuerkomponenteDefektText1 = "TuerkomponenteDefektText1";

    public static readonly string TuerkomponenteDefektText2 = "TuerkomponenteDefektText2";

    public static readonly string TuerkomponenteDepotButtonText2 = "TuerkomponenteDepotButtonText2";

    public static readonly string TuerkomponenteDepotMitBerechtigungenLoeschenText1 = "TuerkomponenteDepotMitBerechtigungenLoeschenText1";

    public static readonly string TuerkomponenteDepotMitBerechtigungenLoeschenText2 = "TuerkomponenteDepotMitBerechtigungenLoeschenText2";

    public static readonly string TuerkomponenteDepotNeutText1 = "TuerkomponenteDepotNeutText1";

    public static readonly string TuerkomponenteDepotNeutText2 = "TuerkomponenteDepotNeutText2";

    public static readonly string TuerkomponenteDepotNeutText3 = "TuerkomponenteDepotNeutText3";

    public static readonly string TuerkomponenteDepotNeutText4 = "TuerkomponenteDepotNeutText4";

    public static readonly string TuerkomponenteDepotText1 = "TuerkomponenteDepotText1";

    public static readonly string TuerkomponenteDepotText2 = "TuerkomponenteDepotText2";

    public static readonly string TuerkomponenteEinerTuerZuordnen = "TuerkomponenteEinerTuerZuordnen";

    public static readonly string TuerkomponenteEinfuegenBauformHinweis = "TuerkomponenteEinfuegenBauformHinweis";

    public static readonly string TuerkomponenteEinfuegenHinweis = "TuerkomponenteEinfuegenHinweis";

    public static readonly string TuerkomponenteEinfuegenHinweisAufbuchleser = "TuerkomponenteEinfuegenHinweisAufbuchleser";

    public static readonly string TuerkomponenteEinfuegenHinweisOffline = "TuerkomponenteEinfuegenHinweisOffline";

    public static readonly string TuerkomponenteEinfuegenHinweisOnline = "TuerkomponenteEinfuegenHinweisOnline";

    public static readonly string TuerkomponenteEinfuegenOfflineHint = "TuerkomponenteEinfuegenOfflineHint";

    public static readonly string TuerkomponenteEinfuegenOnlineHint = "TuerkomponenteEinfuegenOnlineHint";

    public static readonly string TuerkomponenteEinlesenNeutHinweis = "TuerkomponenteEinlesenNeutHinweis";

    public static readonly string TuerkomponenteErfolgreichZugeordnet = "TuerkomponenteErfolgreichZugeordnet";

    public static readonly string TuerkomponenteErsetzen = "TuerkomponenteErsetzen";

    public static readonly string TuerkomponenteErsetzenDepot = "TuerkomponenteErsetzenDepot";

    public static readonly string TuerkomponenteErsetzenServiceErfolgreich = "TuerkomponenteErsetzenServiceErfolgreich";

    public static readonly string TuerkomponenteEventlisteFastVoll = "TuerkomponenteEventlisteFastVoll";

    public static readonly string TuerkomponenteExterneSpannunsgsversorgung = "TuerkomponenteExterneSpannunsgsversorgung";

    public static readonly string TuerkomponenteExterneStromversorgungDlgText1 = "TuerkomponenteExterneStromversorgungDlgText1";

    public static readonly string TuerkomponenteExterneStromversorgungDlgText2 = "TuerkomponenteExterneStromversorgungDlgText2";

    public static readonly string TuerkomponenteExterneStromversorgungDlgTextButton1 = "TuerkomponenteExterneStromversorgungDlgTextButton1";

    public static readonly string TuerkomponenteExterneStromversorgungDlgTextButton2 = "TuerkomponenteExterneStromversorgungDlgTextButton2";

    public static readonly string TuerkomponenteFuerTuerOeffnungAuswaehlen = "TuerkomponenteFuerTuerOeffnungAuswaehlen";

    public static readonly string TuerkomponenteId = "TuerkomponenteId";

    public static readonly string TuerkomponenteIdentifizieren = "TuerkomponenteIdentifizieren";

    public static readonly string TuerkomponenteInDepotInfo = "TuerkomponenteInDepotInfo";

    public static readonly string TuerkomponenteInsDepot = "TuerkomponenteInsDepot";

    public static readonly string TuerkomponenteKopieren = "TuerkomponenteKopieren";

    public static readonly string TuerkomponenteKopierenFalscheBauformDlg = "TuerkomponenteKopierenFalscheBauformDlg";

    public static readonly string TuerkomponenteKopierenOffeneAenderungen = "TuerkomponenteKopierenOffeneAenderungen";

    public static readonly string TuerkomponenteKopierenUndZuweisen = "TuerkomponenteKopierenUndZuweisen";

    public static readonly string TuerkomponenteMitAllenRechtenKopieren = "TuerkomponenteMitAllenRechtenKopieren";

    public static readonly string Tuerkomponenten = "Tuerkomponenten";

    public static readonly string TuerkomponentenAktionsliste = "TuerkomponentenAktionsliste";

    public static readonly string TuerkomponentenAuswaehlen = "TuerkomponentenAuswaehlen";

    public static readonly string TuerkomponentenBauformAuswaehlen = "TuerkomponentenBauformAuswaehlen";

    public static readonly string TuerkomponentenBuchungen = "TuerkomponentenBuchungen";

    public static readonly string TuerkomponentenDaten = "TuerkomponentenDaten";

    public static readonly string TuerkomponenteNeuDauerfreigabeHinweis = "TuerkomponenteNeuDauerfreigabeHinweis";

    public static readonly string TuerkomponenteNeuErstellenUndZuweisen = "TuerkomponenteNeuErstellenUndZuweisen";

    public static readonly string TuerkomponenteNeutralisierenInfo = "TuerkomponenteNeutralisierenInfo";

    public static readonly string TuerkomponenteNeuZutrittAktivHinweis = "TuerkomponenteNeuZutrittAktivHinweis";

    public static readonly string TuerkomponentenImDepot = "TuerkomponentenImDepot";

    public static readonly string TuerkomponentenImMandantendepot = "TuerkomponentenImMandantendepot";

    public static readonly string TuerkomponentenMassenbearbeitungBauformAuswahlHinweis = "TuerkomponentenMassenbearbeitungBauformAuswahlHinweis";

    public static readonly string TuerkomponentenMassenbearbeitungBauformNichtUnterstuetztHinweis = "TuerkomponentenMassenbearbeitungBauformNichtUnterstuetztHinweis";

    public static readonly string TuerkomponentenMassenbearbeitungOfflineTransaktionenHinweis = "TuerkomponentenMassenbearbeitungOfflineTransaktionenHinweis";

    public static readonly string TuerkomponentenWirklichAendern = "TuerkomponentenWirklichAendern";

    public static readonly string TuerkomponenteProgrammierDlgText1 = "TuerkomponenteProgrammierDlgText1";

    public static readonly string TuerkomponenteProgrammieren = "TuerkomponenteProgrammieren";

    public static readonly string TuerkomponenteProgrammierenErfolgreich = "TuerkomponenteProgrammierenErfolgreich";

    public static readonly string TuerkomponenteProgrammierenHinweisOffline = "TuerkomponenteProgrammierenHinweisOffline";

    public static readonly string TuerkomponenteReaktivieren = "TuerkomponenteReaktivieren";

    public static readonly string TuerkomponenteRueckgaengigDlg = "TuerkomponenteRueckgaengigDlg";

    public static readonly string TuerkomponenteSofortProgrammieren = "TuerkomponenteSofortProgrammieren";

    public static readonly string TuerkomponenteSofortProgrammierenHint = "TuerkomponenteSofortProgrammierenHint";

    public static readonly string TuerkomponenteSpaeterProgrammieren = "TuerkomponenteSpaeterProgrammieren";

    public static readonly string TuerkomponenteSpaeterProgrammierenHint = "TuerkomponenteSpaeterProgrammierenHint";

    public static readonly string TuerkomponenteSyncButtonText2 = "TuerkomponenteSyncButtonText2";

    public static readonly string TuerkomponenteSynchronisieren = "TuerkomponenteSynchronisieren";

    public static readonly string TuerkomponenteSyncText1 = "TuerkomponenteSyncText1";

    public static readonly string TuerkomponenteSyncText2 = "TuerkomponenteSyncText2";

    public static readonly string TuerkomponenteTransaktionenAbschliessen = "TuerkomponenteTransaktionenAbschliessen";

    public static readonly string TuerkomponenteTransaktionenAbschliessenHinweis = "TuerkomponenteTransaktionenAbschliessenHinweis";

    public static readonly string TuerkomponenteTuerZuordnen = "TuerkomponenteTuerZuordnen";

    public static readonly string TuerkomponenteUhrUngueltig = "TuerkomponenteUhrUngueltig";

    public static readonly string TuerkomponenteUpdateText1 = "TuerkomponenteUpdateText1";

    public static readonly string TuerkomponenteUpdateText2 = "TuerkomponenteUpdateText2";

    public static readonly string TuerkomponenteVonMandantenfremderTuer = "TuerkomponenteVonMandantenfremderTuer";

    public static readonly string TuerkomponenteLanbenexAlsDefektMarkieren = "TuerkomponenteLanbenexAlsDefektMarkieren";

    public static readonly string TuerkomponenteLanbenexAusAnlageLoesen = "TuerkomponenteLanbenexAusAnlageLoesen";

    public static readonly string TuerkomponenteLanbenexReaktivieren = "TuerkomponenteLanbenexReaktivieren";

    public static readonly string TuerkomponenteWiederherstellen = "TuerkomponenteWiederherstellen";

    public static readonly string TuerkomponenteXYNeutralisieren = "TuerkomponenteXYNeutralisieren";

    public static readonly string TuerkomponenteZuordnen = "TuerkomponenteZuordnen";

    public static readonly string TuerkomponenteZuordnenDepot = "TuerkomponenteZuordnenDepot";

    public static readonly string TuerkomponenteZuordnenHeading = "TuerkomponenteZuordnenHeading";

    public static readonly string TuerkomponenteZuordnenHinweis = "TuerkomponenteZuordnenHinweis";

    public static readonly string TuerkomponenteZuordnenTuer = "TuerkomponenteZuordnenTuer";

    public static readonly string TuerkomponenteZuordnenTuerNeu = "TuerkomponenteZuordnenTuerNeu";

    public static readonly string TuerkomponenteZuweisen = "TuerkomponenteZuweisen";

    public static readonly string Tuerkomponetenbezeichnung = "Tuerkomponetenbezeichnung";

    public static readonly string TuerkompTuer = "TuerkompTuer";

    public static readonly string TuerKopieren = "TuerKopieren";

    public static readonly string TuerKopierenOffenAenderungen = "TuerKopierenOffenAenderungen";

    public static readonly string TuerLoeschen = "TuerLoeschen";

    public static readonly string TuerLoeschenNochTuerkomponenteZugeordnet = "TuerLoeschenNochTuerkomponenteZugeordnet";

    public static readonly string TuerLoeschenParams = "TuerLoeschenParams";

    public static readonly string TuerLoeschenParamsBestaetigen = "TuerLoeschenParamsBestaetigen";

    public static readonly string TuerLoeschenParamsErfolg = "TuerLoeschenParamsErfolg";

    public static readonly string TuerLoeschenTuerkomponenteGelockt = "TuerLoeschenTuerkomponenteGelockt";

    public static readonly string Tuername = "Tuername";

    public static readonly string TuernameInfo = "TuernameInfo";

    public static readonly string Tuernummer = "Tuernummer";

    public static readonly string TuernummerBereitsVorhanden = "TuernummerBereitsVorhanden";

    public static readonly string TuernummerBis = "TuernummerBis";

    public static readonly string TuernummerBisX = "TuernummerBisX";

    public static readonly string TuernummernAnzeigen = "TuernummernAnzeigen";

    public static readonly string TuernummerShort = "TuernummerShort";

    public static readonly string TuernummerVon = "TuernummerVon";

    public static readonly string TuernummerVonX = "TuernummerVonX";

    public static readonly string TuerOeffnen = "TuerOeffnen";

    public static readonly string TuerOeffnenAufbuchleserOffline = "TuerOeffnenAufbuchleserOffline";

    public static readonly string TuerOeffnenComServerOffline = "TuerOeffnenComServerOffline";

    /// <summary>
    /// TuerOeffnenInfoRadio and TuerOeffnenRadio below both count from 0 to 3, so every option key
    /// has an Info partner with the same digit.
    /// </summary>
    public static readonly string TuerOeffnenInfoRadio0 = "TuerOeffnenInfoRadio0";

    public static readonly string TuerOeffnenInfoRadio1 = "TuerOeffnenInfoRadio1";

    public static readonly string TuerOeffnenInfoRadio2 = "TuerOeffnenInfoRadio2";

    public static readonly string TuerOeffnenInfoRadio3 = "TuerOeffnenInfoRadio3";

    public static readonly string TuerOeffnenModusHiweis = "TuerOeffnenModusHiweis";

    public static readonly string TuerOeffnenOnlineleserOffline = "TuerOeffnenOnlineleserOffline";

    public static readonly string TuerOeffnenOnlineleserOfflineDlg = "TuerOeffnenOnlineleserOfflineDlg";

    public static readonly string TuerOeffnenRadio0 = "TuerOeffnenRadio0";

    public static readonly string TuerOeffnenRadio1 = "TuerOeffnenRadio1";

    public static readonly string TuerOeffnenRadio2 = "TuerOeffnenRadio2";

    public static readonly string TuerOeffnenRadio3 = "TuerOeffnenRadio3";

    public static readonly string TuerOeffnenSchliessenErfolgreich = "TuerOeffnenSchliessenErfolgreich";

    public static readonly string TuerOeffnenZKZOffline = "TuerOeffnenZKZOffline";

    public static readonly string TuerOeffnenZKZOfflineDlg = "TuerOeffnenZKZOfflineDlg";

    public static readonly string TuerOffenzeit = "TuerOffenzeit";

    public static readonly string TuerOffenzeitInfo = "TuerOffenzeitInfo";

    public static readonly string TuerParameterSendBXPNichtErreichbar = "TuerParameterSendBXPNichtErreichbar";

    public static readonly string TuerReserveText = "TuerReserveText";

    public static readonly string TuerReserveWertemenge = "TuerReserveWertemenge";

    public static readonly string TuerSchliessen = "TuerSchliessen";

    public static readonly string TuerSchliessenInfo = "TuerSchliessenInfo";

    public static readonly string TuerXYAnZkzOeffnen = "TuerXYAnZkzOeffnen";

    public static readonly string TuerXYTuerkomponenteZuordnen = "TuerXYTuerkomponenteZuordnen";

    public static readonly string TuerZuordnen = "TuerZuordnen";

    public static readonly string TuerZuordnungEntfernenUndInsDepotVerschieben = "TuerZuordnungEntfernenUndInsDepotVerschieben";

    public static readonly string TuerzuordnungErfolgreich = "TuerzuordnungErfolgreich";

    public static readonly string TuerzuordnungWurdeEntfernt = "TuerzuordnungWurdeEntfernt";

    public static readonly string Typ = "Typ";

    public static readonly string Uebergabeprotokollanlegen = "Uebergabeprotokollanlegen";

    public static readonly string UebergabeprotokollDialogText = "UebergabeprotokollDialogText";

    public static readonly string Uebergabeprotokolle = "Uebergabeprotokolle";

    public static readonly string UebergabeprotokollEntfernen = "UebergabeprotokollEntfernen";

    public static readonly string UebergabeprotokollTextInfoText = "UebergabeprotokollTextInfoText";

    public static readonly string uebergeordneteGruppenschliessung = "uebergeordneteGruppenschliessung";

    public static readonly string UeberGruppenschliessungBerechtigt = "UeberGruppenschliessungBerechtigt";

    /// <summary>
    /// This key differs from the line above only in the case of the first letter, and both exist.
    /// </summary>
    public static readonly string ueberGruppenschliessungBerechtigt = "ueberGruppenschliessungBerechtigt";

    /// <summary>
    /// The underscore again stands for a hyphen in the key. UeberGruppenschliessungBerechtigt two
    /// lines up has no "-baustein" part and is its own key.
    /// </summary>
    public static readonly string UeberGruppenschliessungs_bausteinBerechtigt = "UeberGruppenschliessungs-bausteinBerechtigt";

    public static readonly string Uebernachtungen = "Uebernachtungen";

    public static readonly string Uebernehmen = "Uebernehmen";

    public static readonly string ueberProgrammiergeraetSperren = "ueberProgrammiergeraetSperren";

    public static readonly string Uebersicht = "Uebersicht";

    public static readonly string Ueberspringen = "Ueberspringen";

    public static readonly string Uebertragen = "Uebertragen";

    public static readonly string UebertrageneAenderungenEinblenden = "UebertrageneAenderungenEinblenden";

    public static readonly string Uebertragungsmedium = "Uebertragungsmedium";

    public static readonly string Uebertragungsziel = "Uebertragungsziel";

    public static readonly string UebertragungUpdateBxpErfolgreich = "UebertragungUpdateBxpErfolgreich";

    public static readonly string UebertragungUpdateBxpPAErfolgreich = "UebertragungUpdateBxpPAErfolgreich";

    public static readonly string UebertragungUpdateOfflineBxpErfolgreich = "UebertragungUpdateOfflineBxpErfolgreich";

    public static readonly string UebertragungUpdateOnlineJetztErfolgreich = "UebertragungUpdateOnlineJetztErfolgreich";

    public static readonly string UebertragungUpdateOnlineZeitpunktErfolgreich = "UebertragungUpdateOnlineZeitpunktErfolgreich";

    public static readonly string Uhrzeit = "Uhrzeit";

    public static readonly string unbegrenzt = "unbegrenzt";

    public static readonly string UnbegrenzteGSEinzelAktivierenDlg = "UnbegrenzteGSEinzelAktivierenDlg";

    public static readonly string unbegrenztGueltig = "unbegrenztGueltig";

    public static readonly string unbehandelterFehler = "unbehandelterFehler";

    public static readonly string UnbekanntesGeraet = "UnbekanntesGeraet";

    public static readonly string unbenutzt = "unbenutzt";

    public static readonly string UndOder = "UndOder";

    /// <summary>
    /// The trailing underscore is part of the key "und_". The neighbouring connector keys "oder"
    /// and "von" carry none, so building "und" by analogy finds nothing here.
    /// </summary>
    public static readonly string und_ = "und_";

    public static readonly string ungespeichert = "ungespeichert";

    public static readonly string UngespeicherteAenderungen = "UngespeicherteAenderungen";

    public static readonly string ungespeicherteAenderungenRueckgaengigMachen = "ungespeicherteAenderungenRueckgaengigMachen";

    public static readonly string ungueltig = "ungueltig";

    public static readonly string Unknown = "Unknown";

    /// <summary>
    /// This is the lowercase twin of Unknown and a distinct key.
    /// </summary>
    public static readonly string unknown = "unknown";

    public static readonly string Unternehmen = "Unternehmen";

    public static readonly string UnternehmenEntfernen = "UnternehmenEntfernen";

    public static readonly string UnternehmenGruppieren = "UnternehmenGruppieren";

    public static readonly string UnternehmenParameter = "UnternehmenParameter";

    public static readonly string Unternehmensstruktur = "Unternehmensstruktur";

    public static readonly string UnternehmenUebergabeprotokoll = "UnternehmenUebergabeprotokoll";

    /// <summary>
    /// Unternehmen on its own is a separate key, so the _Plural suffix is the only thing telling
    /// this one apart.
    /// </summary>
    public static readonly string Unternehmen_Plural = "Unternehmen_Plural";

    public static readonly string UpdateAbbrechen = "UpdateAbbrechen";

    public static readonly string UpdateErfolgreichUebertragen = "UpdateErfolgreichUebertragen";

    public static readonly string UpdateKonnteNichtUebertragenWerden = "UpdateKonnteNichtUebertragenWerden";

    public static readonly string UpdatesZuruecklesen = "UpdatesZuruecklesen";

    public static readonly string UpdateTimeConfig = "UpdateTimeConfig";

    public static readonly string UpdateWirdInstalliert = "UpdateWirdInstalliert";

    public static readonly string UpdateWirdUebertragen = "UpdateWirdUebertragen";

    public static readonly string UploadButton = "UploadButton";

    public static readonly string UrlInkorrekt = "UrlInkorrekt";

    public static readonly string USBVerbindung = "USBVerbindung";

    public static readonly string USBVerbindungNutzen = "USBVerbindungNutzen";

    public static readonly string UsePinCode = "UsePinCode";

    public static readonly string UsePinCodeHinweis = "UsePinCodeHinweis";

    public static readonly string UsePinCodeInfo = "UsePinCodeInfo";

    public static readonly string UserIsAutoLogout = "UserIsAutoLogout";

    public static readonly string ValidierungAusstehend = "ValidierungAusstehend";

    public static readonly string VdsExLogo = "VdsExLogo";

    public static readonly string VdsExLogoInfo = "VdsExLogoInfo";

    public static readonly string VdsKomponente = "VdsKomponente";

    public static readonly string VdsKomponenteDisabledUseKeyUnlockTime = "VdsKomponenteDisabledUseKeyUnlockTime";

    public static readonly string VdsLogo = "VdsLogo";

    public static readonly string VdsLogoInfo = "VdsLogoInfo";

    public static readonly string veraendertdurch = "veraendertdurch";

    public static readonly string VeralteteStandardwerteWarnung = "VeralteteStandardwerteWarnung";

    public static readonly string VerbindungErfolgreich = "VerbindungErfolgreich";

    public static readonly string VerbindungFehlgeschlagen = "VerbindungFehlgeschlagen";

    public static readonly string Verbindungsinformationen = "Verbindungsinformationen";

    public static readonly string VerbindungTesten = "VerbindungTesten";

    /// <summary>
    /// Inside L10n the simple name Version binds to this field, not to the System.Version type, so
    /// that type needs its namespace written out anywhere in this class.
    /// </summary>
    public static readonly string Version = "Version";

    public static readonly string VersionierungAktivieren = "VersionierungAktivieren";

    public static readonly string VersionierungDeaktivieren = "VersionierungDeaktivieren";

    public static readonly string Versionsnummer = "Versionsnummer";

    public static readonly string Versuch = "Versuch";

    public static readonly string Verwaltungsstelle = "Verwaltungsstelle";

    public static readonly string Verwaltungsstellen = "Verwaltungsstellen";

    public static readonly string Verwerfen = "Verwerfen";

    public static readonly string Verzeichnisdienst = "Verzeichnisdienst";

    public static readonly string VerzeichnisDiensteIntegration = "VerzeichnisDiensteIntegration";

    public static readonly string VerzeichnisDiensteNeuStepKonfigurationEntraIdHinweis = "VerzeichnisDiensteNeuStepKonfigurationEntraIdHinweis";

    public static readonly string VerzeichnisDiensteNeuStepKonfigurationLdapHinweis = "VerzeichnisDiensteNeuStepKonfigurationLdapHinweis";

    public static readonly string VerzeichnisDiensteNeuStepParameterHinweis = "VerzeichnisDiensteNeuStepParameterHinweis";

    public static readonly string ViaBxpUebertragen = "ViaBxpUebertragen";

    public static readonly string ViaIdentmediumUebertragen = "ViaIdentmediumUebertragen";

    public static readonly string VierAugenAnmeldung = "VierAugenAnmeldung";

    public static readonly string VierAugenAnmeldungHinweis = "VierAugenAnmeldungHinweis";

    public static readonly string Viral = "Viral";

    public static readonly string ViraleEntsperrungErfolgreich = "ViraleEntsperrungErfolgreich";

    public static readonly string ViraleEntsperrungErklaerung = "ViraleEntsperrungErklaerung";

    public static readonly string ViraleEntsperrungIdentmediumPraesentieren = "ViraleEntsperrungIdentmediumPraesentieren";

    public static readonly string ViralEntsperren = "ViralEntsperren";

    public static readonly string ViralerBefehl = "ViralerBefehl";

    public static readonly string ViraleSperrungErfolgreich = "ViraleSperrungErfolgreich";

    public static readonly string ViraleSperrungErklaerung = "ViraleSperrungErklaerung";

    public static readonly string ViraleSperrungGeneralEmpfohlen = "ViraleSperrungGeneralEmpfohlen";

    public static readonly string ViraleSperrungGueltigkeitBefehlHinweis = "ViraleSperrungGueltigkeitBefehlHinweis";

    public static readonly string ViraleSperrungGueltigkeitIgnorierenEmpfohlen = "ViraleSperrungGueltigkeitIgnorierenEmpfohlen";

    public static readonly string ViraleSperrungKurzeGueltigkeitNichtEmpfohlen = "ViraleSperrungKurzeGueltigkeitNichtEmpfohlen";

    public static readonly string ViraleSperrungLangeGueltigkeitEmpfohlen = "ViraleSperrungLangeGueltigkeitEmpfohlen";

    public static readonly string ViraleSperrungMaximumErreicht = "ViraleSperrungMaximumErreicht";

    public static readonly string ViraleSperrungOfflineEmpfohlen = "ViraleSperrungOfflineEmpfohlen";

    public static readonly string ViraleSperrungUnendlicheGueltigkeitEmpfohlen = "ViraleSperrungUnendlicheGueltigkeitEmpfohlen";

    public static readonly string ViraleSperrungWichtigeHinweise = "ViraleSperrungWichtigeHinweise";

    public static readonly string ViralSperren = "ViralSperren";

    public static readonly string VirtuellesNetzwerk = "VirtuellesNetzwerk";

    public static readonly string VnBefehlFavorit = "VnBefehlFavorit";

    public static readonly string VnBefehlFavorit_Info = "VnBefehlFavorit_Info";

    public static readonly string VNetzwerk = "VNetzwerk";

    public static readonly string von = "von";

    public static readonly string Vorhaengeschloss = "Vorhaengeschloss";

    public static readonly string Vorlagentyp = "Vorlagentyp";

    public static readonly string Vorname = "Vorname";

    public static readonly string VornamenVorNachnamenAnzeigen = "VornamenVorNachnamenAnzeigen";

    public static readonly string Waehlen = "Waehlen";

    public static readonly string Warnlevel = "Warnlevel";

    /// <summary>
    /// Warnlevel suffixes run from 0 to 2. The bare Warnlevel above is a fourth, separate key.
    /// </summary>
    public static readonly string Warnlevel0 = "Warnlevel0";

    public static readonly string Warnlevel1 = "Warnlevel1";

    public static readonly string Warnlevel2 = "Warnlevel2";

    public static readonly string WasIstViraleSperrung = "WasIstViraleSperrung";

    public static readonly string WasTunMitSchliessmedien = "WasTunMitSchliessmedien";

    /// <summary>
    /// The singular and plural forms are separate keys, as are WasTunMitTuerkomponente and
    /// WasTunMitTuerkomponenten below.
    /// </summary>
    public static readonly string WasTunMitSchliessmedium = "WasTunMitSchliessmedium";

    public static readonly string WasTunMitTuerkomponente = "WasTunMitTuerkomponente";

    public static readonly string WasTunMitTuerkomponenten = "WasTunMitTuerkomponenten";

    public static readonly string Website = "Website";

    public static readonly string Wechseln = "Wechseln";

    public static readonly string Weiter = "Weiter";

    public static readonly string WeitereInformationen = "WeitereInformationen";

    public static readonly string WeiterenParameterHinzufuegen = "WeiterenParameterHinzufuegen";

    public static readonly string WeiterePersonAnlegen = "WeiterePersonAnlegen";

    public static readonly string WeiteresSchliessmediumAnlegen = "WeiteresSchliessmediumAnlegen";

    public static readonly string WeitereTagesliste = "WeitereTagesliste";

    public static readonly string WeitereTuerAnlegen = "WeitereTuerAnlegen";

    public static readonly string WeitereTuerkomponenteAnlegen = "WeitereTuerkomponenteAnlegen";

    public static readonly string WeitereZimmerkarte = "WeitereZimmerkarte";

    public static readonly string WeitereZimmerkarteErstellen = "WeitereZimmerkarteErstellen";

    public static readonly string Weiterleitungsoptionen = "Weiterleitungsoptionen";

    public static readonly string WelcheBauformSollAngelegtWerden = "WelcheBauformSollAngelegtWerden";

    public static readonly string Wert = "Wert";

    public static readonly string WertAlt = "WertAlt";

    public static readonly string WertemengeBearbeiten = "WertemengeBearbeiten";

    public static readonly string WertemengeBearbeitenInfo = "WertemengeBearbeitenInfo";

    public static readonly string WertemengeXY = "WertemengeXY";

    /// <summary>
    /// The key contains ü, while WertemengeBearbeiten and the other Wert keys are plain ASCII.
    /// </summary>
    public static readonly string WertHinzufügen = "WertHinzufügen";

    public static readonly string WertNeu = "WertNeu";

    public static readonly string WhCommDienst = "WhCommDienst";

    public static readonly string WhCommServiceNotResponding = "WhCommServiceNotResponding";

    public static readonly string LANBENEX = "LANBENEX";

    public static readonly string LANBENEXAnzeigen = "LANBENEXAnzeigen";

    public static readonly string LANBENEXDerProgrammierkarte = "LANBENEXDerProgrammierkarte";

    public static readonly string LanbenexEingeben = "LanbenexEingeben";

    public static readonly string LanbenexHint = "LanbenexHint";

    public static readonly string LanbeNexIdent = "LanbeNexIdent";

    public static readonly string LanbeNexSchliessmedium = "LanbeNexSchliessmedium";

    public static readonly string LanbeNexTuerkomponente = "LanbeNexTuerkomponente";

    public static readonly string LANBENEXZusatzkennung = "LANBENEXZusatzkennung";

    public static readonly string WichtigeHinweise = "WichtigeHinweise";

    public static readonly string WiederholungPasswort = "WiederholungPasswort";

    public static readonly string WIFI = "WIFI";

    public static readonly string WifiKey = "WifiKey";

    public static readonly string WifiSsid = "WifiSsid";

    public static readonly string CytanexLogo = "CytanexLogo";

    public static readonly string wirdEntsperrt = "wirdEntsperrt";

    public static readonly string wirdGesperrt = "wirdGesperrt";

    public static readonly string Wizard = "Wizard";

    public static readonly string Wochenende = "Wochenende";

    public static readonly string Wochentag = "Wochentag";

    /// <summary>
    /// This key ends in an underscore and differs from Wochentag two lines up, which has neither
    /// the plural ending nor the underscore.
    /// </summary>
    public static readonly string Wochentage_ = "Wochentage_";

    public static readonly string WrongFormatOrContentOfEntityField = "WrongFormatOrContentOfEntityField";

    public static readonly string XAusgewaehltePersonen = "XAusgewaehltePersonen";

    public static readonly string XAusgewaehlteTueren = "XAusgewaehlteTueren";

    /// <summary>
    /// xStunden and xTage start with a lowercase x, while XAusgewaehltePersonen and
    /// XYErfolgreichAngelegt use upper case.
    /// </summary>
    public static readonly string xStunden = "xStunden";

    public static readonly string xTage = "xTage";

    public static readonly string XYErfolgreichAngelegt = "XYErfolgreichAngelegt";

    public static readonly string XYErfolgreichUmbenannt = "XYErfolgreichUmbenannt";

    public static readonly string Zeitereignisse = "Zeitereignisse";

    /// <summary>
    /// ZeitIntervalBis and ZeitIntervalVon use one l and a capital I. ZeitintervallVonBis and
    /// ZeitintervallXY use two l and a lowercase i.
    /// </summary>
    public static readonly string ZeitIntervalBis = "ZeitIntervalBis";

    public static readonly string ZeitintervallVonBis = "ZeitintervallVonBis";

    public static readonly string ZeitintervallXY = "ZeitintervallXY";

    public static readonly string ZeitIntervalVon = "ZeitIntervalVon";

    public static readonly string ZeitlicheEinzelschliessung = "ZeitlicheEinzelschliessung";

    public static readonly string ZeitlicheGruppenschliessung = "ZeitlicheGruppenschliessung";

    public static readonly string ZeitlicheGueltigkeit = "ZeitlicheGueltigkeit";

    public static readonly string zeitlicheGueltigkeitAendern = "zeitlicheGueltigkeitAendern";

    public static readonly string ZeitlicheGueltigkeitFuerSMXYAendern = "ZeitlicheGueltigkeitFuerSMXYAendern";

    public static readonly string Zeitprofil = "Zeitprofil";

    /// <summary>
    /// This series is numbered from 1 to 3. The unnumbered Zeitprofil above is its own key, so a 0
    /// suffix does not exist in this series.
    /// </summary>
    public static readonly string Zeitprofil1 = "Zeitprofil1";

    public static readonly string Zeitprofil2 = "Zeitprofil2";

    public static readonly string Zeitprofil3 = "Zeitprofil3";

    public static readonly string ZeitprofilAnlegen = "ZeitprofilAnlegen";

    public static readonly string ZeitprofilAnlegenParameter = "ZeitprofilAnlegenParameter";

    public static readonly string ZeitprofilAnlegenTagesliste = "ZeitprofilAnlegenTagesliste";

    public static readonly string ZeitprofilAnlegenTageslisteLabel = "ZeitprofilAnlegenTageslisteLabel";

    public static readonly string ZeitprofilAnlegenTyp = "ZeitprofilAnlegenTyp";

    public static readonly string ZeitprofilAuswaehlen = "ZeitprofilAuswaehlen";

    public static readonly string ZeitprofilChangedGlobalZpWarningText1 = "ZeitprofilChangedGlobalZpWarningText1";

    public static readonly string ZeitprofilChangedGlobalZpWarningText2 = "ZeitprofilChangedGlobalZpWarningText2";

    public static readonly string ZeitprofilCreateErrorMaxNumberOfOfflineGlobalZpReached = "ZeitprofilCreateErrorMaxNumberOfOfflineGlobalZpReached";

    public static readonly string ZeitprofilCreateErrorMaxNumberOfOfflineZpReached = "ZeitprofilCreateErrorMaxNumberOfOfflineZpReached";

    public static readonly string ZeitprofilCreateErrorMaxNumberOfZpReached = "ZeitprofilCreateErrorMaxNumberOfZpReached";

    public static readonly string ZeitprofilCreateGlobalZpWarningText1 = "ZeitprofilCreateGlobalZpWarningText1";

    public static readonly string ZeitprofilCreateGlobalZpWarningText2 = "ZeitprofilCreateGlobalZpWarningText2";

    public static readonly string ZeitprofilDauerfreigabe = "ZeitprofilDauerfreigabe";

    public static readonly string ZeitprofilDauerfreigabeInfo = "ZeitprofilDauerfreigabeInfo";

    public static readonly string ZeitprofilDeleteError = "ZeitprofilDeleteError";

    public static readonly string Zeitprofile = "Zeitprofile";

    public static readonly string ZeitprofileAuswaehlen = "ZeitprofileAuswaehlen";

    public static readonly string ZeitprofilEntfernen = "ZeitprofilEntfernen";

    public static readonly string ZeitprofilGlobal = "ZeitprofilGlobal";

    public static readonly string ZeitprofilIdentmedium = "ZeitprofilIdentmedium";

    public static readonly string ZeitprofilLoeschenNichtMoeglichDlgText1 = "ZeitprofilLoeschenNichtMoeglichDlgText1";

    public static readonly string ZeitprofilLoeschenNichtMoeglichDlgText2 = "ZeitprofilLoeschenNichtMoeglichDlgText2";

    public static readonly string ZeitprofilMussAngegebenWerden = "ZeitprofilMussAngegebenWerden";

    public static readonly string ZeitprofilNeuFavoritLabel = "ZeitprofilNeuFavoritLabel";

    /// <summary>
    /// ZeitprofilNeuRadio counts from 1 to 3, unlike the 0-based TuerOeffnenRadio series.
    /// </summary>
    public static readonly string ZeitprofilNeuRadio1 = "ZeitprofilNeuRadio1";

    public static readonly string ZeitprofilNeuRadio2 = "ZeitprofilNeuRadio2";

    public static readonly string ZeitprofilNeuRadio3 = "ZeitprofilNeuRadio3";

    public static readonly string ZeitprofilUndWeitereParameter = "ZeitprofilUndWeitereParameter";

    public static readonly string ZeitprofilZuordnen = "ZeitprofilZuordnen";

    public static readonly string Zeitpunkt = "Zeitpunkt";

    public static readonly string ZeitpunktAngepasst = "ZeitpunktAngepasst";

    public static readonly string ZeitpunktAuswaehlen = "ZeitpunktAuswaehlen";

    public static readonly string ZeitpunktFestlegen = "ZeitpunktFestlegen";

    public static readonly string ZeitraumSignalisierung = "ZeitraumSignalisierung";

    public static readonly string ZeitraumSignalisierungBis = "ZeitraumSignalisierungBis";

    public static readonly string ZeitraumSignalisierungVon = "ZeitraumSignalisierungVon";

    public static readonly string ZeitraumTooltip = "ZeitraumTooltip";

    public static readonly string Zeitzone = "Zeitzone";

    public static readonly string ZifferFuerStillenAlarm = "ZifferFuerStillenAlarm";

    public static readonly string ZifferFuerStillenAlarmInfo = "ZifferFuerStillenAlarmInfo";

    public static readonly string Zimmer = "Zimmer";

    public static readonly string ZimmerAuswaehlen = "ZimmerAuswaehlen";

    public static readonly string ZimmerkarteErstellen = "ZimmerkarteErstellen";

    /// <summary>
    /// ZKZ is upper case here and in ZKZNeuAnlegen, ZKZParameter and AnzahlZKZ, but "Zkz" in the
    /// other keys of this block.
    /// </summary>
    public static readonly string ZKZ = "ZKZ";

    public static readonly string ZkzAdresse = "ZkzAdresse";

    public static readonly string ZkzAktivieren = "ZkzAktivieren";

    public static readonly string ZkzAustauschen = "ZkzAustauschen";

    public static readonly string ZkzAustauschenGestartet = "ZkzAustauschenGestartet";

    public static readonly string ZkzAustauschenHeading = "ZkzAustauschenHeading";

    public static readonly string ZkzAustauschenSubHeading = "ZkzAustauschenSubHeading";

    public static readonly string ZkzAustauschenWarning = "ZkzAustauschenWarning";

    public static readonly string ZkzAustauschenWeiter = "ZkzAustauschenWeiter";

    public static readonly string ZkzAustauschenLanbenex = "ZkzAustauschenLanbenex";

    public static readonly string ZkzAuswaehlen = "ZkzAuswaehlen";

    public static readonly string ZkzBenoetigtText = "ZkzBenoetigtText";

    public static readonly string ZkzDatenbankMitZkzSynchronisieren = "ZkzDatenbankMitZkzSynchronisieren";

    public static readonly string ZkzDatenbankMitZkzSynchronisierenButtonText2 = "ZkzDatenbankMitZkzSynchronisierenButtonText2";

    public static readonly string ZkzDatenbankMitZkzSynchronisierenSuccess = "ZkzDatenbankMitZkzSynchronisierenSuccess";

    public static readonly string ZkzDatenbankMitZkzSynchronisierenText1 = "ZkzDatenbankMitZkzSynchronisierenText1";

    public static readonly string ZkzDatenbankMitZkzSynchronisierenText2 = "ZkzDatenbankMitZkzSynchronisierenText2";

    public static readonly string ZkzDatenbankMitZkzSynchronisierenWarnungAktor2Berechtigungen = "ZkzDatenbankMitZkzSynchronisierenWarnungAktor2Berechtigungen";

    public static readonly string ZkzExtendedServiceMode = "ZkzExtendedServiceMode";

    public static readonly string ZkzIoModul = "ZkzIoModul";

    public static readonly string ZKZNeuAnlegen = "ZKZNeuAnlegen";

    public static readonly string ZKZParameter = "ZKZParameter";

    public static readonly string ZkzSynchronisieren = "ZkzSynchronisieren";

    public static readonly string ZkzSynchronisierenButtonText2 = "ZkzSynchronisierenButtonText2";

    public static readonly string ZkzSynchronisierenText1 = "ZkzSynchronisierenText1";

    public static readonly string ZkzSynchronisierenText2 = "ZkzSynchronisierenText2";

    public static readonly string ZKZXYAnlegen = "ZKZXYAnlegen";

    public static readonly string ZuerstSpeichern = "ZuerstSpeichern";

    public static readonly string zugewiesenesSchliessmedium = "zugewiesenesSchliessmedium";

    public static readonly string zugewieseneTuerkomponente = "zugewieseneTuerkomponente";

    public static readonly string Zugriffe = "Zugriffe";

    public static readonly string zuletztSynchronisiert = "zuletztSynchronisiert";

    public static readonly string ZuMandantenansichtWechseln = "ZuMandantenansichtWechseln";

    public static readonly string zumDatensatz = "zumDatensatz";

    public static readonly string zumDatensatzPerson = "zumDatensatzPerson";

    public static readonly string zumDatensatzSchliessmedium = "zumDatensatzSchliessmedium";

    public static readonly string ZumFreigabecenter = "ZumFreigabecenter";

    public static readonly string Zuordnen = "Zuordnen";

    public static readonly string Zuordnung = "Zuordnung";

    public static readonly string ZuProgrammierendeTuerkomponente = "ZuProgrammierendeTuerkomponente";

    public static readonly string ZuProgrammierendeTuerkomponenten = "ZuProgrammierendeTuerkomponenten";

    public static readonly string ZurSwaggerDoku = "ZurSwaggerDoku";

    public static readonly string Zurueck = "Zurueck";

    public static readonly string Zuruecksetzen = "Zuruecksetzen";

    public static readonly string zurueckZurAnmeldung = "zurueckZurAnmeldung";

    public static readonly string ZusaetzlicheEmailAdressen = "ZusaetzlicheEmailAdressen";

    public static readonly string Zusatzbereich = "Zusatzbereich";

    public static readonly string Zusatzbereiche = "Zusatzbereiche";

    public static readonly string ZusatzbereichHinzufuegen = "ZusatzbereichHinzufuegen";

    public static readonly string ZusatzFunktionUnterdruecken = "ZusatzFunktionUnterdruecken";

    public static readonly string Zusatzinformation = "Zusatzinformation";

    public static readonly string Zusatzkennung = "Zusatzkennung";

    public static readonly string ZusatzkennungAnzeigen = "ZusatzkennungAnzeigen";

    public static readonly string ZusatzkennungStattLANBENEX = "ZusatzkennungStattLANBENEX";

    public static readonly string Zusatzmodule = "Zusatzmodule";

    public static readonly string ZusatzmodulLizenzschluesselEingeben = "ZusatzmodulLizenzschluesselEingeben";

    public static readonly string Zutrittsfunktion = "Zutrittsfunktion";

    public static readonly string ZutrittsfunktionAktiviert = "ZutrittsfunktionAktiviert";

    public static readonly string ZutrittsfunktionAktiviertHint = "ZutrittsfunktionAktiviertHint";

    public static readonly string ZutrittsfunktionAktiviertLocked = "ZutrittsfunktionAktiviertLocked";

    public static readonly string Zutrittskontrollzentrale = "Zutrittskontrollzentrale";

    public static readonly string zuweisen = "zuweisen";

    public static readonly string ZweiteBenutzergruppe6Augen = "ZweiteBenutzergruppe6Augen";

    public static readonly string ZweiteBenutzergruppe6AugenInfo = "ZweiteBenutzergruppe6AugenInfo";

    public static readonly string Zylinder = "Zylinder";

    public static readonly string ZylinderBatteriestatusAnzeigen = "ZylinderBatteriestatusAnzeigen";
}
