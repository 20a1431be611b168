using blueControlAPI.Datamodell.BDE;
using blueControlAPI.Datamodell.DTO;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace blueControlAPI.Helper.Json;
[JsonSourceGenerationOptions(
    JsonSerializerDefaults.Web,
    NumberHandling = JsonNumberHandling.AllowReadingFromString,
    PropertyNameCaseInsensitive = true,
    Converters = [typeof(ReadBoolFromBoolOrIntJsonConverter), typeof(ReadStringFromNonNegativeNonFractionalNumberJsonConverter)],
    RespectNullableAnnotations = true)]
[JsonSerializable(typeof(BdeAufbau))]
[JsonSerializable(typeof(BdeImportDaten))]
[JsonSerializable(typeof(BdeSignatur))]
[JsonSerializable(typeof(SchliessmediumDTO.Bauformen), TypeInfoPropertyName = "SchliessmediumDTO_Bauformen")]
[JsonSerializable(typeof(TuerkomponenteDTO.Bauformen), TypeInfoPropertyName = "TuerkomponenteDTO_Bauformen")]
public sealed partial class BdeImportJsonSerializerContext : JsonSerializerContext, IJsonTypeInfoResolver
{
}
