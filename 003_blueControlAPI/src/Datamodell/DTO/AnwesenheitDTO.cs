using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// A presence row combining person fields and the door of the last booking; the door fields are
/// null when there was no booking.
/// </summary>
public class AnwesenheitDTO
{
    /// <summary>
    /// Gibt an ob die Person anwesend ist
    /// </summary>
    public required AnwesenheitsStatus Anwesend { get; set; }

    public required long PersonId { get; set; }
    public string? Vorname { get; set; }
    public string? Nachname { get; set; }
    public long? PersonUnternehmenId { get; set; }
    public string? PersonUnternehmen { get; set; }
    public long? PersonAbteilungId { get; set; }
    public string? PersonAbteilung { get; set; }
    public long? PersonStandortId { get; set; }
    public string? PersonStandort { get; set; }
    public long? PersonReserveWm1Id { get; set; }
    public long? PersonReserveWm2Id { get; set; }
    public long? PersonReserveWm3Id { get; set; }
    public long? PersonReserveWm4Id { get; set; }
    public long? PersonReserveWm5Id { get; set; }
    public string? PersonReserveStr1 { get; set; }
    public string? PersonReserveStr2 { get; set; }
    public string? PersonReserveStr3 { get; set; }
    public string? PersonReserveStr4 { get; set; }
    public string? PersonReserveStr5 { get; set; }

    /// <summary>
    /// LetzteBuchungId and LetzteBuchung are both null when the person has no booking.
    /// </summary>
    public long? LetzteBuchungId { get; set; }
    public DateTime? LetzteBuchung { get; set; }
    public long? SchliessmediumId { get; set; }
    public long? SchliessmediumLanbeNex { get; set; }
    public long? TuerkomponenteId { get; set; }
    public long? TuerId { get; set; }
    public string? Tuername { get; set; }
    public int? Tuernummer { get; set; }
    public long? TuerStandortId { get; set; }
    public string? TuerStandort { get; set; }
    public long? TuerReserveWm1Id { get; set; }
    public long? TuerReserveWm2Id { get; set; }
    public long? TuerReserveWm3Id { get; set; }
    public long? TuerReserveWm4Id { get; set; }
    public long? TuerReserveWm5Id { get; set; }
    public string? TuerReserveStr1 { get; set; }
    public string? TuerReserveStr2 { get; set; }
    public string? TuerReserveStr3 { get; set; }
    public string? TuerReserveStr4 { get; set; }
    public string? TuerReserveStr5 { get; set; }

    /// <summary>
    /// FeldId, entspricht den verfügbaren Spalten der DTO für Anwesenheit
    /// 0 entspricht der ersten Spalte usw.
    /// </summary>
    public enum FeldId : ushort
    {
        Anwesend,
        LetzteBuchung,
        Vorname,
        Nachname,
        PersonUnternehmen,
        PersonAbteilung,
        PersonStandort,
        PersonReserveWm1,
        PersonReserveWm2,
        PersonReserveWm3,
        PersonReserveWm4,
        PersonReserveWm5,
        PersonReserveStr1,
        PersonReserveStr2,
        PersonReserveStr3,
        PersonReserveStr4,
        PersonReserveStr5,
        Tuername,
        Tuernummer,
        TuerStandort,
        TuerReserveWm1,
        TuerReserveWm2,
        TuerReserveWm3,
        TuerReserveWm4,
        TuerReserveWm5,
        TuerReserveStr1,
        TuerReserveStr2,
        TuerReserveStr3,
        TuerReserveStr4,
        TuerReserveStr5,
        /// <summary>
        /// The last column, with index 30.
        /// </summary>
        SchliessmediumLanbeNex
    }

    /// <summary>
    /// Wert für enum Anwesend
    /// </summary>
    public enum AnwesenheitsStatus : sbyte
    {
        /// <summary>
        /// A value distinct from Abwesend; a filter on Abwesend alone does not match these persons.
        /// </summary>
        KeineBuchungImZeitraum = -1,
        Abwesend = 0,
        Anwesend = 1,
    }

    /// <summary>
    /// Selects how absence is decided: by a clock-out booking, or by no activity.
    /// </summary>
    public enum AbwesenheitsTyp : byte
    {
        Ausstempeln = 0,
        Inaktivitaet = 1
    }

    /// <summary>
    /// Eigene Query Parameter für die Anwesenheitsseite
    /// Erweitert den Standard PagingQueryParameters
    /// </summary>
    public class QueryParameters : PagingQueryParameters
    {
        /// <summary>
        /// Default sort is by last booking, newest first, as the constructor sets Sort to DESC.
        /// </summary>
        public override string SortBy { get; set; } = nameof(LetzteBuchung);

        /// <summary>
        /// An empty set applies no filter on that field.
        /// </summary>
        public HashSet<long> AnwesendTuerkomponentenIds { get; set; } = [];
        public HashSet<long> AbwesendTuerkomponentenIds { get; set; } = [];
        /// <summary>
        /// Filters by the three status values, including KeineBuchungImZeitraum.
        /// </summary>
        public HashSet<AnwesenheitsStatus> Anwesend { get; set; } = [];
        public HashSet<long> PersonIds { get; set; } = [];
        public HashSet<long> PersonUnternehmenIds { get; set; } = [];
        public HashSet<long> PersonAbteilungIds { get; set; } = [];
        public HashSet<long> PersonStandortIds { get; set; } = [];
        public HashSet<long> PersonReserveWm1Ids { get; set; } = [];
        public HashSet<long> PersonReserveWm2Ids { get; set; } = [];
        public HashSet<long> PersonReserveWm3Ids { get; set; } = [];
        public HashSet<long> PersonReserveWm4Ids { get; set; } = [];
        public HashSet<long> PersonReserveWm5Ids { get; set; } = [];
        public HashSet<long> TuerStandortIds { get; set; } = [];
        public HashSet<long> TuerReserveWm1Ids { get; set; } = [];
        public HashSet<long> TuerReserveWm2Ids { get; set; } = [];
        public HashSet<long> TuerReserveWm3Ids { get; set; } = [];
        public HashSet<long> TuerReserveWm4Ids { get; set; } = [];
        public HashSet<long> TuerReserveWm5Ids { get; set; } = [];
        /// <summary>
        /// Overrides the base sort direction; an explicit Sort from the query can still replace it.
        /// </summary>
        public QueryParameters()
        { Sort = SortType.DESC; }
        /// <summary>
        /// Der Anwesenheitsstatus einer Person wird anhand der letzten Buchungen ausgewertet und angezeigt
        /// </summary>
        public required long BuchungenDerLetztenMinuten { get; set; }
        /// <summary>
        /// Required, so a query without it cannot be bound.
        /// </summary>
        public required AbwesenheitsTyp Typ { get; set; }

        /// <summary>
        /// Wenn die letzte Buchung im Zeitraum liegt, aber ein Ausstempeln mehr als AnwesendFuerMinuten her ist, dann gilt die Person als abwesend
        /// Wird nur bei Typ = <see cref="AbwesenheitsTyp.Ausstempeln"/> ausgewertet
        /// </summary>
        public long? AnwesendFuerMinuten { get; set; }
    }


    /// <summary>
    /// Erweiterung des QueryParameters für den Serverseitigen Download Button der Anwesenheitsseite
    /// Erweitert den Standard PagingQueryParameters
    /// Wird im Controller durch <see cref="CsvExportQueryParameters" /> erweitert (Header)
    /// </summary>
    public class ExportQueryParameters : QueryParameters
    {
        /// <summary>
        /// Empty by default; the CSV export uses it as the text qualifier.
        /// </summary>
        public string Qualifier { get; set; } = "";
    }

    /// <summary>
    /// Erweiterung des ExportQueryParameters für Serverseitigen Download Button der Anwesenheitsseite
    /// Zusätzliche Parameter die für das .csv relevant sind. 
    /// Erweitert die ExportQueryParameters
    /// </summary>
    public class CsvExportQueryParameters : ExportQueryParameters
    {
        /// <summary>
        /// Column headers are left out unless requested.
        /// </summary>
        public bool WithColumnHeader { get; set; }
        /// <summary>
        /// Semicolon by default.
        /// </summary>
        public string Separator { get; set; } = ";";
    }
}
