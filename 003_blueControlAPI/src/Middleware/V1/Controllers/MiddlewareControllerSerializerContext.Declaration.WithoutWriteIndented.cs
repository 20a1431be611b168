/*
 * Declares a System.Text.Json source-generated serializer context for the V1 middleware DTOs, so
 * their JSON metadata is produced at compile time rather than found by reflection at run time. The
 * class is partial with an empty body because the source generator supplies the rest. Metadata is
 * generated only for the root types listed in the JsonSerializable attributes and the types
 * reachable from their members. Adding a new DTO or a new CollectionOf or BulkResultDto
 * instantiation needs its own attribute here, or this context will have no metadata for it.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace blueControlAPI.Middleware.V1.Controllers
{
    // Web defaults give camelCase property names and let numbers be read from JSON strings.
    // IgnoreCycles writes a reference that is already on the current serialization path as null
    // instead of throwing. Comment skipping and trailing commas make reading lenient, so input
    // such as [1,2,] or JSON containing comments still parses. WriteIndented is not set, so the
    // output is compact.
    [JsonSourceGenerationOptions(JsonSerializerDefaults.Web, ReferenceHandler = JsonKnownReferenceHandler.IgnoreCycles, PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true)]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.BulkResultDto))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.BulkResultDto<blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.ActuatorDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.AlarmDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupModuleDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupPermissionDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.BookUpIntervalDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.CompanyDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.CountryDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.DoorComponentDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.DoorDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.EventDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.IdentificationMediumSynchronizationStatusDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.LocationDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.PersonWithDetailsDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.RegionDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.TimeProfileDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.TimeProfileIntervalsDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<blueControlAPI.Middleware.V1.DTOs.ValueCollectionDto>))]
    [JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto))]
    internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext
    {
    }
}
