/*
 * Dashboard totals for changes: an overall count, Tuerkomponenten and online Schliessmedien
 * counts, two DashboardAnzahlDTO breakdowns, and per-Standort and per-Tuergruppe entries. Every
 * nested object and list starts initialised, and both list names are pinned lowercase for either
 * JSON serializer.
 */
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.DTO
{
    public class AenderungDashboardDTO
    {
        public int Gesamt { get; set; } = 0;
        public int Tuerkomponenten { get; set; } = 0;
        public int OnlineSchliessmedien { get; set; } = 0;
        public DashboardAnzahlDTO Aenderungen { get; set; } = new();
        public DashboardAnzahlDTO Parameter { get; set; } = new();
        [Newtonsoft.Json.JsonProperty("standorte")]
        [System.Text.Json.Serialization.JsonPropertyName("standorte")]
        public List<DashboardSubDTO> Standorte { get; set; } = new();
        [Newtonsoft.Json.JsonProperty("tuergruppen")]
        [System.Text.Json.Serialization.JsonPropertyName("tuergruppen")]
        public List<DashboardSubDTO> Tuergruppen { get; set; } = new();

	}
}
