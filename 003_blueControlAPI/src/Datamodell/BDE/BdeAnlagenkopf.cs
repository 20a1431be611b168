/*
 * Holds a plan header: a required Anlagennummer annotated with MaxLength(5) and a required
 * Systemnummer.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.BDE;

public class BdeAnlagenkopf
{
    [JsonPropertyName("anlagennummer")]
    [JsonRequired]
    [MaxLength(5)]
    public string Anlagennummer { get; set; }

    [JsonPropertyName("systemnummer")]
    [JsonRequired]
    public string Systemnummer { get; set; }
}
