/*
 * Describes the file header: an optional auftragsnummer, which is 0 when absent, plus a required
 * version, creation timestamp and licence level.
 */
using System;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.BDE;

public class BdeDateiheader
{
    [JsonPropertyName("auftragsnummer")]
    public long auftragsnummer { get; set; }

    [JsonPropertyName("version")]
    [JsonRequired]
    [DefaultValue(1)]
    public int version { get; set; }

    [JsonPropertyName("erstellt")]
    [JsonRequired]
    public DateTime erstellt { get; set; }

    [JsonPropertyName("basiclicenceversion")]
    [JsonRequired]
    public BasicLicenceVersions basicLicenceVersion { get; set; }

    /// <summary>
    /// Members are numbered 1 to 3, so the default value 0 matches none of them.
    /// </summary>
    public enum BasicLicenceVersions
    {
        Basic = 1,
        Advanced = 2,
        Ultimate = 3,
    }
}
