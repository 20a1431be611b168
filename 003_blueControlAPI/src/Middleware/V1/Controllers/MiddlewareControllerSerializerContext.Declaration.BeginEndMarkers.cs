using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using blueControlAPI.Middleware.V1.DTOs;


namespace blueControlAPI.Middleware.V1.Controllers;
// BEGIN JSON SERIALIZATION RELEVANT DATA STRUCTURES!
/// <summary>
/// This class' only purpose is to generate optimised serialization code for all
/// the types we serialise via the API.
/// </summary>
[JsonSerializable(typeof(MiddlewareAccountDto))]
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
[JsonSourceGenerationOptions(
    JsonSerializerDefaults.Web,
    WriteIndented = false,
    PropertyNameCaseInsensitive = true,
    AllowTrailingCommas = true,
    ReferenceHandler = JsonKnownReferenceHandler.IgnoreCycles,
    ReadCommentHandling = JsonCommentHandling.Skip
)]
internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext;
// END JSON SERIALIZATION RELEVANT DATA STRUCTURES!
