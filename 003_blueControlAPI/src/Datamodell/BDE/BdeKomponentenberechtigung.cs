/*
 * Links a SchliessmedienId to a TuerkomponentenId with a required Berechtigungsart and an optional
 * Protokoll; both ids read as 0 when the JSON omits them.
 */
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.BDE;

public class BdeKomponentenberechtigung
{
    [JsonPropertyName("schliessmedienId")]
    public int SchliessmedienId { get; set; }

    [JsonPropertyName("tuerkomponentenId")]
    public int TuerkomponentenId { get; set; }

    [JsonPropertyName("berechtigungsart")]
    [JsonRequired]
    public string Berechtigungsart { get; set; }

    [JsonPropertyName("protokoll")]
    public BdeKomponentenberechtigungProtokoll Protokoll { get; set; }
}
