/*
 * Builds fixed seed rows for time profiles: 38 headers and one day list per header, both numbered
 * 1 to 38. The two methods share no state, and each call allocates new lists and new objects. The
 * only link between the two results is that day list n carries ZeitprofilHeaderId n, which points
 * at header Id n. Both methods take the same nullable timestamp and copy it into Erstellt and
 * Geaendert on every row, so passing one value to both calls gives the whole set a single creation
 * time. Every row names user Id 1 as both creator and last editor.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

using static blueControlAPI.Datamodell.DTO.ZeitprofilHeaderDTO;

namespace blueControlAPI.Datamodell.DatabaseContext.DataSeed.Data
{
    /// <summary>
    /// Static holder with no fields, so neither method depends on the other or on earlier calls.
    /// Repeated calls return equal content in new list instances, and only the timestamps change
    /// with the argument. Adding a profile means adding a header here and a day list below with
    /// matching numbers, because neither method checks the other and nothing computes the keys.
    /// </summary>
    public static class DataZeitprofil
    {
        /// <summary>
        /// Returns the 38 header rows in Id order. The argument is assigned directly to the
        /// nullable Erstellt and Geaendert properties, so a null argument leaves both null on every
        /// row rather than substituting a time. The method has no input besides now, so the count,
        /// the keys and all texts are the same on every call.
        /// </summary>
        public static List<ZeitprofilHeader> GetDataZeitprofilHeader(DateTime? now)
        {
            // Every header has Zeitprofiltyp Zeitprofiltypen.Global, and the using static
            // directive on ZeitprofilHeaderDTO is what lets that nested type be written
            // unqualified here. No header is marked as a favorite. Bezeichnung and Beschreibung
            // hold strings of the form @@DefaultTextZPBezeichnung.ZPn and
            // @@DefaultTextZPBeschreibung.ZPn, whose suffix n equals the row Id. For example, row
            // 5 carries @@DefaultTextZPBezeichnung.ZP5 rather than a finished label.
            List<ZeitprofilHeader> dataZeitprofilHeader = new List<ZeitprofilHeader>
            {
                new ZeitprofilHeader
                {
                    // Id and Zeitprofilnummer are equal on each row and run from 1 to 38 without
                    // gaps. The keys are written out explicitly, and the day lists in
                    // GetDataZeitprofilTagesliste refer to them by value. Changing an Id here
                    // without changing the matching ZeitprofilHeaderId would leave that day list
                    // pointing at a different header or at none. ErstelltBenutzerId and
                    // GeaendertBenutzerId are both 1, and Erstellt and Geaendert take the same
                    // now, so each row starts out looking unchanged since creation.
                    Id = 1, Zeitprofilnummer = 1, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP1", Beschreibung = "@@DefaultTextZPBeschreibung.ZP1", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 2, Zeitprofilnummer = 2, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP2", Beschreibung = "@@DefaultTextZPBeschreibung.ZP2", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 3, Zeitprofilnummer = 3, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP3", Beschreibung = "@@DefaultTextZPBeschreibung.ZP3", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 4, Zeitprofilnummer = 4, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP4", Beschreibung = "@@DefaultTextZPBeschreibung.ZP4", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 5, Zeitprofilnummer = 5, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP5", Beschreibung = "@@DefaultTextZPBeschreibung.ZP5", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 6, Zeitprofilnummer = 6, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP6", Beschreibung = "@@DefaultTextZPBeschreibung.ZP6", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 7, Zeitprofilnummer = 7, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP7", Beschreibung = "@@DefaultTextZPBeschreibung.ZP7", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 8, Zeitprofilnummer = 8, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP8", Beschreibung = "@@DefaultTextZPBeschreibung.ZP8", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 9, Zeitprofilnummer = 9, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP9", Beschreibung = "@@DefaultTextZPBeschreibung.ZP9", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 10, Zeitprofilnummer = 10, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP10", Beschreibung = "@@DefaultTextZPBeschreibung.ZP10", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 11, Zeitprofilnummer = 11, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP11", Beschreibung = "@@DefaultTextZPBeschreibung.ZP11", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 12, Zeitprofilnummer = 12, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP12", Beschreibung = "@@DefaultTextZPBeschreibung.ZP12", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 13, Zeitprofilnummer = 13, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP13", Beschreibung = "@@DefaultTextZPBeschreibung.ZP13", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 14, Zeitprofilnummer = 14, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP14", Beschreibung = "@@DefaultTextZPBeschreibung.ZP14", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 15, Zeitprofilnummer = 15, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP15", Beschreibung = "@@DefaultTextZPBeschreibung.ZP15", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 16, Zeitprofilnummer = 16, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP16", Beschreibung = "@@DefaultTextZPBeschreibung.ZP16", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 17, Zeitprofilnummer = 17, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP17", Beschreibung = "@@DefaultTextZPBeschreibung.ZP17", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 18, Zeitprofilnummer = 18, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP18", Beschreibung = "@@DefaultTextZPBeschreibung.ZP18", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 19, Zeitprofilnummer = 19, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP19", Beschreibung = "@@DefaultTextZPBeschreibung.ZP19", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 20, Zeitprofilnummer = 20, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP20", Beschreibung = "@@DefaultTextZPBeschreibung.ZP20", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 21, Zeitprofilnummer = 21, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP21", Beschreibung = "@@DefaultTextZPBeschreibung.ZP21", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 22, Zeitprofilnummer = 22, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP22", Beschreibung = "@@DefaultTextZPBeschreibung.ZP22", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 23, Zeitprofilnummer = 23, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP23", Beschreibung = "@@DefaultTextZPBeschreibung.ZP23", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 24, Zeitprofilnummer = 24, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP24", Beschreibung = "@@DefaultTextZPBeschreibung.ZP24", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 25, Zeitprofilnummer = 25, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP25", Beschreibung = "@@DefaultTextZPBeschreibung.ZP25", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 26, Zeitprofilnummer = 26, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP26", Beschreibung = "@@DefaultTextZPBeschreibung.ZP26", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 27, Zeitprofilnummer = 27, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP27", Beschreibung = "@@DefaultTextZPBeschreibung.ZP27", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 28, Zeitprofilnummer = 28, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP28", Beschreibung = "@@DefaultTextZPBeschreibung.ZP28", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 29, Zeitprofilnummer = 29, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP29", Beschreibung = "@@DefaultTextZPBeschreibung.ZP29", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 30, Zeitprofilnummer = 30, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP30", Beschreibung = "@@DefaultTextZPBeschreibung.ZP30", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 31, Zeitprofilnummer = 31, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP31", Beschreibung = "@@DefaultTextZPBeschreibung.ZP31", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 32, Zeitprofilnummer = 32, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP32", Beschreibung = "@@DefaultTextZPBeschreibung.ZP32", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 33, Zeitprofilnummer = 33, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP33", Beschreibung = "@@DefaultTextZPBeschreibung.ZP33", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 34, Zeitprofilnummer = 34, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP34", Beschreibung = "@@DefaultTextZPBeschreibung.ZP34", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 35, Zeitprofilnummer = 35, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP35", Beschreibung = "@@DefaultTextZPBeschreibung.ZP35", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 36, Zeitprofilnummer = 36, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP36", Beschreibung = "@@DefaultTextZPBeschreibung.ZP36", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 37, Zeitprofilnummer = 37, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP37", Beschreibung = "@@DefaultTextZPBeschreibung.ZP37", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilHeader
                {
                    Id = 38, Zeitprofilnummer = 38, Zeitprofiltyp = Zeitprofiltypen.Global, Zeitprofilfavorit = false, Bezeichnung = "@@DefaultTextZPBezeichnung.ZP38", Beschreibung = "@@DefaultTextZPBeschreibung.ZP38", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                }
            };

            // The caller receives a newly built list on every call, so adding, removing or editing
            // entries in it does not affect what later calls return.
            return dataZeitprofilHeader;
        }


        /// <summary>
        /// Returns the 38 day lists in Id order, one per header, and each has TageslistenNummer 0.
        /// Montag to Sonntag select weekdays, while Feiertag and Sondertag are true only on row 1.
        /// Row 1 is the full week. Rows 2 to 28 are contiguous runs from one start day up to Sunday
        /// or shorter, each one day shorter than the last: rows 2 to 7 go Monday–Saturday, then
        /// Monday–Friday, down to Monday alone; rows 8 to 13 start on Tuesday; and row 28 is Sunday
        /// alone. The full Monday-to-Sunday run appears only as row 1.
        /// </summary>
        public static List<ZeitprofilTagesliste> GetDataZeitprofilTagesliste(DateTime? now)
        {
            // Rows 29 to 36 select days that are not adjacent. Row 29 is Monday, Wednesday, Friday
            // and Sunday; 30 drops Sunday; 31 keeps Monday and Wednesday. Row 32 is Tuesday,
            // Thursday and Saturday, and 33 is Tuesday and Thursday. Row 34 is Wednesday, Friday
            // and Sunday, 35 is Wednesday and Friday, and 36 is Thursday and Saturday. Rows 37 and
            // 38 are Monday to Friday and are the only rows whose window in interval 0 is narrower
            // than the whole day.
            List<ZeitprofilTagesliste> dataZeitprofilTagesliste = new List<ZeitprofilTagesliste>
            {
                new ZeitprofilTagesliste
                {
                    // Each row has four start/end pairs, but only pair 0 is set and pairs 1 to 3
                    // are left at 0 to 0. The numbers fit minutes since midnight: 1439 = 23 × 60 +
                    // 59, so 0 to 1439 runs from the first to the last minute of a day, and rows 1
                    // to 36 all use it. Row 37 uses 420 to 1020, which is 7 × 60 to 17 × 60. Row
                    // 38 uses 360 to 1080, which is 6 × 60 to 18 × 60.
                    Id = 1, ZeitprofilHeaderId = 1, TageslistenNummer = 0, Montag = true, Dienstag = true, Mittwoch = true, Donnerstag = true, Freitag = true, Samstag = true, Sonntag = true, Feiertag = true, Sondertag = true,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 2, ZeitprofilHeaderId = 2, TageslistenNummer = 0, Montag = true, Dienstag = true, Mittwoch = true, Donnerstag = true, Freitag = true, Samstag = true, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 3, ZeitprofilHeaderId = 3, TageslistenNummer = 0, Montag = true, Dienstag = true, Mittwoch = true, Donnerstag = true, Freitag = true, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 4, ZeitprofilHeaderId = 4, TageslistenNummer = 0, Montag = true, Dienstag = true, Mittwoch = true, Donnerstag = true, Freitag = false, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 5, ZeitprofilHeaderId = 5, TageslistenNummer = 0, Montag = true, Dienstag = true, Mittwoch = true, Donnerstag = false, Freitag = false, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 6, ZeitprofilHeaderId = 6, TageslistenNummer = 0, Montag = true, Dienstag = true, Mittwoch = false, Donnerstag = false, Freitag = false, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 7, ZeitprofilHeaderId = 7, TageslistenNummer = 0, Montag = true, Dienstag = false, Mittwoch = false, Donnerstag = false, Freitag = false, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 8, ZeitprofilHeaderId = 8, TageslistenNummer = 0, Montag = false, Dienstag = true, Mittwoch = true, Donnerstag = true, Freitag = true, Samstag = true, Sonntag = true, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 9, ZeitprofilHeaderId = 9, TageslistenNummer = 0, Montag = false, Dienstag = true, Mittwoch = true, Donnerstag = true, Freitag = true, Samstag = true, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 10, ZeitprofilHeaderId = 10, TageslistenNummer = 0, Montag = false, Dienstag = true, Mittwoch = true, Donnerstag = true, Freitag = true, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 11, ZeitprofilHeaderId = 11, TageslistenNummer = 0, Montag = false, Dienstag = true, Mittwoch = true, Donnerstag = true, Freitag = false, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 12, ZeitprofilHeaderId = 12, TageslistenNummer = 0, Montag = false, Dienstag = true, Mittwoch = true, Donnerstag = false, Freitag = false, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 13, ZeitprofilHeaderId = 13, TageslistenNummer = 0, Montag = false, Dienstag = true, Mittwoch = false, Donnerstag = false, Freitag = false, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 14, ZeitprofilHeaderId = 14, TageslistenNummer = 0, Montag = false, Dienstag = false, Mittwoch = true, Donnerstag = true, Freitag = true, Samstag = true, Sonntag = true, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 15, ZeitprofilHeaderId = 15, TageslistenNummer = 0, Montag = false, Dienstag = false, Mittwoch = true, Donnerstag = true, Freitag = true, Samstag = true, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 16, ZeitprofilHeaderId = 16, TageslistenNummer = 0, Montag = false, Dienstag = false, Mittwoch = true, Donnerstag = true, Freitag = true, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 17, ZeitprofilHeaderId = 17, TageslistenNummer = 0, Montag = false, Dienstag = false, Mittwoch = true, Donnerstag = true, Freitag = false, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 18, ZeitprofilHeaderId = 18, TageslistenNummer = 0, Montag = false, Dienstag = false, Mittwoch = true, Donnerstag = false, Freitag = false, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 19, ZeitprofilHeaderId = 19, TageslistenNummer = 0, Montag = false, Dienstag = false, Mittwoch = false, Donnerstag = true, Freitag = true, Samstag = true, Sonntag = true, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 20, ZeitprofilHeaderId = 20, TageslistenNummer = 0, Montag = false, Dienstag = false, Mittwoch = false, Donnerstag = true, Freitag = true, Samstag = true, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 21, ZeitprofilHeaderId = 21, TageslistenNummer = 0, Montag = false, Dienstag = false, Mittwoch = false, Donnerstag = true, Freitag = true, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 22, ZeitprofilHeaderId = 22, TageslistenNummer = 0, Montag = false, Dienstag = false, Mittwoch = false, Donnerstag = true, Freitag = false, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 23, ZeitprofilHeaderId = 23, TageslistenNummer = 0, Montag = false, Dienstag = false, Mittwoch = false, Donnerstag = false, Freitag = true, Samstag = true, Sonntag = true, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 24, ZeitprofilHeaderId = 24, TageslistenNummer = 0, Montag = false, Dienstag = false, Mittwoch = false, Donnerstag = false, Freitag = true, Samstag = true, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 25, ZeitprofilHeaderId = 25, TageslistenNummer = 0, Montag = false, Dienstag = false, Mittwoch = false, Donnerstag = false, Freitag = true, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 26, ZeitprofilHeaderId = 26, TageslistenNummer = 0, Montag = false, Dienstag = false, Mittwoch = false, Donnerstag = false, Freitag = false, Samstag = true, Sonntag = true, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 27, ZeitprofilHeaderId = 27, TageslistenNummer = 0, Montag = false, Dienstag = false, Mittwoch = false, Donnerstag = false, Freitag = false, Samstag = true, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 28, ZeitprofilHeaderId = 28, TageslistenNummer = 0, Montag = false, Dienstag = false, Mittwoch = false, Donnerstag = false, Freitag = false, Samstag = false, Sonntag = true, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 29, ZeitprofilHeaderId = 29, TageslistenNummer = 0, Montag = true, Dienstag = false, Mittwoch = true, Donnerstag = false, Freitag = true, Samstag = false, Sonntag = true, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 30, ZeitprofilHeaderId = 30, TageslistenNummer = 0, Montag = true, Dienstag = false, Mittwoch = true, Donnerstag = false, Freitag = true, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 31, ZeitprofilHeaderId = 31, TageslistenNummer = 0, Montag = true, Dienstag = false, Mittwoch = true, Donnerstag = false, Freitag = false, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 32, ZeitprofilHeaderId = 32, TageslistenNummer = 0, Montag = false, Dienstag = true, Mittwoch = false, Donnerstag = true, Freitag = false, Samstag = true, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 33, ZeitprofilHeaderId = 33, TageslistenNummer = 0, Montag = false, Dienstag = true, Mittwoch = false, Donnerstag = true, Freitag = false, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 34, ZeitprofilHeaderId = 34, TageslistenNummer = 0, Montag = false, Dienstag = false, Mittwoch = true, Donnerstag = false, Freitag = true, Samstag = false, Sonntag = true, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 35, ZeitprofilHeaderId = 35, TageslistenNummer = 0, Montag = false, Dienstag = false, Mittwoch = true, Donnerstag = false, Freitag = true, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 36, ZeitprofilHeaderId = 36, TageslistenNummer = 0, Montag = false, Dienstag = false, Mittwoch = false, Donnerstag = true, Freitag = false, Samstag = true, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 0, EndeZeitintervall0 = 1439, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 37, ZeitprofilHeaderId = 37, TageslistenNummer = 0, Montag = true, Dienstag = true, Mittwoch = true, Donnerstag = true, Freitag = true, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 420, EndeZeitintervall0 = 1020, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                },
                new ZeitprofilTagesliste
                {
                    Id = 38, ZeitprofilHeaderId = 38, TageslistenNummer = 0, Montag = true, Dienstag = true, Mittwoch = true, Donnerstag = true, Freitag = true, Samstag = false, Sonntag = false, Feiertag = false, Sondertag = false,
                    StartZeitintervall0 = 360, EndeZeitintervall0 = 1080, StartZeitintervall1 = 0, EndeZeitintervall1 = 0, StartZeitintervall2 = 0, EndeZeitintervall2 = 0, StartZeitintervall3 = 0, EndeZeitintervall3 = 0, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
                }
            };

            // As with the headers, a new list is built on every call. The order matches the header
            // list, so index i in both lists belongs to the same profile, Id i + 1; for example,
            // index 0 pairs header 1 with day list 1.
            return dataZeitprofilTagesliste;
        }
    }
}
