using blueControl.Interceptors;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using Microsoft.Extensions.Localization;
using blueControlAPI.Resources.Localization;

namespace blueControlAPI.Datamodell.DTO
{
    public class SchliessmediumDTO : BaseDataFieldsDTO
    {
        /// <summary>
        /// Members without explicit values are numbered from 0 in order, so Ev28K is 0 and Ev332K
        /// is 5. Inserting a member shifts every later value; Unknown stays fixed at 255.
        /// </summary>
        public enum Transpondertypen : byte
        {
            Ev28K,
            Ev216K,
            Ev232K,
            Ev38K,
            Ev316K,
            Ev332K,
            Unknown = 255
        }

        /// <summary>
        /// Implicitly numbered from 0, so Undefined is 0 and DigitalesIdentmedium is 14. Only
        /// append new members, because stored byte values depend on the position.
        /// </summary>
        public enum Bauformen : byte
        {
            // LPG abweichende Bauformen:
            Undefined,
            Nutzerschluessel,
            Karte,
            Anhaenger,
            Programmierkarte,
            Sicherungskarte,
            Aktivierungskarte,
            Hotelkarte,
            HseKombischluessel,
            AktiverSchluessel,
            Armband,
            // zusätzliche PG-eigene Bauformen
            Programmieradapter,
            Kontrollschluessel,
            FremdIdentmedium,
            DigitalesIdentmedium,
            Stationaerleser,
            Multileser,
            Callbox
        };

        /// <summary>
        /// Undefined, the PG-only shapes and null all yield an empty string rather than a localized
        /// name.
        /// </summary>
        public static string BauformUebersetzen(Bauformen? bauform, IStringLocalizer<L10n> loc)
        {
            return bauform switch
            {
                Bauformen.Undefined => String.Empty,
                Bauformen.Nutzerschluessel => loc.ValueForKey(L10n.Nutzerschluessel),
                Bauformen.Karte => loc.ValueForKey(L10n.Karte),
                Bauformen.Anhaenger => loc.ValueForKey(L10n.Anhaenger),
                Bauformen.Programmierkarte => loc.ValueForKey(L10n.Programmierkarte),
                Bauformen.Sicherungskarte => loc.ValueForKey(L10n.Sicherungskarte),
                Bauformen.Aktivierungskarte => loc.ValueForKey(L10n.Aktivierungskarte),
                Bauformen.Hotelkarte => loc.ValueForKey(L10n.Hotelkarte),
                Bauformen.HseKombischluessel => loc.ValueForKey(L10n.HSE),
                Bauformen.AktiverSchluessel => loc.ValueForKey(L10n.AktiverSchluessel),
                Bauformen.Armband => loc.ValueForKey(L10n.Armband),
                _ => String.Empty,
            };
        }

        public enum Farbe : byte
        {
            Schwarz,
        }



        /// <summary>
        /// This is required for the default property name of the sort by value within our list query parameters. When specifying
        /// the sort by value within our queries we want a field that is unspecific of the language localization, this value would only
        /// sort by `first names`.
        /// </summary>
        public const string SortByVornameNachname = "VornameNachname";

        /// <summary>
        /// This is required for the localized property name of the sort by value within our list query parameters. When specifying
        /// the sort by value within our queries we prefer to use this generic name to allow us to sort by lastname/firstname and firsname/lastname.
        /// </summary>
        public const string SortByNachnameVorname = "NachnameVorname";

        /// <summary>
        /// 0 is the default when no UID is set.
        /// </summary>
        public Int64 LanbeNex { get; set; } = 0; // Arretierungs-UID

        public int WHSchliessmediumId { get; set; } = 0; // für WHUniverse

        public string? Bemerkungen { get; set; }
        public bool General { get; set; } = false;
        public long? MandantId { get; set; } = null;
        public bool Depot { get; set; } = false;
        public long? PersonId { get; set; } = null;

        public string? Anrede { get; set; }

        public string? Nachname { get; set; }

        public string? Vorname { get; set; }

        public string? Personalnummer { get; set; }

        public long? AbteilungId { get; set; } = null;

        public long? StandortId { get; set; } = null;
        public long? FirmaId { get; set; } = null;

        public Transpondertypen Transpondertyp { get; set; }
        public string? Schliessmediumtyp { get; set; } = null;

        public string NXPId { get; set; } = String.Empty;

        /// <summary>
        /// Defaults to Undefined, which BauformUebersetzen renders as an empty string.
        /// </summary>
        public Bauformen Bauform { get; set; } = Bauformen.Undefined;
        public string Zusatzkennung { get; set; } = String.Empty;

        /// <summary>
        /// Gültig von
        /// </summary>
        public DateTime GueltigVon { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Gültig bis
        /// </summary>
        public DateTime GueltigBis { get; set; }
        public bool VnBefehlFavorit { get; set; } = false;
        public bool? Zeitereignisse { get; set; } = null;
        public long? Zeitprofilreferenz1Id { get; set; } = null;
        public long? Zeitprofilreferenz2Id { get; set; } = null;
        public long? Zeitprofilreferenz3Id { get; set; } = null;
        /// <summary>
        /// Null means no special number is assigned.
        /// </summary>
        public int? Sondernummer { get; set; } = null;

        //
        // Sperren
        //

        public bool Defekt { get; set; } = false;

        public bool Neutralisiert { get; set; } = false;

        public bool Gesperrt { get; set; } = false;

        public BerechtigungsSperrStatus Sperrstatus { get; set; }

        /// <summary>
        /// Holds the lock status from before the current one, kept alongside Sperrstatus.
        /// </summary>
        public BerechtigungsSperrStatus SperrstatusAlt { get; set; }

        // Eine fiktive Datumsangabe die bei Gesperrtem Schliessmedium eigetragen wird, um ein Indiz fuer den Tuerkomponenten zu haben, dass eine andere Anlage diesen Schliessmedium geshperrt hat
        public DateTime? ViralGesperrt { get; set; } = null;

        // Wenn niemals viral gesperrt, dann ist der Wert null.
        // Wenn der letzte Sperreintrag ein Entsperreintrag war, dann ist der Wert der Datumszeitpunkt des Entsperrens.
        // Wird nach einer viralen Sperrung der Schliessmedium danach vom realen Anwender selbst gesperrt, wird der Wert auf null zurückgesetzt.
        // (Schließmedium wurde letztmalig viral gesperrt. Und anschließend wieder entsperrt...)
        public DateTime? ViralEntsperrt { get; set; } = null;
        public bool Freieschrankwahl { get; set; } = false;
        public bool Dfgberechtigt { get; set; } = false;
        public bool Emaberechtigt { get; set; } = false;
        /// <summary>
        /// Starts as an empty list, not null.
        /// </summary>
        public List<int> WHSchliessmediumIdsAlt { get; set; } = new List<int>();  // nach jedem Update im BctlSync diesen Wert belegen

        public bool UsePinCode { get; set; } = false;

        public bool PinResetRequested { get; set; } = false;

        public bool PinCodeLocked { get; set; } = false;

        //
        // Aufbuchung
        //
        public bool Aufbuchung { get; set; } = false;
        public DateTime Aufbuchungszeitraumvon { get; set; } = DateTime.MinValue; // AufbuchZeitraumVon
        /// <summary>
        /// Has no initializer, so unless set it is DateTime.MinValue, which is the same as
        /// Aufbuchungszeitraumvon.
        /// </summary>
        public DateTime Aufbuchungszeitraumbis { get; set; }  // AufbuchZeitraumBis
        public long? AufbuchberechtigungId { get; set; } = null;
        /// <summary>
        /// Defaults to the id 5 rather than null, so a new medium references that interval unless
        /// it is overwritten.
        /// </summary>
        public long? AufbuchintervallId { get; set; } = 5; // siehe Properties.Aufbuchintervall
        /// <summary>
        /// Defaults to 0 rather than null.
        /// </summary>
        public int? Freigabezeit { get; set; } = 0;  // tFreigabe

        public enum AusgabeKennzeichen
        {
            NichtAusgegeben = 0,
            Ausgegeben = 1
        };

        public AusgabeKennzeichen Ausgegeben { get; set; } = AusgabeKennzeichen.NichtAusgegeben;

        public enum Konfiguration
        {
            Big = 1
        }

        public string? Bootloaderversion { get; set; }

        public string? Firmwareversion { get; set; }

        public string? Hardwareversion { get; set; }

        public bool FirmwareupdateAvailable { get; set; } = false;

        /// <summary>
        /// Null means no battery level has been reported yet.
        /// </summary>
        public byte? AkkuRestkapazitaetProzent { get; set; } = null;

        public DateTime? AkkuLetztesEreignis { get; set; } = null;

        /// <summary>
        /// Values 0 to 2 select whether marking a medium as defective also neutralizes or locks it.
        /// </summary>
        public enum IdentmediumDefektMarkierenModus { AlsDefektMarkieren = 0, AlsDefektMarkierenUndNeutralisieren = 1, AlsDefektMarkierenUndSperren = 2 };


        public class ListQueryParameters : PagingQueryParameters
        {
            public List<long> Personen { get; set; } = new List<long>();

            public List<long> PersonenAbteilung { get; set; } = new List<long>();

            public List<long> PersonenUnternehmen { get; set; } = new List<long>();

            public List<long> PersonenStandort { get; set; } = new List<long>();

            public List<long> Mandanten { get; set; } = new List<long>();

            /// <summary>
            /// This is a single tenant filter, separate from the Mandanten list filter.
            /// </summary>
            public long? Mandant { get; set; }

            public List<Bauformen> Bauform { get; set; } = new List<Bauformen>();

            /// <summary>
            /// Depot, Defekt, Gesperrt and VnBefehlFavorit are filters given as lists of long, not
            /// bool; how the values are read is decided by the query code.
            /// </summary>
            public List<long> Depot { get; set; } = new List<long>();

            public List<long> Defekt { get; set; } = new List<long>();

            public List<long> Gesperrt { get; set; } = new List<long>();

            public bool? Aufbuchung { get; set; }

            public DateTime? GueltigVon { get; set; }

            public DateTime? GueltigBis { get; set; }

            public string FilterText { get; set; } = "";

            public List<long> VnBefehlFavorit { get; set; } = new List<long>();

            public List<long> Zeitprofile { get; set; } = new List<long>();

            public override string? SortBy { get; set; } = String.Empty;

            /// <summary>
            /// Separator, Qualifier and WithColumnHeader control text export: by default fields are
            /// comma separated, quoted with a single quote, and preceded by a header row.
            /// </summary>
            public string Separator { get; set; } = ",";

            public string? Qualifier { get; set; } = "'";

            public bool WithColumnHeader { get; set; } = true;


            public ListQueryParameters()
            {
                // Raises the page size limit inherited from PagingQueryParameters to 500 for this
                // list.
                MaxPageSize = 500;
            }
        }

        public class VnListQueryParameters : ListQueryParameters
        {
            public int? FreeCount { get; set; }

            public int? FreeSize { get; set; }

            public long? TuerkomponentenId { get; set; }

            public long? ExceptLocalBefehlId { get; set; }

            /// <summary>
            /// The base constructor runs first, so MaxPageSize stays 500 while the sort defaults
            /// are overridden to descending by Eignung.
            /// </summary>
            public VnListQueryParameters() : base()
            {
                SortBy = "Eignung";
                Sort = SortType.DESC;
            }
        }

        /// <summary>
        /// Numbered implicitly from 0 in declaration order, so Auswahl is 0 and Personalnummer is
        /// 40. Append new members only; the numbering differs from Schliessmedium.FeldId.
        /// </summary>
        public enum FeldId : UInt16
        {
            Auswahl,
            Bauform,
            LanbeNex,
            Zusatzkennung,
            Vorname,
            Nachname,
            Gesperrt,
            Depot,
            Schliessmediumtyp,
            GueltigVon,
            GueltigBis,
            Sondernummer,
            Zeitprofilreferenz1Id,
            Dfgberechtigt,
            General,
            Bemerkungen,
            Geaendert,
            Freigabezeit,
            Ausgegeben,
            Defekt,
            Aufbuchung,
            Aufbuchintervall,
            Aufbuchungszeitraumvon,
            Aufbuchungszeitraumbis,
            Zeitereignisse,
            NXPId,
            Abteilung,
            Unternehmen,
            Standort,
            Erstellt,
            Freieschrankwahl,
            Firmwareversion,
            Firmwareupdate,
            AkkuRestkapazitaetProzent,
            AkkuLetztesEreignis,
            UsePinCode,
            PinResetRequested,
            PinCodeLocked,
            PinCodeChanged,
            VnBefehlFavorit,
            Personalnummer,
        }
    }
    public class SchliessmediumGetDTO : SchliessmediumDTO
    {
        public Int64 AId { get; set; } = 0;
        public Int64 AIdBuchungen { get; set; } = 0;
        /// <summary>
        /// Stays null until a first booking has happened.
        /// </summary>
        public DateTime? Zeitpunktletzteaufbuchung { get; set; } = null; // zu diesem Zeitpunkt wird beim letzten Aufbuchvorgang das Schliessmedium "erfasst" bzw. aufgebucht
        public DateTime? ZeitpunktLetzteErfolgreicheAufbuchung { get; set; } = null;

        public DateTime? LetztesZutrittEvent { get; set; } = null;
        public TransaktionsStatus TransaktionsStatus { get; set; }
        public DateTime? PinCodeChanged { get; set; } = null;
        public long? PinCodeChangedBy { get; set; } = null;
    }
}
