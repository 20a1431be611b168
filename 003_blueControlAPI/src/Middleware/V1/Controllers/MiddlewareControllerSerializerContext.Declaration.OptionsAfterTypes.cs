/*
 * Declares a System.Text.Json source-generated serializer context. At compile time the generator
 * fills in this empty partial class with metadata for each listed DTO, bulk-result and collection
 * type, so those types serialize without runtime reflection. The options below start from the Web
 * defaults (camelCase names, case-insensitive reading), also accept trailing commas, skip
 * comments, write compact output and replace reference cycles with null.
 */
using blueControlAPI.Middleware.V1.DTOs;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace blueControlAPI.Middleware.V1.Controllers;

// Each closed generic type needs its own entry: metadata for CollectionOf<ActuatorDto> does not
// cover CollectionOf of any other DTO. Types reached through the properties of a listed type get
// metadata too.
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
[JsonSourceGenerationOptions(
  JsonSerializerDefaults.Web,
  AllowTrailingCommas = true,
  PropertyNameCaseInsensitive = true,
  ReadCommentHandling = JsonCommentHandling.Skip,
  WriteIndented = false,
  ReferenceHandler = JsonKnownReferenceHandler.IgnoreCycles)]
internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext
{
}
