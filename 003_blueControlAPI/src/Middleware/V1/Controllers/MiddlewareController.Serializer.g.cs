using System.Text.Json;
using System.Text.Json.Serialization;
using blueControlAPI.Middleware.V1.DTOs;

namespace blueControlAPI.Middleware.V1.Controllers;

[JsonSourceGenerationOptions(JsonSerializerDefaults.Web, WriteIndented = false, PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true, ReferenceHandler = JsonKnownReferenceHandler.IgnoreCycles)]
[JsonSerializable(typeof(BulkResultDto))]
[JsonSerializable(typeof(BulkResultDto<IdentificationMediumDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<ActuatorDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<AlarmDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<AuthorizationGroupDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<AuthorizationGroupModuleDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<AuthorizationGroupPermissionDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<BookUpIntervalDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<CompanyDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<CountryDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<DoorComponentDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<DoorDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<EventDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<IdentificationMediumDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<IdentificationMediumSynchronizationStatusDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<LabeledValueDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<LocationDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<PersonWithDetailsDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<RegionDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<SingleActuatorPermissionDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<TimeProfileDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<TimeProfileIntervalsDto>))]
[JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<ValueCollectionDto>))]
[JsonSerializable(typeof(MiddlewareAccountDto))]
internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext
{
}
