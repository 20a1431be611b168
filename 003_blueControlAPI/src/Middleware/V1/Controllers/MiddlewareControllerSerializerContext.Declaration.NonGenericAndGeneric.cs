/*
 * Builds compile-time System.Text.Json metadata for the middleware DTOs, both as single objects
 * and as the closed CollectionOf<T> and BulkResultDto<T> types. The generator only emits code for
 * the exact types listed, so each closed generic needs its own JsonSerializable entry. A new
 * CollectionOf<SomeDto> response must be added here before it can be serialized through this
 * context. The missing-XML-comment warning is turned off around the declaration and restored after
 * it.
 */
#pragma warning disable CS1591
using blueControlAPI.Middleware.V1.DTOs;
using System.Text.Json;
using System.Text.Json.Serialization;
namespace blueControlAPI.Middleware.V1.Controllers;

// Web defaults give camelCase names. Input may carry trailing commas and comments, output is
// unindented, and a reference met again within its own cycle is written as null instead of
// throwing.
[JsonSourceGenerationOptions(
    JsonSerializerDefaults.Web,
    WriteIndented = false,
    PropertyNameCaseInsensitive = true,
    AllowTrailingCommas = true,
    ReferenceHandler = JsonKnownReferenceHandler.IgnoreCycles,
    ReadCommentHandling = JsonCommentHandling.Skip
)]
// non-generic
[JsonSerializable(typeof(MiddlewareAccountDto))]
[JsonSerializable(typeof(BulkResultDto))]

// generic
[JsonSerializable(typeof(CollectionOf<BookUpIntervalDto>))]
[JsonSerializable(typeof(CollectionOf<DoorComponentDto>))]
[JsonSerializable(typeof(CollectionOf<CompanyDto>))]
[JsonSerializable(typeof(CollectionOf<SingleActuatorPermissionDto>))]
[JsonSerializable(typeof(CollectionOf<IdentificationMediumSynchronizationStatusDto>))]
[JsonSerializable(typeof(CollectionOf<TimeProfileDto>))]
[JsonSerializable(typeof(CollectionOf<TimeProfileIntervalsDto>))]
[JsonSerializable(typeof(CollectionOf<ActuatorDto>))]
[JsonSerializable(typeof(CollectionOf<RegionDto>))]
[JsonSerializable(typeof(CollectionOf<AuthorizationGroupModuleDto>))]
[JsonSerializable(typeof(CollectionOf<AuthorizationGroupPermissionDto>))]
[JsonSerializable(typeof(CollectionOf<AuthorizationGroupDto>))]
[JsonSerializable(typeof(CollectionOf<LabeledValueDto>))]
[JsonSerializable(typeof(CollectionOf<CountryDto>))]
[JsonSerializable(typeof(CollectionOf<DoorDto>))]
[JsonSerializable(typeof(CollectionOf<EventDto>))]
[JsonSerializable(typeof(CollectionOf<AlarmDto>))]
[JsonSerializable(typeof(CollectionOf<ValueCollectionDto>))]
[JsonSerializable(typeof(CollectionOf<IdentificationMediumDto>))]
[JsonSerializable(typeof(CollectionOf<PersonWithDetailsDto>))]
[JsonSerializable(typeof(BulkResultDto<IdentificationMediumDto>))]
[JsonSerializable(typeof(CollectionOf<LocationDto>))]
internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext;
#pragma warning restore CS1591
