using blueControlAPI.Middleware.V1.DTOs;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace blueControlAPI.Middleware.V1.Controllers
{
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.ActuatorDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.AlarmDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupModuleDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupPermissionDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.BookUpIntervalDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.CompanyDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.CountryDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.DoorComponentDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.DoorDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.EventDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumSynchronizationStatusDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LocationDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.PersonWithDetailsDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.RegionDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileIntervalsDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.ValueCollectionDto>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto))]
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptionsAttribute(JsonSerializerDefaults.Web, WriteIndented = false, PropertyNameCaseInsensitive = true, AllowTrailingCommas = true, ReferenceHandler = JsonKnownReferenceHandler.IgnoreCycles, ReadCommentHandling = JsonCommentHandling.Skip)]
    internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext
    {
    }
}
