/*
 * Supplies the single seeded communication group, with its schedule times derived from the
 * caller's timestamp so they fall on the seeding day.
 */
using blueControlAPI.Datamodell.DbModell;

using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell.DatabaseContext.DataSeed.Data
{
    // ReSharper disable once InconsistentNaming
    public static class DataKommunikationsgruppe
    {

        // ReSharper disable InconsistentNaming
        public static List<Kommunikationsgruppe> GetDataKommunikationsgruppe(DateTime now)
        {
            var returnList = new List<Kommunikationsgruppe>
            {
                new Kommunikationsgruppe
                {
                    // The key is fixed at 1. The daily download time keeps today's date, minutes
                    // and seconds but moves the hour to 1: at 14:37:05, AddHours(-13) gives
                    // 01:37:05. The update download time is one minute after now. Of the two
                    // update triggers, only the quantity trigger is active, with a threshold of 1.
                    Id = 1,
                    Aktiv = true,
                    Bezeichnung = "BE TAP",
                    Beschreibung = "BE TAP Group",
                    StandortId = null,
                    TaeglicherDownload = TaeglicherDownloadTyp.Tageswechsel,
                    ZeitpunktTaeglicherDownload = now.AddHours(-now.Hour + 1),
                    AktualisierungsdownloadZeitAktiv = false,
                    AktualisierungsdownloadZeit = now.AddMinutes(1),
                    AktualisierungsdownloadMengeAktiv = true,
                    AktualisierungsdownloadMenge = 1,
                    ErstelltBenutzerId = 1,
                    Erstellt = now,
                    GeaendertBenutzerId = 1,
                    Geaendert = now
                }
            };
            return returnList;
        }
    }
}
