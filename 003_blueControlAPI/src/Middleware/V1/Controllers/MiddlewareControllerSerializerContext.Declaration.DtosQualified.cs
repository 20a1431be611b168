/*
 * Declares a compile-time System.Text.Json serializer context for the middleware controllers'
 * DTOs. The source generator emits metadata for the listed response types and the types they
 * contain, so serialization does not rely on reflection at runtime. Callers pass this context, or
 * one of its generated type-info properties, to JsonSerializer.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace blueControlAPI.Middleware.V1.Controllers;

// Web defaults use camelCase property names and accept numbers written as JSON strings. Reads also
// accept trailing commas and skip comments. IgnoreCycles writes null for a reference that would
// repeat an object already being written, instead of throwing. Each closed generic, such as
// CollectionOf<DoorDto>, needs its own JsonSerializable entry.
[JsonSourceGenerationOptions(JsonSerializerDefaults.Web,
    WriteIndented = false,
    PropertyNameCaseInsensitive = true,
    AllowTrailingCommas = true,
    ReferenceHandler = JsonKnownReferenceHandler.IgnoreCycles,
    ReadCommentHandling = JsonCommentHandling.Skip)]
[JsonSerializable(typeof(DTOs.BulkResultDto))]
[JsonSerializable(typeof(DTOs.BulkResultDto<DTOs.IdentificationMediumDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.ActuatorDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.AlarmDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.AuthorizationGroupDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.AuthorizationGroupModuleDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.AuthorizationGroupPermissionDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.BookUpIntervalDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.CompanyDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.CountryDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.DoorComponentDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.DoorDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.EventDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.IdentificationMediumDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.IdentificationMediumSynchronizationStatusDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.LabeledValueDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.LocationDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.PersonWithDetailsDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.RegionDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.SingleActuatorPermissionDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.TimeProfileDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.TimeProfileIntervalsDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.ValueCollectionDto>))]
[JsonSerializable(typeof(DTOs.MiddlewareAccountDto))]
internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext;
