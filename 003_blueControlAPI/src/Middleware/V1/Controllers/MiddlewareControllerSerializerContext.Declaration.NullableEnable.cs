/*
 * Supplies compile-time System.Text.Json metadata for the middleware DTOs through a
 * source-generated serializer context. It covers one account DTO, a CollectionOf wrapper for each
 * listed DTO type, and the bulk result types. Each closed generic, such as CollectionOf<DoorDto>,
 * needs its own JsonSerializable entry, so a new DTO or wrapper combination has to be added here.
 */
#nullable enable

using System.Text.Json;
using System.Text.Json.Serialization;
using blueControlAPI.Middleware.V1;
using blueControlAPI.Middleware.V1.DTOs;

namespace blueControlAPI.Middleware.V1.Controllers;

// Web defaults give camelCase property names. Reading matches names case-insensitively and accepts
// trailing commas and skipped comments. Output is written without indentation, and a reference
// cycle is written as null instead of throwing.
[JsonSourceGenerationOptions(JsonSerializerDefaults.Web,
    WriteIndented = false,
    PropertyNameCaseInsensitive = true,
    AllowTrailingCommas = true,
    ReferenceHandler = JsonKnownReferenceHandler.IgnoreCycles,
    ReadCommentHandling = JsonCommentHandling.Skip)]
[JsonSerializable(typeof(MiddlewareAccountDto))]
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
[JsonSerializable(typeof(BulkResultDto))]
[JsonSerializable(typeof(BulkResultDto<IdentificationMediumDto>))]
internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext;
