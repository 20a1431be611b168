/*
 * Supplies compile-time generated System.Text.Json metadata for the middleware controllers' DTOs,
 * so they can be serialized without runtime reflection over their properties. Only the types
 * listed in the attributes, plus the types reachable through their members, get metadata; a type
 * outside that set can't be handled through this context. All of them share a single options set
 * built from the web defaults.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

// ReSharper disable IdentifierTypo
namespace blueControlAPI.Middleware.V1.Controllers;

// The web defaults give camelCase names and lenient number reading. Trailing commas and comments
// are accepted when reading, and a reference repeated within a cycle is written as null instead of
// throwing.
[JsonSerializable(typeof(DTOs.MiddlewareAccountDto))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.ActuatorDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.AlarmDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.BookUpIntervalDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.CompanyDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.CountryDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.DoorComponentDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.DoorDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.EventDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.IdentificationMediumDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.IdentificationMediumSynchronizationStatusDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.LabeledValueDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.AuthorizationGroupDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.AuthorizationGroupModuleDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.AuthorizationGroupPermissionDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.LocationDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.PersonWithDetailsDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.RegionDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.SingleActuatorPermissionDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.TimeProfileDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.TimeProfileIntervalsDto>))]
[JsonSerializable(typeof(DTOs.CollectionOf<DTOs.ValueCollectionDto>))]
[JsonSerializable(typeof(DTOs.BulkResultDto))]
[JsonSerializable(typeof(DTOs.BulkResultDto<DTOs.IdentificationMediumDto>))]
[JsonSourceGenerationOptions(
    JsonSerializerDefaults.Web,
    PropertyNameCaseInsensitive = true,
    WriteIndented = false,
    ReferenceHandler = JsonKnownReferenceHandler.IgnoreCycles,
    AllowTrailingCommas = true,
    ReadCommentHandling = JsonCommentHandling.Skip)]
internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext;
