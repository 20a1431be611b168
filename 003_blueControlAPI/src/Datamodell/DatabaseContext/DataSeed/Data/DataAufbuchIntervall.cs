/*
 * Supplies a fixed set of fourteen AufbuchIntervall seed rows with hand-assigned Ids 1 to 14. The
 * rows fall into four groups by Intervaltyp: one Ohne row, five hour-based rows, five day-based
 * rows and three weekday-based rows. Every row carries the same audit values: user 1 as both
 * creator and last editor, with both timestamps taken from the caller's now.
 */
using System;
using System.Collections.Generic;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DatabaseContext.DataSeed.Data
{
    public static class DataAufbuchIntervall
    {
        /// <summary>
        /// The only input is now, which is nullable and is copied unchanged into Erstellt and
        /// Geaendert of every row, so passing null leaves all timestamps null. The Ids and interval
        /// values are the same on every call.
        /// </summary>
        public static List<AufbuchIntervall> GetDataAufbuchIntervalle(DateTime? now)
        {
            // Ids are set by hand and must stay unique across the list, so a new entry needs an Id
            // not used here. Each Beschreibung string is its Bezeichnung string with Beschreibung
            // appended.
            List<AufbuchIntervall> list = new List<AufbuchIntervall> { new AufbuchIntervall
            {
                // For Ohne the time value is 0. In the Stunden and Tage rows IntervalWertZeit
                // holds the count in that unit, for example Id 4 is Stunden with 8 and Id 10 is
                // Tage with 7, while IntervalWertWochentage stays Mo. Only the Wochentage rows
                // (Ids 12 to 14) vary the weekday value, using MoFr, MoSa and MoSo with
                // IntervalWertZeit 0.
                Id = 1L, Bezeichnung = "@@AufbuchIntervallOhne", Beschreibung = "@@AufbuchIntervallOhneBeschreibung", Intervaltyp = GlobalEnums.AufbuchIntervalltyp.Ohne, IntervalWertZeit = 0, IntervalWertWochentage = GlobalEnums.AufbuchIntervallWochentage.Mo, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            }, new AufbuchIntervall
            {
                Id = 2L, Bezeichnung = "@@AufbuchIntervall2Stunden", Beschreibung = "@@AufbuchIntervall2StundenBeschreibung", Intervaltyp = GlobalEnums.AufbuchIntervalltyp.Stunden, IntervalWertZeit = 2, IntervalWertWochentage = GlobalEnums.AufbuchIntervallWochentage.Mo, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            }, new AufbuchIntervall
            {
                Id = 3L, Bezeichnung = "@@AufbuchIntervall4Stunden", Beschreibung = "@@AufbuchIntervall4StundenBeschreibung", Intervaltyp = GlobalEnums.AufbuchIntervalltyp.Stunden, IntervalWertZeit = 4, IntervalWertWochentage = GlobalEnums.AufbuchIntervallWochentage.Mo, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            }, new AufbuchIntervall
            {
                Id = 4L, Bezeichnung = "@@AufbuchIntervall8Stunden", Beschreibung = "@@AufbuchIntervall8StundenBeschreibung", Intervaltyp = GlobalEnums.AufbuchIntervalltyp.Stunden, IntervalWertZeit = 8, IntervalWertWochentage = GlobalEnums.AufbuchIntervallWochentage.Mo, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            }, new AufbuchIntervall
            {
                Id = 5L, Bezeichnung = "@@AufbuchIntervall10Stunden", Beschreibung = "@@AufbuchIntervall10StundenBeschreibung", Intervaltyp = GlobalEnums.AufbuchIntervalltyp.Stunden, IntervalWertZeit = 10, IntervalWertWochentage = GlobalEnums.AufbuchIntervallWochentage.Mo, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            }, new AufbuchIntervall
            {
                Id = 6L, Bezeichnung = "@@AufbuchIntervall24Stunden", Beschreibung = "@@AufbuchIntervall24StundenBeschreibung", Intervaltyp = GlobalEnums.AufbuchIntervalltyp.Stunden, IntervalWertZeit = 24, IntervalWertWochentage = GlobalEnums.AufbuchIntervallWochentage.Mo, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            }, new AufbuchIntervall
            {
                Id = 7L, Bezeichnung = "@@AufbuchIntervall1Tag", Beschreibung = "@@AufbuchIntervall1TagBeschreibung", Intervaltyp = GlobalEnums.AufbuchIntervalltyp.Tage, IntervalWertZeit = 1, IntervalWertWochentage = GlobalEnums.AufbuchIntervallWochentage.Mo, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            }, new AufbuchIntervall
            {
                Id = 8L, Bezeichnung = "@@AufbuchIntervall2Tage", Beschreibung = "@@AufbuchIntervall2TageBeschreibung", Intervaltyp = GlobalEnums.AufbuchIntervalltyp.Tage, IntervalWertZeit = 2, IntervalWertWochentage = GlobalEnums.AufbuchIntervallWochentage.Mo, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            }, new AufbuchIntervall
            {
                Id = 9L, Bezeichnung = "@@AufbuchIntervall3Tage", Beschreibung = "@@AufbuchIntervall3TageBeschreibung", Intervaltyp = GlobalEnums.AufbuchIntervalltyp.Tage, IntervalWertZeit = 3, IntervalWertWochentage = GlobalEnums.AufbuchIntervallWochentage.Mo, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            }, new AufbuchIntervall
            {
                Id = 10L, Bezeichnung = "@@AufbuchIntervall7Tage", Beschreibung = "@@AufbuchIntervall7TageBeschreibung", Intervaltyp = GlobalEnums.AufbuchIntervalltyp.Tage, IntervalWertZeit = 7, IntervalWertWochentage = GlobalEnums.AufbuchIntervallWochentage.Mo, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            }, new AufbuchIntervall
            {
                Id = 11L, Bezeichnung = "@@AufbuchIntervall15Tage", Beschreibung = "@@AufbuchIntervall15TageBeschreibung", Intervaltyp = GlobalEnums.AufbuchIntervalltyp.Tage, IntervalWertZeit = 15, IntervalWertWochentage = GlobalEnums.AufbuchIntervallWochentage.Mo, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            }, new AufbuchIntervall
            {
                Id = 12L, Bezeichnung = "@@AufbuchIntervallWerktage", Beschreibung = "@@AufbuchIntervallWerktageBeschreibung", Intervaltyp = GlobalEnums.AufbuchIntervalltyp.Wochentage, IntervalWertZeit = 0, IntervalWertWochentage = GlobalEnums.AufbuchIntervallWochentage.MoFr, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            }, new AufbuchIntervall
            {
                Id = 13L, Bezeichnung = "@@AufbuchIntervallWerktageSa", Beschreibung = "@@AufbuchIntervallWerktageSaBeschreibung", Intervaltyp = GlobalEnums.AufbuchIntervalltyp.Wochentage, IntervalWertZeit = 0, IntervalWertWochentage = GlobalEnums.AufbuchIntervallWochentage.MoSa, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            }, new AufbuchIntervall
            {
                Id = 14L, Bezeichnung = "@@AufbuchIntervallWerktageSo", Beschreibung = "@@AufbuchIntervallWerktageSoBeschreibung", Intervaltyp = GlobalEnums.AufbuchIntervalltyp.Wochentage, IntervalWertZeit = 0, IntervalWertWochentage = GlobalEnums.AufbuchIntervallWochentage.MoSo, ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now
            } };
            // A new list is built on each call, so a caller that adds or removes entries does not
            // affect the result of later calls.
            return list;
        }
    }
}
