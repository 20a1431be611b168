/*
 * Describes one logged event and the query parameters used to filter, page and export events. An
 * event carries optional door component and locking medium references, an event code, group and
 * counter, creation and query times, a sensor result and an optional authorization result. Nested
 * classes add the filter fields, and a derived class adds export formatting on top of them. FeldId
 * numbers the fields an event can show.
 */
using System.ComponentModel.DataAnnotations;
using blueControlAPI.Datamodell.DTO.Events.Details;
using blueControlAPI.Helper;
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.DTO;


public class EventDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// The component references are nullable because an event need not refer to a door component or
    /// a locking medium.
    /// </summary>
    public long? TuerkomponenteId { get; set; } = null;
    public long? TuerkomponenteLanbeNex { get; set; } = null;
    public string? TuerkomponenteProduktname { get; set; } = null;

    public EventId EventId { get; set; }
    /// <summary>
    /// The hex literals are all zero, so code, group and counter start at 0 until they are set.
    /// </summary>
    public int EventCode { get; set; } = 0x0000;
    public int EventGruppenId { get; set; } = 0x00;
    public int EventGlobalerCounter { get; set; } = 0x0000;
    public string BitPayload { get; set; }

    public long? SchliessmediumId { get; set; } = null;
    public long? SchliessmediumLanbeNex { get; set; } = null;

    public DateTime UhrzeitErstellt { get; set; }

    public uint? AnzahlSchliessungen { get; set; } = null;

    public DateTime UhrzeitAbgefragt { get; set; }

    public SensorResult SensorErgebnis { get; set; }

    /// <summary>
    /// Nullable, so an event can carry no authorization result at all.
    /// </summary>
    public bool? Berechtigt { get; set; } = null;

    /// <summary>
    /// Every list filter starts empty rather than null.
    /// </summary>
    public class EventQueryParameters : PagingQueryParameters
    {
        /// <summary>
        /// A null value leaves authorization unset, unlike a plain bool, which could only be true
        /// or false.
        /// </summary>
        public bool? Berechtigt { get; set; } = null;
        public bool NurMitPersonenBezug { get; set; } = false;
        public bool NurMitTuerkomponentenBezug { get; set; } = false;

        public List<long> TuerId { get; set; } = new();
        public List<long> TuergruppeId { get; set; } = new();
        public List<long> TuerStandortId { get; set; } = new();
        /// <summary>
        /// The door number bounds are nullable, so either end of the range can be left open.
        /// </summary>
        public int? TuernummerMin { get; set; } = null;
        public int? TuernummerMax { get; set; } = null;
        public List<long> PersonId { get; set; } = new();
        public List<long> PersonStandortId { get; set; } = new();
        public List<long> PersonAbteilungId { get; set; } = new();
        public List<long> TuerkomponenteId { get; set; } = new();
        public List<long> SchliessmediumId { get; set; } = new();
        public List<EventDetailFilter> DetailInfoFilter { get; set; } = new();
        public List<EventId> EventId { get; set; } = new();
        public List<EventCategory> EventCategory { get; set; } = new();
        public string Relaisbezeichnung { get; set; } = "";
        public List<long> ZkzId { get; set; } = new();
        /// <summary>
        /// The defaults span the whole DateTime range, from MinValue to MaxValue, so a query that
        /// never sets them has no time bound.
        /// </summary>
        public DateTime DateTimeStart { get; set; } = DateTime.MinValue;
        public DateTime DateTimeEnd { get; set; } = DateTime.MaxValue;

        /// <summary>
        /// Overrides the base paging default so that sorting uses "uhrzeitErstellt" unless the
        /// caller sets another key.
        /// </summary>
        public override string SortBy { get; set; } = "uhrzeitErstellt";
    }

    public EventCategory EventCategory { get; set; } = EventCategory.Access;

    public string Relaisbezeichnung { get; set; } = "";

    public TuerDTO Tuer { get; set; }
    public PersonBasisDTO Person { get; set; }
    public EventDetailDTO Details { get; set; }

    /// <summary>
    /// Ignored by both Newtonsoft.Json and System.Text.Json, so this computed text is never
    /// serialized.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public string DetailInfo
    {
        // Returns an empty string, not null, when Details or its Text is null.
        get { return Details?.Text ?? string.Empty; }
    }

    public bool UhrzeitUngueltig { get; set; }

    /// <summary>
    /// The members get implicit values starting at 0, for example Aktion is 0, Tuernummer is 11 and
    /// Expert is 18, so inserting or reordering a member shifts the number of every member after
    /// it.
    /// </summary>
    public enum FeldId : ushort
    {
        Aktion,
        KategorieZkz,
        Kategorie,
        DatumUndUhrzeit,
        Nachname,
        Vorname,
        Personalnummer,
        LanbeNexSchliessmedium,
        Abteilung,
        StandortPerson,
        Tuername,
        Tuernummer,
        LanbeNexTuerkomponente,
        Tuerkomponetenbezeichnung,
        Tuergruppe,
        Standort,
        DetailInformation,
        Zusatzinformation,
        Expert
    }

    public long? ZkzId { get; set; }
    public ZkzKurzDTO Zkz { get; set; }

    /// <summary>
    /// Inherits every event filter and adds the separator (";" by default), the qualifier (empty by
    /// default) and the column-header switch (off by default).
    /// </summary>
    public class EventExportQueryParameters : EventQueryParameters
    {
        public string Separator { get; set; } = ";";
        public string Qualifier { get; set; } = "";
        public bool WithColumnHeader { get; set; } = false;
        public FeldsteuerungDTO.FeldsteuerungObjektId ObjektId { get; set; }
    }

    /// <summary>
    /// Starts as a one-byte zero array, not null.
    /// </summary>
    public byte[] EventPayload { get; set; } = new byte[1];
}
