/*
 * Supplies System.Text.Json with serialization metadata for the middleware controllers' DTOs, so
 * they can be read and written without runtime reflection. Each JsonSerializable attribute covers
 * one closed type, so every CollectionOf<T> or BulkResultDto<T> variant needs its own entry, and a
 * type left off the list is not supported through this context.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using blueControlAPI.Middleware.V1.DTOs;

namespace blueControlAPI.Middleware.V1.Controllers
{
    // Web defaults give camelCase property names. Input may differ in case, carry trailing commas
    // or contain comments, which are skipped. Output has no indentation. A reference back to an
    // object already being written, such as a child pointing to its parent, is written as null
    // instead of failing.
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
    internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext
    {
    }
}
