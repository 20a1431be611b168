using blueControlAPI.Middleware.V1.DTOs;

namespace blueControlAPI.Middleware.V1.Controllers;

/// <summary>
/// JSON serialization context for the MiddlewareController
/// </summary>
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.BulkResultDto))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.BulkResultDto<IdentificationMediumDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<ActuatorDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<AlarmDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<AuthorizationGroupDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<AuthorizationGroupModuleDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<AuthorizationGroupPermissionDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<BookUpIntervalDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<CompanyDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<CountryDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<DoorComponentDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<DoorDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<EventDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<IdentificationMediumDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<IdentificationMediumSynchronizationStatusDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<LabeledValueDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<LocationDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<PersonWithDetailsDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<RegionDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<SingleActuatorPermissionDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<TimeProfileDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<TimeProfileIntervalsDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.CollectionOf<ValueCollectionDto>))]
[System.Text.Json.Serialization.JsonSerializable(typeof(blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto))]
[System.Text.Json.Serialization.JsonSourceGenerationOptions(
    System.Text.Json.JsonSerializerDefaults.Web,
    WriteIndented = false,
    PropertyNameCaseInsensitive = true,
    AllowTrailingCommas = true,
    ReferenceHandler = System.Text.Json.Serialization.JsonKnownReferenceHandler.IgnoreCycles,
    ReadCommentHandling = System.Text.Json.JsonCommentHandling.Skip)]
internal sealed partial class MiddlewareControllerSerializerContext : System.Text.Json.Serialization.JsonSerializerContext, System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
{
}
