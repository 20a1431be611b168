/*
 * Declares a System.Text.Json source-generated serializer context, so the listed middleware DTOs
 * get JSON metadata built at compile time rather than by runtime reflection. Each closed generic
 * such as CollectionOf<DoorDto> needs its own entry, because the generator emits metadata per
 * concrete type, and a type missing from the list has no metadata here.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Middleware.V1.DTOs;

namespace blueControlAPI.Middleware.V1.Controllers
{
    // Web defaults give camelCase property names and accept numbers written as strings. Output
    // stays on one line, and property names are read case-insensitively. Input may carry trailing
    // commas and comments, which are skipped. A reference that would close a cycle is written as
    // null instead of failing.
    [JsonSourceGenerationOptions(JsonSerializerDefaults.Web, WriteIndented=false, PropertyNameCaseInsensitive=true, AllowTrailingCommas=true, ReferenceHandler=JsonKnownReferenceHandler.IgnoreCycles, ReadCommentHandling=JsonCommentHandling.Skip)]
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
    internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
    }
}
