/*
 * Declares a System.Text.Json source-generated serializer context for the middleware V1 controller
 * DTOs. At compile time, the generator emits serialization metadata for each type listed in a
 * JsonSerializable attribute, and for the types those types reference. Every context shares the
 * options given here.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Converters;
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Middleware.V1.DTOs;

namespace blueControlAPI.Middleware.V1.Controllers
{
    // Web defaults read property names case-insensitively and write them in camelCase. On top of
    // those, output is compact, and reading tolerates trailing commas and skips comments.
    // IgnoreCycles writes a repeated reference as null instead of failing. Each closed generic
    // such as CollectionOf<DoorDto> needs its own entry, so a new collection element type must be
    // added here before it is serialized through this context.
    [JsonSourceGenerationOptions(
        JsonSerializerDefaults.Web,
        WriteIndented = false,
        PropertyNameCaseInsensitive = true,
        AllowTrailingCommas = true,
        ReadCommentHandling = JsonCommentHandling.Skip,
        ReferenceHandler = JsonKnownReferenceHandler.IgnoreCycles)]
    [JsonSerializable(typeof(BulkResultDto))]
    [JsonSerializable(typeof(BulkResultDto<IdentificationMediumDto>))]
    [JsonSerializable(typeof(CollectionOf<ActuatorDto>))]
    [JsonSerializable(typeof(CollectionOf<AlarmDto>))]
    [JsonSerializable(typeof(CollectionOf<AuthorizationGroupDto>))]
    [JsonSerializable(typeof(CollectionOf<AuthorizationGroupModuleDto>))]
    [JsonSerializable(typeof(CollectionOf<AuthorizationGroupPermissionDto>))]
    [JsonSerializable(typeof(CollectionOf<BookUpIntervalDto>))]
    [JsonSerializable(typeof(CollectionOf<CompanyDto>))]
    [JsonSerializable(typeof(CollectionOf<CountryDto>))]
    [JsonSerializable(typeof(CollectionOf<DoorComponentDto>))]
    [JsonSerializable(typeof(CollectionOf<DoorDto>))]
    [JsonSerializable(typeof(CollectionOf<EventDto>))]
    [JsonSerializable(typeof(CollectionOf<IdentificationMediumDto>))]
    [JsonSerializable(typeof(CollectionOf<IdentificationMediumSynchronizationStatusDto>))]
    [JsonSerializable(typeof(CollectionOf<LabeledValueDto>))]
    [JsonSerializable(typeof(CollectionOf<LocationDto>))]
    [JsonSerializable(typeof(CollectionOf<PersonWithDetailsDto>))]
    [JsonSerializable(typeof(CollectionOf<RegionDto>))]
    [JsonSerializable(typeof(CollectionOf<SingleActuatorPermissionDto>))]
    [JsonSerializable(typeof(CollectionOf<TimeProfileDto>))]
    [JsonSerializable(typeof(CollectionOf<TimeProfileIntervalsDto>))]
    [JsonSerializable(typeof(CollectionOf<ValueCollectionDto>))]
    [JsonSerializable(typeof(MiddlewareAccountDto))]
    internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext
    {
    }
}
