/*
 * Flattens one medium from a closing plan file into scalar properties for JSON binding. Every
 * property except LANBENEX is optional and takes its type default (0, false or null) when absent,
 * so a missing value cannot be told apart from an explicit zero. The length limits are only
 * MaxLength annotations, and System.Text.Json does not check them while deserializing.
 */
using blueControlAPI.Datamodell.DTO;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.BDE;

/// <summary>
/// One key or transponder as listed in the file; only the LANBENEX must be present.
/// </summary>
public class BdeSchliessmedium
{
    [JsonPropertyName("lanbenex")]
    [JsonRequired]
    public long LANBENEX { get; set; }

    /// <summary>
    /// Uses the Bauformen enum defined on SchliessmediumDTO, so the file model and the DTO layer
    /// share the same set of values.
    /// </summary>
    [JsonPropertyName("bauform")]
    public SchliessmediumDTO.Bauformen Bauform { get; set; }

    [JsonPropertyName("transponderTyp")]
    public string TransponderTyp { get; set; }

    /// <summary>
    /// Iso1443UidLength is a separate field, and nothing here checks it against the actual length
    /// of this string.
    /// </summary>
    [JsonPropertyName("iso1443UID")]
    [MaxLength(20)]
    public string Iso1443Uid { get; set; }

    [JsonPropertyName("iso1443UIDLength")]
    public int Iso1443UidLength { get; set; }

    [JsonPropertyName("versionMajor")]
    public int VersionMajor { get; set; }

    [JsonPropertyName("versionMinor")]
    public int VersionMinor { get; set; }

    /// <summary>
    /// Declared as a byte, so a JSON number outside 0 to 255 makes deserialization fail.
    /// </summary>
    [JsonPropertyName("sicherheitsbereich")]
    public byte Sicherheitsbereich { get; set; }

    /// <summary>
    /// The count sits beside ten fixed id slots and is not enforced against them; unused slots
    /// simply stay 0.
    /// </summary>
    [JsonPropertyName("anzahlTeilsicherheitsbereiche")]
    public int AnzahlTeilsicherheitsbereiche { get; set; }

    [JsonPropertyName("teilsicherheitsbereichId1")]
    public int TeilsicherheitsbereichId1 { get; set; }

    [JsonPropertyName("teilsicherheitsbereichId2")]
    public int TeilsicherheitsbereichId2 { get; set; }

    [JsonPropertyName("teilsicherheitsbereichId3")]
    public int TeilsicherheitsbereichId3 { get; set; }

    [JsonPropertyName("teilsicherheitsbereichId4")]
    public int TeilsicherheitsbereichId4 { get; set; }

    [JsonPropertyName("teilsicherheitsbereichId5")]
    public int TeilsicherheitsbereichId5 { get; set; }

    [JsonPropertyName("teilsicherheitsbereichId6")]
    public int TeilsicherheitsbereichId6 { get; set; }

    [JsonPropertyName("teilsicherheitsbereichId7")]
    public int TeilsicherheitsbereichId7 { get; set; }

    [JsonPropertyName("teilsicherheitsbereichId8")]
    public int TeilsicherheitsbereichId8 { get; set; }

    [JsonPropertyName("teilsicherheitsbereichId9")]
    public int TeilsicherheitsbereichId9 { get; set; }

    [JsonPropertyName("teilsicherheitsbereichId10")]
    public int TeilsicherheitsbereichId10 { get; set; }

    /// <summary>
    /// An int, while LANBENEX is a long; BdeKomponentenberechtigung refers to media through an int
    /// SchliessmedienId.
    /// </summary>
    [JsonPropertyName("schliessmediumid")]
    public int SchliessmediumId { get; set; }

    [JsonPropertyName("zusatzkennung")]
    [MaxLength(7)]
    public string Zusatzkennung { get; set; }

    [JsonPropertyName("baureihe")]
    public string Baureihe { get; set; }

    [JsonPropertyName("schliessmediumTyp")]
    public string SchliessmediumTyp { get; set; }

    [JsonPropertyName("freigabezeit")]
    public int Freigabezeit { get; set; }

    [JsonPropertyName("beschreibung1")]
    public string Beschreibung1 { get; set; }

    [JsonPropertyName("beschreibung2")]
    public string Beschreibung2 { get; set; }

    [JsonPropertyName("rohling")]
    public bool Rohling { get; set; }

    [JsonPropertyName("konfiguration")]
    public int Konfiguration { get; set; }

    [JsonPropertyName("zeitprofil")]
    public int Zeitprofil { get; set; }

    /// <summary>
    /// Both validity bounds are unsigned, so a negative JSON number makes deserialization fail.
    /// </summary>
    [JsonPropertyName("gueltigAb")]
    public uint GueltigAbUint { get; set; }

    [JsonPropertyName("gueltigBis")]
    public uint GueltigBisUint { get; set; }

    [JsonPropertyName("hardwareversion")]
    public string Hardwareversion { get; set; }

    [JsonPropertyName("softwareversion")]
    public string Softwareversion { get; set; }

    [JsonPropertyName("bootloaderversion")]
    public string Bootloaderversion { get; set; }
}
