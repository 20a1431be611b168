/*
 * Defines a System.Text.Json source-generated serializer context for the middleware controllers'
 * DTOs, so their serialization metadata is built at compile time instead of through reflection.
 * The options use web defaults (camelCase names), write compact output, match property names
 * case-insensitively when reading, accept trailing commas and skip JSON comments, and write null
 * where a reference would form a cycle.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using blueControlAPI.Middleware.V1.DTOs;

namespace blueControlAPI.Middleware.V1.Controllers;
#pragma warning disable CA1515

// Only the listed root types, plus types reachable from them, get generated metadata here. Each
// constructed generic such as a CollectionOf of one element type needs its own entry, so a new DTO
// or wrapper needs an attribute here.
[JsonSourceGenerationOptions(
    JsonSerializerDefaults.Web,
    WriteIndented = false,
    PropertyNameCaseInsensitive = true,
    AllowTrailingCommas = true,
    ReferenceHandler = JsonKnownReferenceHandler.IgnoreCycles,
    ReadCommentHandling = JsonCommentHandling.Skip)]
[JsonSerializable(typeof(BulkResultDto<IdentificationMediumDto>))]
[JsonSerializable(typeof(BulkResultDto))]
[JsonSerializable(typeof(DTOs.CollectionOf<PersonWithDetailsDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<CompanyDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<TimeProfileDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<IdentificationMediumDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<IdentificationMediumSynchronizationStatusDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<EventDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<TimeProfileIntervalsDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<AuthorizationGroupModuleDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<SingleActuatorPermissionDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<AlarmDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DoorDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DoorComponentDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<LocationDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<RegionDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<AuthorizationGroupDto>))]
[JsonSerializable(typeof(MiddlewareAccountDto))]
[JsonSerializable(typeof(DTOs.CollectionOf<AuthorizationGroupPermissionDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<ValueCollectionDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<BookUpIntervalDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<ActuatorDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<CountryDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<LabeledValueDto>))]
internal sealed partial class MiddlewareControllerSerializerContext
    : JsonSerializerContext
{
}
