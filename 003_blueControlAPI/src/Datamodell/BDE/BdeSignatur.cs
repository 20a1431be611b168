/*
 * Holds a Signature with its KeyPairId and Version; all three are optional strings.
 */
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.BDE;

public class BdeSignatur
{
    [JsonPropertyName("signature")]
    public string Signature { get; set; }

    [JsonPropertyName("keyPairId")]
    public string KeyPairId { get; set; }

    [JsonPropertyName("version")]
    public string Version { get; set; }
}
