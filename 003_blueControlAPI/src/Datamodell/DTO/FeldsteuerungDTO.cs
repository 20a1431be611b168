/*
 * Describes how one field of one object type is configured, and translates an object type into the
 * localized name of its table for the record change log. Each instance pairs an ObjektId with a
 * FeldId and carries that field's flags, its data type from Datentypen and an optional
 * organisational unit type. The properties hold values only; nothing here checks them against each
 * other. SatzAenderungTabelleUebersetzen is static and independent of instance state: it takes an
 * object id and an IStringLocalizer and returns the localized text. It uses a named
 * L10n.SatzAenderungTabelle key where one is listed and a lookup by the member's name otherwise.
 */
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Resources.Localization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Datamodell.DTO;

public partial class FeldsteuerungDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// Every member has an explicit long value, so the stored number does not depend on declaration
    /// order. Renumbering a member changes the value stored for it, and any persisted value would
    /// no longer match. The values are grouped in numeric ranges with gaps between them.
    /// </summary>
    public enum FeldsteuerungObjektId : long
    {
        /// <summary>
        /// Starts at 1 rather than 0, so default(FeldsteuerungObjektId), which is 0, matches no
        /// named member.
        /// </summary>
        Person = 1,
        Tuer = 2,
        Schliessmedium = 3,
        Tuerkomponente = 4,
        Aktor = 5,
        /// <summary>
        /// Values jump from 5 to 10 here. A long in a gap can still be cast to this enum; the
        /// translator then gets it as an unnamed value, and ToString yields the digits, for example
        /// "7".
        /// </summary>
        Mandant = 10,
        Berechtigung = 20,
        Berechtigungsgruppe = 21,
        Berechtigungsgruppenbaustein = 22,
        Berechtigungsmatrix = 23,
        Transaktion = 25,
        SchliessmediumwechselHistorie = 30,
        SchliessmediumRechte = 32,
        PersonRechte = 33,
        SchliessmedienAktionen = 34,
        SchliessmedienAkkuHistorie = 35,
        TuerkomponentewechselHistorie = 40,
        TuerkomponenteRechte = 41,
        TuerRechte = 42,
        TuerkomponentenAktionen = 43,
        TuerkomponentenBatterieHistorie = 44,
        Benutzergruppe = 80,
        Benutzer = 81,
        BenutzergruppeBerechtigung = 82,
        Zeitprofil = 100,
        ZeitprofilHeader = 101,
        ZeitprofilTagesliste = 102,
        FeiertagTab = 104,
        FeiertagAllgemein = 105,
        FeiertagRegional = 106,
        Sondertag = 107,
        Abteilung = 110,
        Kostenstelle = 111,
        Schliessgruppe = 112,
        Verwaltungsstelle = 113,
        PersonReserveWm1 = 114,
        PersonReserveWm2 = 115,
        PersonReserveWm3 = 116,
        PersonReserveWm4 = 117,
        PersonReserveWm5 = 118,
        PersonReserveBezeichnung = 119,
        Land = 120,
        Region = 121,
        Standort = 122,
        Firma = 123,
        Firmeneinheit = 124,
        Gebaeude = 125,
        Anrede = 126,
        Staatsangehoerigkeit = 127,
        Taetigkeit = 128,
        Tuerart = 130,
        Tuergruppe = 131,
        TuerReserveWm1 = 132,
        TuerReserveWm2 = 133,
        TuerReserveWm3 = 134,
        TuerReserveWm4 = 135,
        TuerReserveWm5 = 136,
        TuerReserveBezeichnung = 137,
        DfgKalender = 140,
        DfgWochentag = 141,
        ProtokolleTab = 150,
        SystemProtokoll = 151,
        SatzAenderungsProtokoll = 152,
        FeldAenderungsProtokoll = 153,
        SchliessmedienBuchungen = 154,
        TuerBuchungen = 155,
        TuerkomponentenBuchungen = 156,
        PersonenBuchungen = 157,
        AuswertPersonenBuchungen = 158,
        AuswertTuerBuchungen = 159,
        /// <summary>
        /// Declared before ProtokollVorlageTab (160) and ProtokollVorlage (161) but valued 162.
        /// Source order is irrelevant, and the three values stay distinct.
        /// </summary>
        Anwesenheit = 162,
        ProtokollVorlageTab = 160,
        ProtokollVorlage = 161,
        AlarmTab = 170,
        Alarm = 171,
        OffeneAlarmeAnzahl = 172,
        Dashboard = 180,
        Notiz = 190,
        Programmiergeraet = 200,
        Programmierkarte = 201,
        ProgrammierkartewechselHistorie = 202,
        ProgrammierAdapter = 203,
        Kommunikationsgeraet = 210,
        Zkz = 220,
        ZkzTuerkomponentenZuordnung = 221,
        ZkzAktionsliste = 222,
        Aenderung = 250,
        AenderungBestandteil = 251,
        AenderungHistorie = 252,
        AenderungStatus = 253,
        Systemeinstellungen = 300,
        /// <summary>
        /// Object type of this DTO's own configuration records; the translator below has an
        /// explicit arm for it.
        /// </summary>
        Feldsteuerung = 301,
        Systemdaten = 302,
        Lizenz = 303,
        SystemInfo = 304,
        Service = 305,
        AlarmEinstellung = 306,
        Anlagenverwaltung = 307,
        AlarmEinstellungBenutzer = 308,
        Batterietyp = 310,
        LdapVerbindung = 320,
        EntraIdVerbindung = 321,
        MiddlewareZugang = 350,
        AufbuchIntervalTab = 400,
        AufbuchIntervall = 401,
        AufbuchberechtigungTab = 402,
        Aufbuchberechtigung = 403,
        AufbuchberechtigungZeit = 404,
        AufbuchberechtigungOrt = 405,
        Kommunikationsgruppe = 420,
        HotelArbeitsplatz = 450,
        HotelBereich = 451,
        Firmwareupdate = 500,
        /// <summary>
        /// Far above the other values (1000). It has no arm in the translator, so it is looked up
        /// by its member name "BenutzerEinstellungen".
        /// </summary>
        BenutzerEinstellungen = 1000
    }

    /// <summary>
    /// Typed as the long-backed enum, so any long can be stored here, including one with no named
    /// member.
    /// </summary>
    public FeldsteuerungObjektId ObjektId { get; set; }

    /// <summary>
    /// Plain long with no range or uniqueness check in this type; it identifies the field only
    /// together with ObjektId.
    /// </summary>
    public long FeldId { get; set; }

    /// <summary>
    /// Declared non-nullable but never initialized here, so it stays null until a caller or
    /// deserializer sets it.
    /// </summary>
    public string FeldBezeichnung { get; set; }

    /// <summary>
    /// Selects one of the five Datentypen members. Its default, when unset, is Boolean because that
    /// member is 0.
    /// </summary>
    public Datentypen Datentyp { get; set; }

    /// <summary>
    /// Liste, Wizard, Details, Pflicht and Standard are independent bools. This type enforces no
    /// combination of them, so, for example, Pflicht can be true while Details is false.
    /// </summary>
    public bool Liste { get; set; }

    public bool Wizard { get; set; }

    public bool Details { get; set; }

    public bool Pflicht { get; set; }

    public bool Standard { get; set; }

    /// <summary>
    /// Nullable, so an absent unit type (null) is distinct from any OrgeinheitsTyp value.
    /// </summary>
    public OrgeinheitsTyp? OrgeinheitTyp { get; set; }

    /// <summary>
    /// Tri-state: null means no value was given, which code reading it must treat separately from
    /// false.
    /// </summary>
    public bool? Reserve { get; set; }

    /// <summary>
    /// Basic, Advanced and Ultimate are separate flags. Nothing here makes them exclusive or
    /// cumulative, so any mix of true and false can be stored.
    /// </summary>
    public bool Basic { get; set; }

    public bool Advanced { get; set; }

    public bool Ultimate { get; set; }

    public bool NichtUebersetzen { get; set; }

    /// <summary>
    /// Returns the localized table name for a change-log entry. Most listed members map to the
    /// L10n.SatzAenderungTabelle key of the same name. Firma is the exception and reads the
    /// Unternehmen key. Any other value, named or not, goes to the discard arm. That arm passes the
    /// SatzAenderungTabelle type and the member's ToString text to ValueForPropertyName. For
    /// example, Zeitprofil (100) has no arm and is looked up as "Zeitprofil". An undefined 999 is
    /// passed as "999". Adding an explicit arm for a member changes which lookup path it takes.
    /// </summary>
    public static string SatzAenderungTabelleUebersetzen(
        FeldsteuerungObjektId feldsteuerungObjektId,
        IStringLocalizer<L10n> loc
    ) =>
        feldsteuerungObjektId switch
        {
            FeldsteuerungObjektId.Person => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Person
            ),
            FeldsteuerungObjektId.Tuer => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Tuer
            ),
            FeldsteuerungObjektId.Schliessmedium => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Schliessmedium
            ),
            FeldsteuerungObjektId.Tuerkomponente => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Tuerkomponente
            ),
            FeldsteuerungObjektId.Aktor => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Aktor
            ),
            FeldsteuerungObjektId.Berechtigung => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Berechtigung
            ),
            FeldsteuerungObjektId.Berechtigungsgruppe => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Berechtigungsgruppe
            ),
            FeldsteuerungObjektId.Berechtigungsgruppenbaustein => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Berechtigungsgruppenbaustein
            ),
            FeldsteuerungObjektId.Benutzergruppe => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Benutzergruppe
            ),
            FeldsteuerungObjektId.Benutzer => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Benutzer
            ),
            FeldsteuerungObjektId.BenutzergruppeBerechtigung => loc.ValueForKey(
                L10n.SatzAenderungTabelle.BenutzergruppeBerechtigung
            ),
            FeldsteuerungObjektId.ZeitprofilHeader => loc.ValueForKey(
                L10n.SatzAenderungTabelle.ZeitprofilHeader
            ),
            FeldsteuerungObjektId.ZeitprofilTagesliste => loc.ValueForKey(
                L10n.SatzAenderungTabelle.ZeitprofilTagesliste
            ),
            FeldsteuerungObjektId.FeiertagAllgemein => loc.ValueForKey(
                L10n.SatzAenderungTabelle.FeiertagAllgemein
            ),
            FeldsteuerungObjektId.FeiertagRegional => loc.ValueForKey(
                L10n.SatzAenderungTabelle.FeiertagRegional
            ),
            FeldsteuerungObjektId.Sondertag => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Sondertag
            ),
            FeldsteuerungObjektId.Abteilung => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Abteilung
            ),
            FeldsteuerungObjektId.Kostenstelle => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Kostenstelle
            ),
            FeldsteuerungObjektId.Schliessgruppe => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Schliessgruppe
            ),
            FeldsteuerungObjektId.Verwaltungsstelle => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Verwaltungsstelle
            ),
            FeldsteuerungObjektId.PersonReserveWm1 => loc.ValueForKey(
                L10n.SatzAenderungTabelle.PersonReserveWm1
            ),
            FeldsteuerungObjektId.PersonReserveWm2 => loc.ValueForKey(
                L10n.SatzAenderungTabelle.PersonReserveWm2
            ),
            FeldsteuerungObjektId.PersonReserveWm3 => loc.ValueForKey(
                L10n.SatzAenderungTabelle.PersonReserveWm3
            ),
            FeldsteuerungObjektId.PersonReserveWm4 => loc.ValueForKey(
                L10n.SatzAenderungTabelle.PersonReserveWm4
            ),
            FeldsteuerungObjektId.PersonReserveWm5 => loc.ValueForKey(
                L10n.SatzAenderungTabelle.PersonReserveWm5
            ),
            FeldsteuerungObjektId.PersonReserveBezeichnung => loc.ValueForKey(
                L10n.SatzAenderungTabelle.PersonReserveBezeichnung
            ),
            FeldsteuerungObjektId.Land => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Land
            ),
            FeldsteuerungObjektId.Region => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Region
            ),
            FeldsteuerungObjektId.Standort => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Standort
            ),
            FeldsteuerungObjektId.Firma => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Unternehmen
            ),
            FeldsteuerungObjektId.Firmeneinheit => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Firmeneinheit
            ),
            FeldsteuerungObjektId.Gebaeude => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Gebaeude
            ),
            FeldsteuerungObjektId.Tuerart => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Tuerart
            ),
            FeldsteuerungObjektId.Tuergruppe => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Tuergruppe
            ),
            FeldsteuerungObjektId.TuerReserveWm1 => loc.ValueForKey(
                L10n.SatzAenderungTabelle.TuerReserveWm1
            ),
            FeldsteuerungObjektId.TuerReserveWm2 => loc.ValueForKey(
                L10n.SatzAenderungTabelle.TuerReserveWm2
            ),
            FeldsteuerungObjektId.TuerReserveWm3 => loc.ValueForKey(
                L10n.SatzAenderungTabelle.TuerReserveWm3
            ),
            FeldsteuerungObjektId.TuerReserveWm4 => loc.ValueForKey(
                L10n.SatzAenderungTabelle.TuerReserveWm4
            ),
            FeldsteuerungObjektId.TuerReserveWm5 => loc.ValueForKey(
                L10n.SatzAenderungTabelle.TuerReserveWm5
            ),
            FeldsteuerungObjektId.TuerReserveBezeichnung => loc.ValueForKey(
                L10n.SatzAenderungTabelle.TuerReserveBezeichnung
            ),
            FeldsteuerungObjektId.DfgKalender => loc.ValueForKey(
                L10n.SatzAenderungTabelle.DfgKalender
            ),
            FeldsteuerungObjektId.Programmiergeraet => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Programmiergeraet
            ),
            FeldsteuerungObjektId.Programmierkarte => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Programmierkarte
            ),
            FeldsteuerungObjektId.Kommunikationsgeraet => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Kommunikationsgeraet
            ),
            FeldsteuerungObjektId.ZkzTuerkomponentenZuordnung => loc.ValueForKey(
                L10n.SatzAenderungTabelle.ZkzTuerkomponentenZuordnung
            ),
            FeldsteuerungObjektId.Feldsteuerung => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Feldsteuerung
            ),
            FeldsteuerungObjektId.Systemdaten => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Systemdaten
            ),
            FeldsteuerungObjektId.Lizenz => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Lizenz
            ),
            FeldsteuerungObjektId.AlarmEinstellungBenutzer => loc.ValueForKey(
                L10n.SatzAenderungTabelle.AlarmEinstellungBenutzer
            ),
            FeldsteuerungObjektId.Batterietyp => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Batterietyp
            ),
            FeldsteuerungObjektId.LdapVerbindung => loc.ValueForKey(
                L10n.SatzAenderungTabelle.LdapVerbindung
            ),
            FeldsteuerungObjektId.EntraIdVerbindung => loc.ValueForKey(
                L10n.SatzAenderungTabelle.EntraIdVerbindung
            ),
            FeldsteuerungObjektId.MiddlewareZugang => loc.ValueForKey(
                L10n.SatzAenderungTabelle.MiddlewareZugang
            ),
            FeldsteuerungObjektId.Kommunikationsgruppe => loc.ValueForKey(
                L10n.SatzAenderungTabelle.Kommunikationsgruppe
            ),
            _ => loc.ValueForPropertyName(
                typeof(L10n.SatzAenderungTabelle),
                feldsteuerungObjektId.ToString()
            )
        };

    /// <summary>
    /// No explicit values, so the members number 0 to 4 in declaration order. Inserting or
    /// reordering a member shifts the numbers of the ones after it.
    /// </summary>
    public enum Datentypen
    {
        Boolean,
        DateTime,
        Number,
        String,
        /// <summary>
        /// Last member, value 4. Appending new members after it leaves the existing numbers
        /// unchanged.
        /// </summary>
        Wertemenge,
    }
}
