/*
 * Declares a System.Text.Json source-generated serializer context that produces serialization
 * metadata at build time for the listed middleware DTO types, so they can be serialized without
 * runtime reflection. Each listed type, including each closed generic CollectionOf and
 * BulkResultDto instantiation, gets its own generated metadata, and a type not listed here has no
 * entry in this context.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Middleware.V1.DTOs;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.Middleware.V1.Controllers
{
    // Web defaults give camelCase names, and case-insensitive matching is also set explicitly.
    // Output is compact. Reading accepts trailing commas and skips comments. IgnoreCycles writes a
    // repeated object reference as null instead of throwing.
    [JsonSourceGenerationOptions(JsonSerializerDefaults.Web, WriteIndented = false, PropertyNameCaseInsensitive = true, AllowTrailingCommas = true, ReferenceHandler = JsonKnownReferenceHandler.IgnoreCycles, ReadCommentHandling = JsonCommentHandling.Skip)]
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
    internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext { }
}
