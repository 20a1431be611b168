/*
 * Builds the fixed list of public holidays used to seed the database, grouped by LandId, with one
 * FeiertagAllgemein object per holiday. GetDataFeiertagAllgemein is the only member shown; it
 * takes one timestamp and writes it into the audit fields of every record. Each record follows one
 * of two patterns chosen by RegelungsTyp: FestDatum, which carries a fixed calendar date, or
 * OsternTage, which carries an integer offset and leaves FestDatum null. All records share one
 * start date, have no end date and are marked as valid without limit.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Datamodell.DatabaseContext.DataSeed.Data;

public static partial class DataFeiertag
{
    /// <summary>
    /// Returns a newly built list on each call, so a caller may add, remove or change entries
    /// without affecting later calls. The now argument is copied as-is into Erstellt and Geaendert
    /// of every record; passing null leaves both audit timestamps null on all entries. The Ids are
    /// set explicitly and are neither contiguous nor in ascending order: 48 and 64 are never used,
    /// and 133 sits among the LandId 5 entries while 134 comes last. Code that matches these
    /// records by Id must therefore use the Id values, not their position in the list.
    /// </summary>
    public static List<FeiertagAllgemein> GetDataFeiertagAllgemein(DateTime? now)
    {
        // Shared start of validity for every record below, fixed at midnight on the first day of
        // 2020. DateTimeKind.Utc marks the value as UTC, so any conversion treats it as already
        // universal time instead of shifting it from local time. Changing this one value moves
        // GueltigVon for all holidays together, because each initializer refers to this variable
        // rather than its own literal.
        var gueltigVonStandard = new DateTime(2020, 01, 01, 0, 0, 0, DateTimeKind.Utc);
        
        // Entries are grouped by LandId in the order 1 to 7, then 10, 11, 12, and finally 8; no
        // entry uses LandId 9. Inside each group the order is not by date. Every entry sets
        // Beschreibung to an empty string, GueltigBis to null, UnbegrenztGueltig to true, and both
        // ErstelltBenutzerId and GeaendertBenutzerId to 1. AbDatum, AbDatumTage and
        // AbDatumWochentag are null in every entry, so no record here uses a rule type built on
        // those fields.
        var data = new List<FeiertagAllgemein>
        {
            new()
            {
                 // Shows the field pattern for a FestDatum entry: RegelungsTyp is FestDatum,
                 // FestDatum holds a date and OsternTage is null. In the OsternTage entries the
                 // roles are reversed: FestDatum is null and OsternTage holds the integer, which
                 // is -2, 0, 1, 39, 49, 50 or 60 across this list. Every FestDatum value uses the
                 // year 2020, midnight and DateTimeKind.Utc, so in practice only the month and day
                 // differ between entries. When adding a holiday, keep exactly one of the two
                 // fields set to match RegelungsTyp, and choose an Id that is not already taken.
                 Id =  1,Bezeichnung = "Allerheiligen / Toussaint", Beschreibung = "", LandId = 1, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 11, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id =  2,Bezeichnung = "Feest van de arbeid / Fête du Travail", Beschreibung = "", LandId = 1, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 05, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id =  3,Bezeichnung = "Kerstmis / Noël",                        Beschreibung = "", LandId = 1, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 25, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id =  4,Bezeichnung = "Nationale feestdag / Fête National",     Beschreibung = "", LandId = 1, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 07, 21, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id =  5,Bezeichnung = "Nieuwjaar / Nouvel An",                                      Beschreibung = "", LandId = 1, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 01, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id =  6,Bezeichnung = "O.-L.-H.-Hemelvaart / Ascension",  Beschreibung = "", LandId = 1, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 39, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id =  7,Bezeichnung = "O.-L.-V.-Hemelvaart / Assomption",  Beschreibung = "", LandId = 1, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 08, 15, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id =  8,Bezeichnung = "Paasmaandag / Lundi de Pâques",                    Beschreibung = "", LandId = 1, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 1, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id =  9,Bezeichnung = "Pasen / Pâques",                                                          Beschreibung = "", LandId = 1, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 0, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 10,Bezeichnung = "Pinksteren / Pencôte",              Beschreibung = "", LandId = 1, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 49, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 11,Bezeichnung = "Pinkstermaandag / Lundi de Pencôte", Beschreibung = "", LandId = 1, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 50, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 12,Bezeichnung = "Wapenstilstand / Anniversaire 1918",    Beschreibung = "", LandId = 1, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 11, 11, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 13,Bezeichnung = "1. Weihnachtsfeiertag",          Beschreibung = "", LandId = 2, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 25, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 14,Bezeichnung = "2. Weihnachtsfeiertag",          Beschreibung = "", LandId = 2, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 26, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 15,Bezeichnung = "Christi Himmelfahrt",                   Beschreibung = "", LandId = 2, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 39, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 16,Bezeichnung = "Karfreitag",                 Beschreibung = "", LandId = 2, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = -2, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 17,Bezeichnung = "Neujahr",                            Beschreibung = "", LandId = 2, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 01, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 18,Bezeichnung = "Ostermontag",                        Beschreibung = "", LandId = 2, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 1, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 19,Bezeichnung = "Ostersonntag",                       Beschreibung = "", LandId = 2, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 0, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 20,Bezeichnung = "Pfingstmontag",                    Beschreibung = "", LandId = 2, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 50, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 21,Bezeichnung = "Pfingstsonntag",                 Beschreibung = "", LandId = 2, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 49, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 22,Bezeichnung = "Tag der Arbeit",                     Beschreibung = "", LandId = 2, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 05, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 23,Bezeichnung = "Tag der deutschen Einheit",      Beschreibung = "", LandId = 2, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 10, 03, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 24,Bezeichnung = "Armistice 1918",                                 Beschreibung = "", LandId = 3, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 11, 11, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 25,Bezeichnung = "Ascension",                      Beschreibung = "", LandId = 3, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 39, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 26,Bezeichnung = "Assomption",                        Beschreibung = "", LandId = 3, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 08, 15, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 27,Bezeichnung = "Fête du Travail",                  Beschreibung = "", LandId = 3, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 05, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 28,Bezeichnung = "Fête Nationale",                            Beschreibung = "", LandId = 3, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 07, 14, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 29,Bezeichnung = "Nouvel An",                                 Beschreibung = "", LandId = 3, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 01, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 30,Bezeichnung = "Lundi de Pâques",                       Beschreibung = "", LandId = 3, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 1, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 31,Bezeichnung = "Lundi de Pencôte",                   Beschreibung = "", LandId = 3, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 50, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 32,Bezeichnung = "Noël",    Beschreibung = "", LandId = 3, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 25, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 33,Bezeichnung = "Pâques",                                  Beschreibung = "", LandId = 3, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 0, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 34,Bezeichnung = "Pencôte",                     Beschreibung = "", LandId = 3, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 49, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 35,Bezeichnung = "Toussaint",                      Beschreibung = "", LandId = 3, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 11, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 36,Bezeichnung = "Victoire 1945",                      Beschreibung = "", LandId = 3, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 05, 08, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 37,Bezeichnung = "Natale",                                     Beschreibung = "", LandId = 4, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 25, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 38,Bezeichnung = "Santo Stefano",                              Beschreibung = "", LandId = 4, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 26, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 39,Bezeichnung = "Ognissanti",                      Beschreibung = "", LandId = 4, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 11, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 40,Bezeichnung = "Epifania",                                 Beschreibung = "", LandId = 4, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 01, 06, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 41,Bezeichnung = "Festa della Liberazione",         Beschreibung = "", LandId = 4, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 04, 25, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 42,Bezeichnung = "Immacolata Concezione",                      Beschreibung = "", LandId = 4, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 08, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 43,Bezeichnung = "Assunzione di Maria",                        Beschreibung = "", LandId = 4, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 08, 15, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 44,Bezeichnung = "Festa della Repubblica",      Beschreibung = "", LandId = 4, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 06, 02, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 45,Bezeichnung = "Capodanno",                             Beschreibung = "", LandId = 4, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 01, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 46,Bezeichnung = "Pasqua",                                  Beschreibung = "", LandId = 4, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 0, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 47,Bezeichnung = "Lunedì di Pasqua",                      Beschreibung = "", LandId = 4, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 1, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 49,Bezeichnung = "Festa dei Lavoratori",                   Beschreibung = "", LandId = 4, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 05, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 50,Bezeichnung = "Allerheiligen / Toussaint",              Beschreibung = "", LandId = 5, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 11, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 51,Bezeichnung = "Christi Himmelfahrt / Ascension",        Beschreibung = "", LandId = 5, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 39, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 52,Bezeichnung = "Mariä Himmelfahrt / Assomption",         Beschreibung = "", LandId = 5, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 08, 15, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 53,Bezeichnung = "Nationalfeiertag Luxembourg / Fête National Luxembourg",  Beschreibung = "", LandId = 5, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 06, 23, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 54,Bezeichnung = "Neujahrstag / Nouvel An",          Beschreibung = "", LandId = 5, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 01, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 55,Bezeichnung = "Ostermontag / Lundi de Pâques",    Beschreibung = "", LandId = 5, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 1, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 56,Bezeichnung = "Ostern / Pâques",        Beschreibung = "", LandId = 5, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 0, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 57,Bezeichnung = "Pfingsten / Pencôte",             Beschreibung = "", LandId = 5, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 49, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 58,Bezeichnung = "Pfingstmontag / Lundi de Pencôte", Beschreibung = "", LandId = 5, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 50, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 59,Bezeichnung = "Stephanstag / Saint Etienne",          Beschreibung = "", LandId = 5, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 26, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 60,Bezeichnung = "Tag der Arbeit / Fête du Travail",       Beschreibung = "", LandId = 5, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 05, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 61,Bezeichnung = "Weihnachten / Noël",           Beschreibung = "", LandId = 5, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 25, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 133,Bezeichnung = "Europatag / Journée de l’Europe",                         Beschreibung = "", LandId = 5, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 05, 09, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 62,Bezeichnung = "1. Kerstdag",         Beschreibung = "", LandId = 6, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 25, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 63,Bezeichnung = "1. Paasdag",       Beschreibung = "", LandId = 6, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 0, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 65,Bezeichnung = "1. Pinksterdag",  Beschreibung = "", LandId = 6, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 49, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 66,Bezeichnung = "2. Kerstdag",     Beschreibung = "", LandId = 6, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 26, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 67,Bezeichnung = "2. Paasdag",       Beschreibung = "", LandId = 6, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 1, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 68,Bezeichnung = "2. Pinksterdag",  Beschreibung = "", LandId = 6, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 50, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 69,Bezeichnung = "Goede vrijdag",            Beschreibung = "", LandId = 6, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = -2, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 70,Bezeichnung = "Hemelvaartsdag",           Beschreibung = "", LandId = 6, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 39, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 71,Bezeichnung = "Koningsdag",                    Beschreibung = "", LandId = 6, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 04, 27, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 72,Bezeichnung = "Nieuwjaarsdag",            Beschreibung = "", LandId = 6, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 01, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 73,Bezeichnung = "1. Weihnachtsfeiertag",  Beschreibung = "", LandId = 7, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 25, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 74,Bezeichnung = "2. Weihnachtsfeiertag",  Beschreibung = "", LandId = 7, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 26, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 75,Bezeichnung = "Allerheiligen",          Beschreibung = "", LandId = 7, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 11, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 76,Bezeichnung = "Christi Himmelfahrt",           Beschreibung = "", LandId = 7, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 39, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 77,Bezeichnung = "Frohnleichnam",                Beschreibung = "", LandId = 7, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 60, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 78,Bezeichnung = "Hl. Drei Könige",               Beschreibung = "", LandId = 7, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 01, 06, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 79,Bezeichnung = "Maria Empfängnis",      Beschreibung = "", LandId = 7, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 08, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 80,Bezeichnung = "Maria Himmelfahrt",      Beschreibung = "", LandId = 7, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 08, 15, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 81,Bezeichnung = "Nationalfeiertag",         Beschreibung = "", LandId = 7, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 10, 26, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 82,Bezeichnung = "Neujahr",              Beschreibung = "", LandId = 7, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 01, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 83,Bezeichnung = "Ostermontag",          Beschreibung = "", LandId = 7, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 1, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 84,Bezeichnung = "Ostersonntag",         Beschreibung = "", LandId = 7, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 0, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 85,Bezeichnung = "Pfingstmontag",        Beschreibung = "", LandId = 7, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 50, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 86,Bezeichnung = "Pfingstsonntag",       Beschreibung = "", LandId = 7, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 49, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 87,Bezeichnung = "Staatsfeiertag",       Beschreibung = "", LandId = 7, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 05, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 88,Bezeichnung = "1 de Mayo",             Beschreibung = "", LandId = 10, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 05, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 89,Bezeichnung = "Año Nuevo",       Beschreibung = "", LandId = 10, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 01, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 90,Bezeichnung = "Asunción",              Beschreibung = "", LandId = 10, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 08, 15, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 91,Bezeichnung = "Dia de la Constitución",  Beschreibung = "", LandId = 10, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 06, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 92,Bezeichnung = "Epifania del Señor",     Beschreibung = "", LandId = 10, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 01, 06, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 93,Bezeichnung = "Fiesta Nacional",        Beschreibung = "", LandId = 10, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 10, 12, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 94,Bezeichnung = "Inmaculada Concepción",          Beschreibung = "", LandId = 10, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 08, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 95,Bezeichnung = "Navidad",        Beschreibung = "", LandId = 10, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 25, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 96,Bezeichnung = "Todos los Santos",       Beschreibung = "", LandId = 10, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 11, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 97,Bezeichnung = "Viernes Santo",         Beschreibung = "", LandId = 10, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = -2, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 98,Bezeichnung = "August Bank Holiday",    Beschreibung = "", LandId = 11, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 08, 31, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 99,Bezeichnung = "Boxing Day",     Beschreibung = "", LandId = 11, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 26, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 100,Bezeichnung = "Christmas Day",       Beschreibung = "", LandId = 11, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 25, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 101,Bezeichnung = "Easter Monday",    Beschreibung = "", LandId = 11, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 1, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 102,Bezeichnung = "Easter Sunday",    Beschreibung = "", LandId = 11, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 0, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 103,Bezeichnung = "Good Friday",     Beschreibung = "", LandId = 11, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = -2, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 104,Bezeichnung = "May Day",      Beschreibung = "", LandId = 11, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 05, 04, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 105,Bezeichnung = "New Years Day",   Beschreibung = "", LandId = 11, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 01, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 106,Bezeichnung = "Spring Bank Holiday",  Beschreibung = "", LandId = 11, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 05, 25, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 107,Bezeichnung = "Den obnovy samostatného českého státu, Nový rok",  Beschreibung = "", LandId = 12, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 01, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 108,Bezeichnung = "Svátek práce",     Beschreibung = "", LandId = 12, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 05, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 109,Bezeichnung = "Den vítězství",      Beschreibung = "", LandId = 12, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 05, 08, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 110,Bezeichnung = "Den slovanských věrozvěstů Cyrila a Metoděje",    Beschreibung = "", LandId = 12, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 07, 05, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 111,Bezeichnung = "Den upálení mistra Jana Husa", Beschreibung = "", LandId = 12, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 07, 06, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 112,Bezeichnung = "Den české státnosti",      Beschreibung = "", LandId = 12, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 09, 28, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 113,Bezeichnung = "Den vzniku samostatného československého státu",    Beschreibung = "", LandId = 12, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 10, 28, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 114,Bezeichnung = "Den boje za svobodu a demokracii",      Beschreibung = "", LandId = 12, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 11, 17, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 115,Bezeichnung = "Štědrý den",        Beschreibung = "", LandId = 12, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 24, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 116,Bezeichnung = "1. svátek vánoční",   Beschreibung = "", LandId = 12, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 25, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 117,Bezeichnung = "2. svátek vánoční",   Beschreibung = "", LandId = 12, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 26, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 118,Bezeichnung = "Velký pátek",        Beschreibung = "", LandId = 12, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = -2, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 119,Bezeichnung = "Velikonoční pondělí",        Beschreibung = "", LandId = 12, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 1, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 120,Bezeichnung = "Boże Ciało",         Beschreibung = "", LandId = 8, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 60, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 121,Bezeichnung = "Boże Narodzenie (pierwszy dzień)",Beschreibung = "", LandId = 8, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 25, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 122,Bezeichnung = "Boże Narodzenie (drugi dzień)",Beschreibung = "", LandId = 8, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 26, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 123,Bezeichnung = "Nowy Rok",                          Beschreibung = "", LandId = 8, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 01, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 124,Bezeichnung = "Poniedziałek Wielkanocny",  Beschreibung = "", LandId = 8, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 1, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 125,Bezeichnung = "Święto Konstytucji Trzeciego Maja",      Beschreibung = "", LandId = 8, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 05, 03, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 126,Bezeichnung = "Święto Niepodległości",     Beschreibung = "", LandId = 8, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 11, 11, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 127,Bezeichnung = "Święto Pracy",               Beschreibung = "", LandId = 8, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 05, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 128,Bezeichnung = "Święto Trzech Króli",       Beschreibung = "", LandId = 8, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 01, 06, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 129,Bezeichnung = "Wielkanoc",                            Beschreibung = "", LandId = 8, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 0, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 130,Bezeichnung = "Wniebowzięcie Najświętszej Maryi Panny",      Beschreibung = "", LandId = 8, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 08, 15, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 131,Bezeichnung = "Wszystkich Świętych",        Beschreibung = "", LandId = 8, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 11, 01, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 132,Bezeichnung = "Zielone Świątki",  Beschreibung = "", LandId = 8, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.OsternTage, FestDatum = null, OsternTage = 49, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            },
            new()
            {
                 Id = 134,Bezeichnung = "Wigilia Bożego Narodzenia",      Beschreibung = "", LandId = 8, GueltigVon = gueltigVonStandard, GueltigBis = null, UnbegrenztGueltig = true, RegelungsTyp = FeiertagRegelungsTypen.FestDatum, FestDatum = new DateTime(2020, 12, 24, 0, 0, 0, DateTimeKind.Utc), OsternTage = null, AbDatum = null, AbDatumTage = null, AbDatumWochentag = null, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            }
        };


        // The list is returned as built, in declaration order, with no sorting or filtering, so
        // seed order follows the initializer above.
        return data;
    }
}
