/*
 * Holds one change record as exchanged over the API: its Typ, the Schliessmedium, person, Tuer and
 * Tuerkomponente it concerns, the programming device, creation and status data, an error code and
 * text, and nested sub-changes. The nested classes bundle filter settings for plain, status and
 * history list queries. Each *QueryParameters class binds short query-string keys through
 * FromQuery names and raises MaxPageSize to 1000 in its constructor. The *ManagerParameters
 * classes carry further limits and flags that have no query-key attributes.
 */
using blueControlAPI.Helper;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.DTO
{
	public class AenderungDTO
	{
		/// <summary>
		/// EnumDataType makes model validation reject a number with no matching AenderungsTyp
		/// member, which plain enum binding would otherwise accept.
		/// </summary>
		[EnumDataType(typeof(GlobalEnums.AenderungsTyp))]
		public GlobalEnums.AenderungsTyp Typ { get; set; }
		public string Info1 { get; set; }
		public string Info2 { get; set; }
		public long? SchliessmediumId { get; set; }
		public long? SchliessmediumLanbeNex { get; set; }
		public SchliessmediumDTO.Bauformen? SchliessmediumBauform { get; set; }
		public string WHSchliessmediumId { get; set; }
		/// <summary>
		/// Non-nullable, so it is false when not sent; AenderungStatusDTO.FromAenderungDTO copies
		/// it into a nullable property, which therefore always holds a value after the copy.
		/// </summary>
		public bool Aufbuchung { get; set; }
		public long? PersonId { get; set; }
		public string Person { get; set; }
		public long? TuerId { get; set; }
		public string Tuer { get; set; }
		public string Standort { get; set; }
		public string Tuergruppe { get; set; }
		public long? TuerkomponenteId { get; set; }
		public string Tuerkomponente { get; set; }
		public string TuerkomponenteZusatzkennung { get; set; }
		public long? TuerkomponenteLanbeNex { get; set; }
		public TuerkomponenteDTO.Bauformen? TuerkomponenteBauform { get; set; }
		public long? LanbeNexProgrammiergeraet { get; set; }
		public long? AktorId { get; set; }
		public string SchliessmediumTransport { get; set; }
		public DateTime? Angelegt { get; set; }
		public string Benutzer { get; set; }
		/// <summary>
		/// Validated like Typ: only defined TransaktionsStatus members pass model validation.
		/// </summary>
		[EnumDataType(typeof(GlobalEnums.TransaktionsStatus))]
		public GlobalEnums.TransaktionsStatus Status { get; set; }
		public DateTime? StatusUpdate { get; set; }
		public DateTime? Zeitpunktabschluss { get; set; }
		public uint Fehlercode { get; set; }
		public string Fehlertext { get; set; }
		public int Einzelaenderungen { get; set; }
		public long? RefId { get; set; }
		public long? RefVersion { get; set; }
		public long? TransId { get; set; }
		public bool? RuecknahmeMoeglich { get; set; }
		public long? ZkzId { get; set; }
		public string ZkzBezeichnung { get; set; }
		/// <summary>
		/// Both attributes fix the JSON name to SubAenderungen for Newtonsoft.Json and
		/// System.Text.Json alike, so a camelCase naming policy in either serializer does not
		/// rename this property.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("SubAenderungen")]
		[System.Text.Json.Serialization.JsonPropertyName("SubAenderungen")]
		public List<AenderungSubDTO> SubAenderungen { get; set; }

		/// <summary>
		/// Each list binds a repeated query key, e.g. ?sm=4&amp;sm=7 fills Schliessmedien with 4
		/// and 7. The lists start empty, so a missing key yields an empty list rather than null.
		/// Properties without FromQuery, such as TuerNrVon, bind under their own names.
		/// </summary>
		public class ListQueryParameters : PagingQueryParameters
		{
			/// <summary>
			/// Overrides the base SortBy with an empty default, so no sort key is set unless the
			/// client sends one.
			/// </summary>
			public override string SortBy { get; set; } = "";
			[FromQuery(Name = "sm")] public List<long> Schliessmedien { get; set; } = [];
			[FromQuery(Name = "st")] public List<long> Standorte { get; set; } = [];
			[FromQuery(Name = "ak")] public List<long> Aktoren { get; set; } = [];
			[FromQuery(Name = "tk")] public List<long> Tuerkomponenten { get; set; } = [];
			[FromQuery(Name = "t")] public List<long> Tueren { get; set; } = [];
			[FromQuery(Name = "ta")] public List<long> Tuerarten { get; set; } = [];
			[FromQuery(Name = "tg")] public List<long> Tuergruppen { get; set; } = [];
			[FromQuery(Name = "bn")] public List<long> Benutzer { get; set; } = [];
			[FromQuery(Name = "ts")] public List<GlobalEnums.TransaktionsStatus> TransaktionsStatus { get; set; } = [];
			[FromQuery(Name = "bxpId")] public List<long> Programmiergeraete { get; set; } = [];
			/// <summary>
			/// The base constructor runs before this body, so the 1000 set here replaces any
			/// MaxPageSize the base class assigns.
			/// </summary>
			public ListQueryParameters()
			{
				MaxPageSize = 1000;
			}
			/// <summary>
			/// The query keys DateTimeStart and DateTimeEnd bind to AngelegtVon and AngelegtBis;
			/// both stay null when absent.
			/// </summary>
			[FromQuery(Name = "DateTimeStart")] public DateTime? AngelegtVon { get; set; } = null;
			[FromQuery(Name = "DateTimeEnd")] public DateTime? AngelegtBis { get; set; } = null;
			public string TuerNrVon { get; set; } = "";
			public string TuerNrBis { get; set; } = "";
		}

		public class ListManagerParameters
		{
			public int MaxAenderungen { get; set; }
			public bool NurOfflineSchliessmedien { get; set; }
			public List<long> Personen { get; set; } = [];
		}

		/// <summary>
		/// Shares bn, bxpId, tg, t and st with ListQueryParameters but binds Personen from p, while
		/// HistorieListQueryParameters uses personId; GesamtStatus has no FromQuery name and binds
		/// under its property name.
		/// </summary>
		public class StatusListQueryParameters : PagingQueryParameters
		{
			public override string SortBy { get; set; } = "";

			[FromQuery(Name = "bn")]
			public List<long> Benutzer { get; set; } = [];

			[FromQuery(Name = "bxpId")]
			public List<long> Programmiergeraete { get; set; } = [];

			/// <summary>
			/// Filters by AenderungStatus, the type AenderungStatusDTO.GesamtStatus computes, not
			/// by TransaktionsStatus as ListQueryParameters does.
			/// </summary>
			public List<GlobalEnums.AenderungStatus> GesamtStatus { get; set; } = [];

			[FromQuery(Name = "tg")]
			public List<long> Tuergruppen { get; set; } = [];

			[FromQuery(Name = "t")]
			public List<long> Tueren { get; set; } = [];

			[FromQuery(Name = "p")]
			public List<long> Personen { get; set; } = [];

			[FromQuery(Name = "st")]
			public List<long> Standorte { get; set; } = [];

			public string TuerNrVon { get; set; } = "";

			public string TuerNrBis { get; set; } = "";

			public StatusListQueryParameters()
			{
				MaxPageSize = 1000;
			}

			/// <summary>
			/// only used in administration view for AenderungStatusListe to display all changes, even transmitted ones
			/// regular users of WStorage should use other endpoints for this (dashboard::aenderung / dashboard::parameter, statusdetail::aenderung)
			/// </summary>
			public bool IncludeTransmittedChanges { get; set; }
		}

		/// <summary>
		/// Unlike the status query class, this carries the AngelegtVon/AngelegtBis range.
		/// </summary>
		public class StatusListManagerParameters
		{
			public int MaxAenderungen { get; set; }
			public DateTime? AngelegtVon { get; set; }
			public DateTime? AngelegtBis { get; set; }
		}

		public class HistorieListQueryParameters : PagingQueryParameters
		{
			public override string SortBy { get; set; } = "";

			[FromQuery(Name = "sm")]
			public List<long> Schliessmedien { get; set; } = [];

			[FromQuery(Name = "st")]
			public List<long> Standorte { get; set; } = [];

			[FromQuery(Name = "ak")]
			public List<long> Aktoren { get; set; } = [];

			[FromQuery(Name = "tk")]
			public List<long> Tuerkomponenten { get; set; } = [];

			[FromQuery(Name = "t")]
			public List<long> Tueren { get; set; } = [];

			[FromQuery(Name = "ta")]
			public List<long> Tuerarten { get; set; } = [];

			[FromQuery(Name = "tg")]
			public List<long> Tuergruppen { get; set; } = [];

			[FromQuery(Name = "bn")]
			public List<long> Benutzer { get; set; } = [];

			[FromQuery(Name = "personId")]
			public List<long> Personen { get; set; } = [];

			public string TuerNrVon { get; set; } = "";

			public string TuerNrBis { get; set; } = "";

			public HistorieListQueryParameters()
			{
				MaxPageSize = 1000;
			}

			[FromQuery(Name = "DateTimeStart")]
			public DateTime? AngelegtVon { get; set; }

			[FromQuery(Name = "DateTimeEnd")]
			public DateTime? AngelegtBis { get; set; }
		}

		public class HistorieListManagerParameters
		{
			/// <summary>
			/// Defaults to -1, whereas the other manager classes leave MaxAenderungen at 0.
			/// </summary>
			public int MaxAenderungen { get; set; } = -1;
			public bool OhneBerechtigungsTransaktionen { get; set; }
			/// <summary>
			/// Read-only list types, so a holder cannot add or remove entries through these
			/// properties.
			/// </summary>
			public IReadOnlyList<long> Programmiergeraete { get; set; } = [];
			public IReadOnlyList<GlobalEnums.TransaktionsStatus> TransaktionsStatus { get; set; } = [];

            /// <summary>
            /// Only output the number of found transaks
            /// </summary>
            public bool NurCount { get; set; }

            /// <summary>
            /// Is this a historic query
            /// </summary>
            public bool Historie { get; set; }

        }
	}
}
