/*
 * Declares a System.Text.Json source-generated serializer context, so the middleware DTOs can be
 * serialized and deserialized without runtime reflection, as ahead-of-time compilation requires.
 * The class is partial: at build time the generator fills in type metadata for each listed type
 * and for the types those types reach. A type outside that set has no metadata in this context.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using blueControlAPI.Middleware.V1.DTOs;

namespace blueControlAPI.Middleware.V1.Controllers;

// Web defaults use camelCase names. Input may contain trailing commas and comments. Output is
// unindented. IgnoreCycles writes null for an object already being written along the current path
// rather than throwing.
[JsonSourceGenerationOptions(JsonSerializerDefaults.Web,
    PropertyNameCaseInsensitive = true,
    WriteIndented = false,
    AllowTrailingCommas = true,
    ReadCommentHandling = JsonCommentHandling.Skip,
    ReferenceHandler = JsonKnownReferenceHandler.IgnoreCycles)]

[JsonSerializable(typeof(BulkResultDto))]
[JsonSerializable(typeof(BulkResultDto<IdentificationMediumDto>))]
[JsonSerializable(typeof(MiddlewareAccountDto))]
[JsonSerializable(typeof(CollectionOf<ActuatorDto>))]
[JsonSerializable(typeof(CollectionOf<AlarmDto>))]
[JsonSerializable(typeof(CollectionOf<BookUpIntervalDto>))]
[JsonSerializable(typeof(CollectionOf<AuthorizationGroupDto>))]
[JsonSerializable(typeof(CollectionOf<AuthorizationGroupModuleDto>))]
[JsonSerializable(typeof(CollectionOf<AuthorizationGroupPermissionDto>))]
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
internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext
{
}
