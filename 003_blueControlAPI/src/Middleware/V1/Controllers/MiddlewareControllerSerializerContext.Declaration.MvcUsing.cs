/*
 * Builds compile-time System.Text.Json metadata for the middleware controllers' payload types. The
 * source generator completes this partial class with serialization code for each listed type, so
 * those types can be read and written without runtime reflection. A type left off the list gets no
 * metadata from this context.
 */
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace blueControlAPI.Middleware.V1.Controllers {

    // Web defaults write camelCase names and accept numbers quoted as strings. The other settings
    // read names in any case, tolerate trailing commas and skipped comments, write compact output,
    // and write null where a reference would close a cycle. Each closed generic, such as
    // CollectionOf<DoorDto>, needs its own entry because generation works per concrete type.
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
