/*
 * Declares, for System.Text.Json source generation, the closed generic DTO types plus two
 * non-generic DTOs that this serializer context must emit metadata for. Each generic argument
 * needs its own entry because the generator only produces metadata for listed types and the types
 * they reach.
 */
using blueControlAPI.Middleware.V1.DTOs;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace blueControlAPI.Middleware.V1.Controllers;

// Adding a new CollectionOf or BulkResultDto instantiation needs a matching line here, or this
// context has no metadata for it. The options use Web defaults (camelCase names) and compact
// output. When reading, they allow trailing commas and skip comments. A reference cycle is written
// as null.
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
[JsonSerializable(typeof(MiddlewareAccountDto))]
[JsonSerializable(typeof(CollectionOf<ValueCollectionDto>))]
[JsonSourceGenerationOptions(
    JsonSerializerDefaults.Web,
    WriteIndented = false,
    PropertyNameCaseInsensitive = true,
    AllowTrailingCommas = true,
    ReferenceHandler = JsonKnownReferenceHandler.IgnoreCycles,
    ReadCommentHandling = JsonCommentHandling.Skip)]
internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext;
