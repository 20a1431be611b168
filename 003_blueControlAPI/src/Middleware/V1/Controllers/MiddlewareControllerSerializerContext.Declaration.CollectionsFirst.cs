/*
 * Declares a System.Text.Json source-generated context, so the middleware controllers can read and
 * write these DTO collections, the account DTO and bulk results from compile-time metadata instead
 * of runtime reflection. Each JsonSerializable attribute makes the generator emit metadata for
 * exactly that type, including each closed generic such as BulkResultDto<IdentificationMediumDto>.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using blueControlAPI.Middleware.V1.DTOs;

namespace blueControlAPI.Middleware.V1.Controllers;

// Web defaults give camelCase names, and case-insensitive matching also binds "Name" to name.
// Skipped comments and trailing commas make reading lenient. IgnoreCycles writes null for a
// reference looping back to an object still being written, instead of throwing.
[JsonSourceGenerationOptions(JsonSerializerDefaults.Web, WriteIndented = false, PropertyNameCaseInsensitive = true, AllowTrailingCommas = true, ReferenceHandler = JsonKnownReferenceHandler.IgnoreCycles, ReadCommentHandling = JsonCommentHandling.Skip)]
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
[JsonSerializable(typeof(BulkResultDto))]
[JsonSerializable(typeof(BulkResultDto<IdentificationMediumDto>))]
internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext;
