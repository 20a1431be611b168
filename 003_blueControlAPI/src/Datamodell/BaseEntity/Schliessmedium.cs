using System;

namespace blueControlAPI.Datamodell.BaseEntity
{
    partial class Schliessmedium
    {
        /// <summary>
        /// Implicit numbering from 0, so LanbeNex is 0 and ZeitpunktLetzteErfolgreicheAufbuchung is
        /// 45. This is independent of SchliessmediumDTO.FeldId, where LanbeNex is 2, so ids must not
        /// be passed between the two enums unconverted. Only append new members.
        /// </summary>
        public enum FeldId : UInt16
        {
            LanbeNex,
            Zusatzkennung,
            Vorname,
            Nachname,
            Sperrstatus,
            Depot,
            Gesperrt,
            Schliessmediumtyp,
            GueltigVon,
            GueltigBis,
            Sondernummer,
            Zeitprofilreferenz1Id,
            Zeitprofilreferenz2Id,
            Zeitprofilreferenz3Id,
            Dfgberechtigt,
            Emaberechtigt,
            General,
            Geaendert,
            Freigabezeit,
            Ausgegeben,
            Erstellt,
            AufbuchungsStatus,
            Bootloaderversion,
            Firmwareversion,
            Hardwareversion,
            Hardwareart,
            Defekt,
            Aufbuchung,
            Aufbuchintervall,
            Aufbuchungszeitraumvon,
            Aufbuchungszeitraumbis,
            Zeitereignisse,
            Neutralisiert,
            Bemerkungen,
            MaximaleAnzahlVirtuelleTuerkomponenten,
            NXPId,
            Max,
            Aufbuchungszeitpunkt,
            SichtbarDpg,
            VorschauSbt,
            Freieschrankwahl,
            SperrstatusAlt,
            ViralGesperrt,
            ViralEntsperrt,
            Akkustatus,
            ZeitpunktLetzteErfolgreicheAufbuchung,
        }
    }
}
