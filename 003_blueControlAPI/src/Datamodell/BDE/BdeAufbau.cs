/*
 * Top-level JSON shape: the BdeDaten payload plus a signature string, both required when
 * deserializing.
 */
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.BDE;

public class BdeAufbau
{
    [JsonPropertyName("bdeDaten")]
    [JsonRequired]
    public BdeDaten BdeDaten { get; set; }

    [JsonPropertyName("bdeSignatur")]
    [JsonRequired]
    public string BdeSignatur { get; set; }
}
