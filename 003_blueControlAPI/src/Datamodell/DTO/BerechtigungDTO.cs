/*
 * Defines the polymorphic base record for an authorization entry and the filter parameters used to
 * list such entries. System.Text.Json writes and reads a type discriminator for each registered
 * subclass. The four audit fields inherited from the base class are hidden from both JSON
 * serializers. Status, the previous status and a change timestamp travel with every entry. InputId
 * and FehlerVerarbeitung stay in-process only. ListQueryParameters binds short query keys into id
 * lists and implements several narrow filter interfaces. BerechtigungenZuordnungDTO bundles one
 * list per concrete subtype.
 */
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using static blueControlAPI.Datamodell.DTO.BerechtigungDTO;

namespace blueControlAPI.Datamodell.DTO
{
    /// <summary>
    /// Serializing through the base type adds a discriminator property, "$type" by default in
    /// System.Text.Json, and deserializing reads it back to build the matching subclass. An
    /// unregistered subclass or an unknown discriminator makes System.Text.Json throw by default. A
    /// plain BerechtigungDTO instance is written without any discriminator. The fourth entry takes
    /// its value from the subclass constant, so changing that constant changes the wire format.
    /// </summary>
    [JsonPolymorphic]
    [JsonDerivedType(typeof(AktorZuBerechtigungsgruppenbausteinDTO), typeDiscriminator: "azbgb")]
    [JsonDerivedType(typeof(AktorZuBerechtigungsgruppeDTO), typeDiscriminator: "azbg")]
    [JsonDerivedType(typeof(BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO), typeDiscriminator: BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO.TypeDiscriminator)]
    [JsonDerivedType(typeof(GruppenschliessungDTO), typeDiscriminator: "gs")]
    [JsonDerivedType(typeof(EinzelschliessungDTO), typeDiscriminator: "es")]
    public class BerechtigungDTO : BaseDataFieldsDTO, IBerechtigungDTO
    {
        /// <summary>
        /// All four audit overrides only add ignore attributes for both Newtonsoft and
        /// System.Text.Json and delegate straight to the base. Values set on the server stay on the
        /// object but never appear in JSON output and are never read from JSON input.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [JsonIgnore]
        public override long? ErstelltBenutzerId
        {
            get => base.ErstelltBenutzerId;
            set => base.ErstelltBenutzerId = value;
        }

        [Newtonsoft.Json.JsonIgnore]
        [JsonIgnore]
        public override DateTime? Erstellt
        {
            get => base.Erstellt;
            set => base.Erstellt = value;
        }

        [Newtonsoft.Json.JsonIgnore]
        [JsonIgnore]
        public override long? GeaendertBenutzerId
        {
            get => base.GeaendertBenutzerId;
            set => base.GeaendertBenutzerId = value;
        }

        [Newtonsoft.Json.JsonIgnore]
        [JsonIgnore]
        public override DateTime? Geaendert
        {
            get => base.Geaendert;
            set => base.Geaendert = value;
        }

        /// <summary>
        /// StatusAlt is nullable, so an unset previous status stays distinguishable from any real
        /// BerechtigungsStatus value. Status itself always holds a value.
        /// </summary>
        public BerechtigungsStatus Status { get; set; }
        public BerechtigungsStatus? StatusAlt { get; set; }

        public DateTime? BerechtigungChange { get; set; }

        /// <summary>
        /// InputId and FehlerVerarbeitung are hidden from both serializers, so they only carry data
        /// between in-process steps and are never exchanged with a client.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [JsonIgnore]
        public long? InputId { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        [JsonIgnore]
        public Exception? FehlerVerarbeitung { get; set; }


        /// <summary>
        /// Lists default to empty collections, so a query without a given key yields an empty list
        /// rather than null. Implementing the filter interfaces lets the same instance be passed to
        /// code that only needs one group of filters.
        /// </summary>
        public class ListQueryParameters : PagingQueryParameters, ICommonQueryParameters, IIdentmediumQueryParameters, IBerechtigungsgruppenbausteinQueryParameters, IBerechtigungsgruppenQueryParameters, IAktorQueryParameters, IMandantenQueryParameters
        {
            /// <summary>
            /// The override gives SortBy an empty string as its default.
            /// </summary>
            public override string SortBy { get; set; } = "";

            /// <summary>
            /// Each list uses one short key for query binding, Newtonsoft and System.Text.Json
            /// alike, so the same name works in a URL and in a JSON body. For example,
            /// ?sm=4&amp;sm=9 binds Identmedien to [4, 9].
            /// </summary>
            [Microsoft.AspNetCore.Mvc.FromQuery(Name = "sm")]
            [Newtonsoft.Json.JsonProperty("sm")]
            [System.Text.Json.Serialization.JsonPropertyName("sm")]
            public List<long> Identmedien { get; set; } = [];

            [Microsoft.AspNetCore.Mvc.FromQuery(Name = "p")]
            [Newtonsoft.Json.JsonProperty("p")]
            [System.Text.Json.Serialization.JsonPropertyName("p")]
            public List<long> Personen { get; set; } = [];

            [Microsoft.AspNetCore.Mvc.FromQuery(Name = "ab")]
            [Newtonsoft.Json.JsonProperty("ab")]
            [System.Text.Json.Serialization.JsonPropertyName("ab")]
            public List<long> Abteilungen { get; set; } = [];

            [Microsoft.AspNetCore.Mvc.FromQuery(Name = "st")]
            [Newtonsoft.Json.JsonProperty("st")]
            [System.Text.Json.Serialization.JsonPropertyName("st")]
            public List<long> Standorte { get; set; } = [];

            [Microsoft.AspNetCore.Mvc.FromQuery(Name = "unt")]
            [Newtonsoft.Json.JsonProperty("unt")]
            [System.Text.Json.Serialization.JsonPropertyName("unt")]
            public List<long> Unternehmen { get; set; } = [];

            [Microsoft.AspNetCore.Mvc.FromQuery(Name = "ak")]
            [Newtonsoft.Json.JsonProperty("ak")]
            [System.Text.Json.Serialization.JsonPropertyName("ak")]
            public List<long> Aktoren { get; set; } = [];

            [Microsoft.AspNetCore.Mvc.FromQuery(Name = "tk")]
            [Newtonsoft.Json.JsonProperty("tk")]
            [System.Text.Json.Serialization.JsonPropertyName("tk")]
            public List<long> Tuerkomponenten { get; set; } = [];

            [Microsoft.AspNetCore.Mvc.FromQuery(Name = "t")]
            [Newtonsoft.Json.JsonProperty("t")]
            [System.Text.Json.Serialization.JsonPropertyName("t")]
            public List<long> Tueren { get; set; } = [];

            [Microsoft.AspNetCore.Mvc.FromQuery(Name = "ta")]
            [Newtonsoft.Json.JsonProperty("ta")]
            [System.Text.Json.Serialization.JsonPropertyName("ta")]
            public List<long> Tuerarten { get; set; } = [];

            [Microsoft.AspNetCore.Mvc.FromQuery(Name = "tg")]
            [Newtonsoft.Json.JsonProperty("tg")]
            [System.Text.Json.Serialization.JsonPropertyName("tg")]
            public List<long> Tuergruppen { get; set; } = [];

            [Microsoft.AspNetCore.Mvc.FromQuery(Name = "bg")]
            [Newtonsoft.Json.JsonProperty("bg")]
            [System.Text.Json.Serialization.JsonPropertyName("bg")]
            public List<long> Berechtigungsgruppen { get; set; } = [];

            [Microsoft.AspNetCore.Mvc.FromQuery(Name = "bb")]
            [Newtonsoft.Json.JsonProperty("bb")]
            [System.Text.Json.Serialization.JsonPropertyName("bb")]
            public List<long> Berechtigungsgruppenbausteine { get; set; } = [];

            /// <summary>
            /// Berechtigungsarten holds int values, unlike the long id lists around it.
            /// </summary>
            [Microsoft.AspNetCore.Mvc.FromQuery(Name = "ba")]
            [Newtonsoft.Json.JsonProperty("ba")]
            [System.Text.Json.Serialization.JsonPropertyName("ba")]
            public List<int> Berechtigungsarten { get; set; } = [];

            [Microsoft.AspNetCore.Mvc.FromQuery(Name = "m")]
            [Newtonsoft.Json.JsonProperty("m")]
            [System.Text.Json.Serialization.JsonPropertyName("m")]
            public List<long> Mandanten { get; set; } = [];

            /// <summary>
            /// OnlineTuerkomponenten and the two validity dates have no short-name attributes, so
            /// they bind under their property names. They are nullable, so an absent parameter
            /// stays null.
            /// </summary>
            public bool? OnlineTuerkomponenten { get; set; }

            public DateTime? GueltigVon { get; set; }
            public DateTime? GueltigBis { get; set; }

            /// <summary>
            /// PageSize is set after the base constructor has run, so this value replaces any
            /// default from PagingQueryParameters.
            /// </summary>
            public ListQueryParameters()
            {
                PageSize = 0;
            }
        }

        /// <summary>
        /// These interfaces expose getters only, so code that receives a parameters object through
        /// them cannot reassign the lists.
        /// </summary>
        public interface ICommonQueryParameters
        {
            /// <summary>
            /// Ermöglicht Filterung auf Berechtigungsarten
            /// </summary>
            public List<int> Berechtigungsarten { get; }

            public DateTime? GueltigVon { get; }

            public DateTime? GueltigBis { get; }
        }

        public interface IIdentmediumQueryParameters
        {
            /// <summary>
            /// Ermöglicht Filterung auf Identmedium-Ids
            /// </summary>
            public List<long> Identmedien { get; }

            public List<long> Personen { get; }

            public List<long> Abteilungen { get; }

            public List<long> Standorte { get; }

            public List<long> Unternehmen { get; }
        }

        public interface IBerechtigungsgruppenbausteinQueryParameters
        {
            /// <summary>
            /// Ermöglicht Filterung nach einzelnen Berechtigungsgruppenbausteinen
            /// </summary>
            public List<long> Berechtigungsgruppenbausteine { get; }
        }

        public interface IBerechtigungsgruppenQueryParameters
        {
            /// <summary>
            /// Ermöglicht Filterung nach einzelnen Berechtigungsgruppen
            /// </summary>
            public List<long> Berechtigungsgruppen { get; }
        }

        public interface IAktorQueryParameters
        {
            /// <summary>
            /// Ermöglicht Filterung nach Aktoren
            /// </summary>
            public List<long> Aktoren { get; }
            /// <summary>
            /// Ermöglicht Filterung nach Türkomponenten
            /// </summary>
            public List<long> Tuerkomponenten { get; }
            /// <summary>
            /// Ermöglicht Filterung nach Türen
            /// </summary>
            public List<long> Tueren { get; }
            /// <summary>
            /// Ermöglicht Filterung nach Türarten
            /// </summary>
            public List<long> Tuerarten { get; }
            /// <summary>
            /// Ermöglicht Filterung nach Türgruppen
            /// </summary>
            public List<long> Tuergruppen { get; }
            /// <summary>
            /// Ermöglicht Filterung nach online-fähigen Türkomponenten 
            /// </summary>
            public bool? OnlineTuerkomponenten { get; }
        }

        public interface IMandantenQueryParameters
        {
            /// <summary>
            /// Ermöglicht Filterung auf Mandanten-Ids
            /// </summary>
            public List<long> Mandanten { get; }
        }
    }

    #region Bereichswechselelemente


    /// <summary>
    /// Holds one list per concrete authorization subtype. None of the lists has an initializer, so
    /// any list left unset is null.
    /// </summary>
    public class BerechtigungenZuordnungDTO
    {
        public List<AktorZuBerechtigungsgruppenbausteinDTO> ListGSBAktor { get; set; }
        public List<AktorZuBerechtigungsgruppeDTO> ListGSAktor { get; set; }
        public List<EinzelschliessungDTO> ListSMAktor { get; set; }
        public List<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO> ListGSGSB { get; set; }
        public List<GruppenschliessungDTO> ListSMGS { get; set; }
    }
    #endregion
}
