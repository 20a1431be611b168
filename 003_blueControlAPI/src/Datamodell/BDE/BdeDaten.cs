/*
 * Pairs the required file header with the closing plan, either as a parsed object or as the string
 * BdeSchliessplanEnc; neither form is required.
 */
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.BDE;

public class BdeDaten
{
    [JsonPropertyName("bdeDateiheader")]
    [JsonRequired]
    public BdeDateiheader BdeDateiheader { get; set; }

    [JsonPropertyName("bdeSchliessplan")]
    public BdeSchliessplan BdeSchliessplan { get; set; }

    [JsonPropertyName("bdeSchliessplanEnc")]
    public string BdeSchliessplanEnc { get; set; }
}
