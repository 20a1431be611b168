/*
 * Declares the System.Text.Json source-generated serializer context for the middleware
 * controllers, so JSON handling for the listed DTO shapes uses compile-time metadata instead of
 * runtime reflection. The generator fills in this partial class with type information for each
 * registered root type and the types it reaches.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using blueControlAPI.Middleware.V1.DTOs;

namespace blueControlAPI.Middleware.V1.Controllers;

// Web defaults give camelCase names. Output is compact. Reading tolerates trailing commas and
// skips comments. IgnoreCycles writes a repeated reference as null instead of failing. Only the
// listed root types, and the types they reach, get generated metadata from this context.
[JsonSourceGenerationOptions(
    JsonSerializerDefaults.Web,
    WriteIndented = false,
    PropertyNameCaseInsensitive = true,
    AllowTrailingCommas = true,
    ReadCommentHandling = JsonCommentHandling.Skip,
    ReferenceHandler = JsonKnownReferenceHandler.IgnoreCycles)]
[JsonSerializable(typeof(CollectionOf<IdentificationMediumDto>))]
[JsonSerializable(typeof(MiddlewareAccountDto))]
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
[JsonSerializable(typeof(CollectionOf<IdentificationMediumSynchronizationStatusDto>))]
[JsonSerializable(typeof(CollectionOf<LabeledValueDto>))]
[JsonSerializable(typeof(CollectionOf<LocationDto>))]
[JsonSerializable(typeof(CollectionOf<PersonWithDetailsDto>))]
[JsonSerializable(typeof(CollectionOf<RegionDto>))]
[JsonSerializable(typeof(CollectionOf<SingleActuatorPermissionDto>))]
[JsonSerializable(typeof(CollectionOf<TimeProfileDto>))]
[JsonSerializable(typeof(CollectionOf<TimeProfileIntervalsDto>))]
[JsonSerializable(typeof(CollectionOf<ValueCollectionDto>))]
internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext
{
}
