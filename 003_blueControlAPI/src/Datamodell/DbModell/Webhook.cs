using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.WebhookDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// Entspricht der Tabelle <c>tblWebhook</c> nach Datenbankmigration v1.6.0.
    /// </summary>
    [Table("tblWebhook")]
    public class Webhook : BaseDataFields, IHasDataManager<Webhook>, IHasBezeichnung
    {
        /// <summary>Liefert oder setzt die Webhook Bezeichnung.</summary>
        [Column("bezeichnung")]
        public required string Bezeichnung { get; set; }

        /// <summary>Liefert oder setzt, ob der Webhook aktiv ist.</summary>
        [Column("aktiv")]
        public bool Aktiv { get; set; }

        /// <summary>Liefert oder setzt die Webhook URL.</summary>
        [Column("url")]
        public required string Url { get; set; }

        /// <summary>Liefert oder setzt die HTTP-Methode (z.B. GET, POST).</summary>
        [Column("method")]
        public required string Method { get; set; }

        /// <summary>
        /// Liefert oder setzt die HTTP-Header, die beim Auslösen des Webhooks verschickt werden.
        /// </summary>
        public required List<HttpHeader> Header { get; set; }

        /// <summary>
        /// Liefert oder setzt den Filter, der vor dem jeweiligen Event innerhalb blueControlAPI durchgeführt wird (Allow-List).
        /// </summary>
        public required EventQueryParameters EventFilter { get; set; }

        /// <summary>
        /// Liefert oder setzt den Filter, ob "berechtigte" identmedien (welche ohne explizite Berechtigung Zutritt erhalten) in die Antwortdaten (<see cref="DTO.WebhookDTO.WebhookEventDTO.IdentmedienIds"/>) aufgenommen werden.
        /// </summary>
        /// <remarks>Derzeit werden berechtigte Identmedien nur in Antwortdaten von:
        /// <list type="bullet">
        /// <item>ReadEventsResponse von ZKZ Tabs (<see cref="ReadEventsResponse"/>)</item>
        /// </list>
        /// aufgenommen.</remarks>
        public AuthorizationFilter IncludedIdentmediumAuthorizations { get; set; }

        /// <inheritdoc />
        public static IBaseDataManager<Webhook> GetDataManager(IApiEnvironment apiEnvironment)
        {
            // The manager is looked up from the environment's service container on every call, so
            // IWebhookManager must be registered there or this call fails at runtime.
            return apiEnvironment.ResolveService<IWebhookManager>();
        }

        /// <summary>
        /// Entspricht den Eigenschaften der Klasse <c>SQLParameterlist</c> nach Datenbankmigration v1.2.5 (gefiltert nach <see cref="EreignisListe.Cmd_Val_21"/> wegfallen der <c>cml_val_21_kanal_1</c>)
        /// </summary>
        public class EventQueryParameters
        {
            /// <summary>Liefert oder setzt die Aid-Berechtigung der <see cref="EreignisListe"/>.</summary>
            [JsonPropertyName("berechtigt")]
            public bool? Berechtigt { get; set; }

            /// <summary>Liefert oder setzt die Event-IDs der <see cref="EreignisListe"/>.</summary>
            [JsonPropertyName("event_categories")]
            public List<EventCategory> EventCategory { get; set; } = new List<EventCategory>();

            /// <summary>Liefert oder setzt die Event-Detailinformationen der <see cref="EreignisListe"/>.</summary>
            [JsonPropertyName("detail_info_filter")]
            public List<EventDetailFilter> DetailInfoFilter { get; set; } = new List<EventDetailFilter>();

            /// <summary>
            /// Liefert oder setzt die Tuerkomponente.
            /// </summary>
            [JsonPropertyName("tuerkomponenten_ids")]
            public List<long> TuerkomponenteId { get; set; } = new List<long>();

            /// <summary>
            /// Liefert oder setzt das Identmedium.
            /// </summary>
            [JsonPropertyName("identmedien_ids")]
            public List<long> SchliessmediumId { get; set; } = new List<long>();

        }
    }
}
