/*
 * Holds an optional DatumImport and two flags, Uebernommen and Verworfen; each flag is false
 * unless set, and nothing here stops both being true.
 */
using System;
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.BDE;

public class BdeKomponentenberechtigungProtokoll
{
    [JsonPropertyName("datumImport")]
    public DateTime? DatumImport { get; set; }

    [JsonPropertyName("uebernommen")]
    public bool Uebernommen { get; set; }

    [JsonPropertyName("verworfen")]
    public bool Verworfen { get; set; }
}
