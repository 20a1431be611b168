using blueControlAPI.Datamodell.BDE;
using blueControlAPI.Datamodell.DTO.SchliessmediumDTO;
using blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace blueControlAPI.Helper.Json;

/// <summary>
/// Diese Klasse verwaltet die Serialisierung der Schnittstelle zum Import aus dem BDE-System.
/// </summary>
[JsonSourceGenerationOptions(
    JsonSerializerDefaults.Web,
    NumberHandling = JsonNumberHandling.AllowReadingFromString,
    PropertyNameCaseInsensitive = true,
    RespectNullableAnnotations = true,
    Converters = [typeof(ReadBoolFromBoolOrIntJsonConverter), typeof(ReadStringFromNonNegativeNonFractionalNumberJsonConverter)])]
[JsonSerializable(typeof(BdeAufbau))]
[JsonSerializable(typeof(BdeImportDaten))]
[JsonSerializable(typeof(BdeSignatur))]
[JsonSerializable(typeof(blueControlAPI.Datamodell.DTO.SchliessmediumDTO.Bauformen), TypeInfoPropertyName = "SchliessmediumDTO_Bauformen")]
[JsonSerializable(typeof(blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.Bauformen), TypeInfoPropertyName = "TuerkomponenteDTO_Bauformen")]
public sealed partial class BdeImportJsonSerializerContext : JsonSerializerContext
{
}
