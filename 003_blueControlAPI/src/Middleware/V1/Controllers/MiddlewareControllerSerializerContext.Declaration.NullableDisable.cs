/*
 * Supplies System.Text.Json with serialization metadata that the source generator builds at
 * compile time, so the middleware V1 controllers can read and write their DTOs without reflection.
 * The class body is empty because the generator fills in the other half of this partial class.
 * That half includes a static Default instance and one type-info property per listed type. Only
 * the types named in the attributes, plus the types reachable through their members, get metadata.
 * Each closed generic such as CollectionOf<T> or BulkResultDto<T> has to be listed separately for
 * every T in use.
 */
#nullable disable

using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Middleware.V1.DTOs;

namespace blueControlAPI.Middleware.V1.Controllers
{
    [JsonSourceGenerationOptions(JsonSerializerDefaults.Web,
        AllowTrailingCommas = true,
        PropertyNameCaseInsensitive = true,
        ReadCommentHandling = JsonCommentHandling.Skip,
        ReferenceHandler = JsonKnownReferenceHandler.IgnoreCycles,
        WriteIndented = false)]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.ActuatorDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.AlarmDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupModuleDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupPermissionDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.BookUpIntervalDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.CompanyDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.CountryDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.DoorComponentDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.DoorDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.EventDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumSynchronizationStatusDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LocationDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.PersonWithDetailsDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.RegionDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileIntervalsDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.ValueCollectionDto>))]
    [JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto))]
    internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext
    {
    }
}
