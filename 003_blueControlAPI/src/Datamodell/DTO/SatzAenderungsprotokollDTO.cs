/*
 * Describes one change-log entry for a record: the action taken, the table and index it touched,
 * and the list of field changes made. It also defines the filters used to page through such
 * entries. The entity refers to its sortable or displayable columns through the FeldId values.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;
using blueControlAPI.Resources.Localization;
using blueControlAPI.Helper.Extensions;
using blueControl.Interceptors;

namespace blueControlAPI.Datamodell.DTO
{
    public class SatzAenderungsprotokollDTO : BaseDataFieldsDTO
    {
        /// <summary>
        /// The values are explicit, so reordering members keeps each id stable. A new id should
        /// take the next free value, 5.
        /// </summary>
        public enum FeldId : ushort
        {
            Erstellt = 0,
            AktionsTyp = 1,
            TabellenId = 2,
            IndexBezeichnung = 3,
            ErstelltBenutzerId = 4
        }

        public AktionsTyp AktionsTyp { get; set; }

        public FeldsteuerungDTO.FeldsteuerungObjektId? TabellenId { get; set; }

        /// <summary>
        /// Nullable, so an entry can exist without an index id; IndexBezeichnung and
        /// IndexMediaBezeichnung carry the readable forms.
        /// </summary>
        public Int64? IndexId { get; set; }

        public string? IndexBezeichnung { get; set; }

        public IndexMediaBezeichnungDto? IndexMediaBezeichnung { get; set; }

        /// <summary>
        /// Both attributes fix the JSON name to "FeldAenderungen", for System.Text.Json and for
        /// Newtonsoft. A naming policy such as camelCase therefore does not rename it.
        /// </summary>
        [JsonPropertyName(nameof(FeldAenderungen))]
        [Newtonsoft.Json.JsonProperty(PropertyName = nameof(FeldAenderungen))]
        public IReadOnlyList<FeldAenderungsprotokollDTO>? FeldAenderungen { get; set; }

        /// <summary>
        /// The date bounds default to null, while the list filters start empty and Index starts as
        /// an empty string.
        /// </summary>
        public class ListQueryParameters : PagingQueryParameters
        {
            public DateTime? DateTimeStart { get; set; } = null;
            public DateTime? DateTimeEnd { get; set; } = null;
            /// <summary>
            /// Overrides the base SortBy with an empty-string default.
            /// </summary>
            public override string? SortBy { get; set; } = "";
            public List<AktionsTyp> Aktion { get; set; } = new List<AktionsTyp>();
            public List<FeldsteuerungDTO.FeldsteuerungObjektId> Tabelle { get; set; } = new();
            public List<long> Benutzer { get; set; } = new List<long>();
            public string Index { get; set; } = "";
        }




    }



}
