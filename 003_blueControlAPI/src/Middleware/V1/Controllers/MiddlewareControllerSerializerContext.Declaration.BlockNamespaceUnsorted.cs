/*
 * Declares a System.Text.Json source-generated serializer context for the middleware DTOs, so the
 * serializer metadata for each listed type is produced at compile time instead of through
 * reflection. The class body stays empty because the source generator fills in the partial class
 * from the attributes. Code can pass this context or its type info to JsonSerializer to read and
 * write these types.
 */
using blueControlAPI.Middleware.V1.DTOs;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace blueControlAPI.Middleware.V1.Controllers
{
    // Web defaults give camelCase names, and reading accepts any name casing, trailing commas and
    // comments. A repeated reference in a cycle is written as null instead of throwing. Output is
    // compact. Metadata exists only for the listed types and the types they contain, so any other
    // type needs its own JsonSerializable entry.
    [JsonSourceGenerationOptions(
        JsonSerializerDefaults.Web,
        WriteIndented = false,
        PropertyNameCaseInsensitive = true,
        AllowTrailingCommas = true,
        ReferenceHandler = JsonKnownReferenceHandler.IgnoreCycles,
        ReadCommentHandling = JsonCommentHandling.Skip)]
    [JsonSerializable(typeof(MiddlewareAccountDto))]
    [JsonSerializable(typeof(CollectionOf<ValueCollectionDto>))]
    [JsonSerializable(typeof(CollectionOf<BookUpIntervalDto>))]
    [JsonSerializable(typeof(CollectionOf<CompanyDto>))]
    [JsonSerializable(typeof(CollectionOf<CountryDto>))]
    [JsonSerializable(typeof(CollectionOf<DoorComponentDto>))]
    [JsonSerializable(typeof(CollectionOf<DoorDto>))]
    [JsonSerializable(typeof(CollectionOf<EventDto>))]
    [JsonSerializable(typeof(CollectionOf<LabeledValueDto>))]
    [JsonSerializable(typeof(CollectionOf<LocationDto>))]
    [JsonSerializable(typeof(CollectionOf<RegionDto>))]
    [JsonSerializable(typeof(CollectionOf<TimeProfileDto>))]
    [JsonSerializable(typeof(CollectionOf<TimeProfileIntervalsDto>))]
    [JsonSerializable(typeof(CollectionOf<PersonWithDetailsDto>))]
    [JsonSerializable(typeof(CollectionOf<AlarmDto>))]
    [JsonSerializable(typeof(CollectionOf<IdentificationMediumDto>))]
    [JsonSerializable(typeof(CollectionOf<IdentificationMediumSynchronizationStatusDto>))]
    [JsonSerializable(typeof(CollectionOf<ActuatorDto>))]
    [JsonSerializable(typeof(BulkResultDto<IdentificationMediumDto>))]
    [JsonSerializable(typeof(BulkResultDto))]
    [JsonSerializable(typeof(CollectionOf<AuthorizationGroupDto>))]
    [JsonSerializable(typeof(CollectionOf<AuthorizationGroupModuleDto>))]
    [JsonSerializable(typeof(CollectionOf<AuthorizationGroupPermissionDto>))]
    [JsonSerializable(typeof(CollectionOf<SingleActuatorPermissionDto>))]
    internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext
    {
    }
}
