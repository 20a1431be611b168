/*
 * Groups the required Anlagenkopf with lists of media, door components and permissions. Each list
 * is initialised empty, so a file that omits one still yields an empty list rather than null.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.BDE;

public class BdeSchliessplan
{
    [JsonPropertyName("bdeAnlagenkopf")]
    [JsonRequired]
    public BdeAnlagenkopf BdeAnlagenkopf { get; set; }

    [JsonPropertyName("bdeSchliessmedien")]
    public List<BdeSchliessmedium> BdeSchliessmedien { get; set; } = [];

    [JsonPropertyName("bdeTuerkomponenten")]
    public List<BdeTuerkomponente> BdeTuerkomponenten { get; set; } = [];

    [JsonPropertyName("bdeKomponentenberechtigungen")]
    public List<BdeKomponentenberechtigung> BdeKomponentenberechtigungen { get; set; } = [];
}
