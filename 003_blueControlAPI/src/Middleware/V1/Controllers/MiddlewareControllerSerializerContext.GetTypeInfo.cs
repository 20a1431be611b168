/*
 * Maps a runtime Type to the System.Text.Json metadata (JsonTypeInfo) that the serializer needs to
 * read and write the middleware DTOs, their enums, collection wrappers and the primitive values
 * inside them. The class is a JsonSerializerContext that also implements IJsonTypeInfoResolver, so
 * it can be set as a resolver on JsonSerializerOptions. The serializer then calls GetTypeInfo for
 * each type it meets while walking an object graph. GetTypeInfo compares the requested type
 * against a fixed chain of exact typeof checks and passes the caller's options to the Create_
 * method of the first match. A type with no branch yields null, meaning this context cannot
 * describe it. Naming, leniency and cycle behaviour come from the options attribute on the class.
 */
#nullable enable
#pragma warning disable SYSLIB1222, CS1591, CS0612
namespace blueControlAPI.Middleware.V1.Controllers
{
    // The options attribute sets how this context reads and writes JSON. Web defaults give
    // camelCase property names and allow numbers to be read from JSON strings. Names match
    // case-insensitively on read. Comments in input are skipped and trailing commas are accepted
    // instead of raising errors. A reference that would close a cycle is written as null instead
    // of recursing forever. Output is compact. Each JsonSerializable attribute names a root type,
    // but GetTypeInfo below answers for many more types than these roots, such as enums,
    // ICollection<T> and primitives.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "10.0.15.504")]
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptions(global::System.Text.Json.JsonSerializerDefaults.Web, PropertyNameCaseInsensitive=true, ReadCommentHandling=global::System.Text.Json.JsonCommentHandling.Skip, AllowTrailingCommas=true, ReferenceHandler=global::System.Text.Json.Serialization.JsonKnownReferenceHandler.IgnoreCycles, WriteIndented=false)]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.ActuatorDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.AlarmDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupModuleDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupPermissionDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.BookUpIntervalDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.CompanyDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.CountryDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.DoorComponentDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.DoorDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.EventDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumSynchronizationStatusDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LocationDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.PersonWithDetailsDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.RegionDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileIntervalsDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.ValueCollectionDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto))]
    internal sealed partial class MiddlewareControllerSerializerContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        // This is an explicit interface implementation, so callers reach it only through an
        // IJsonTypeInfoResolver reference, for example when the context is the options'
        // TypeInfoResolver; it is not an ordinary method on the context. The trailing ? is a
        // nullable annotation made meaningful by #nullable enable. Matching uses Type equality,
        // which is exact: a derived class, another closed generic, or an interface the type
        // implements does not match a branch. Each branch tests a different type, so order only
        // affects how many comparisons run before a match. The options argument is forwarded
        // unchanged to whichever Create_ method matches.
        global::System.Text.Json.Serialization.Metadata.JsonTypeInfo? global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver.GetTypeInfo(global::System.Type type, global::System.Text.Json.JsonSerializerOptions options)
        {
            // bool and bool? are separate Type objects, so a property declared as bool? does not
            // stop here. It is matched by the next branch.
            if (type == typeof(global::System.Boolean))
            {
                return Create_Boolean(options);
            }

            // Nullable<T> needs its own branch for every value type that may be absent in JSON,
            // because typeof(bool?) never equals typeof(bool). The same pairing recurs for the DTO
            // value types and primitives further down.
            if (type == typeof(global::System.Nullable<global::System.Boolean>))
            {
                return Create_NullableBoolean(options);
            }

            // ActuatorConfiguration also appears wrapped in Nullable<T> at the next branch, so it
            // must be a value type, since Nullable<T> accepts only structs. A DTO property typed
            // ActuatorConfiguration? resolves there, not here.
            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.ActuatorConfiguration))
            {
                return Create_ActuatorConfiguration(options);
            }

            // Without this branch, a nullable ActuatorConfiguration property would fall through
            // every check and get null, even though the non-nullable form is known.
            if (type == typeof(global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.ActuatorConfiguration>))
            {
                return Create_NullableActuatorConfiguration(options);
            }

            // Element DTOs have their own branches, as do the collection wrappers further down. So
            // a single ActuatorDto can be resolved directly, as well as inside a
            // CollectionOf<ActuatorDto> or ICollection<ActuatorDto>.
            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.ActuatorDto))
            {
                return Create_ActuatorDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.AlarmDto))
            {
                return Create_AlarmDto(options);
            }

            // No branch exists for Nullable<AlarmType>. A request for that type passes every
            // comparison and ends at the final return null. The same holds for
            // AuthorizationGroupType, BlockingStatus, BookUpIntervalType, BookUpIntervalWeekdays,
            // EventCategory, EventType, PersonType and SynchronizationStatus, which also appear
            // only in their bare form.
            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.AlarmType))
            {
                return Create_AlarmType(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto))
            {
                return Create_AuthorizationGroupDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupModuleDto))
            {
                return Create_AuthorizationGroupModuleDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupPermissionDto))
            {
                return Create_AuthorizationGroupPermissionDto(options);
            }

            // AuthorizationGroupPermissionType is resolved in both bare and nullable form, so a
            // DTO can declare either without losing metadata.
            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupPermissionType))
            {
                return Create_AuthorizationGroupPermissionType(options);
            }

            // typeof(AuthorizationGroupPermissionType?) reaches this branch only after failing the
            // bare-type check above. Both checks are needed for the two declarations to resolve.
            if (type == typeof(global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupPermissionType>))
            {
                return Create_NullableAuthorizationGroupPermissionType(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupType))
            {
                return Create_AuthorizationGroupType(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.BlockingStatus))
            {
                return Create_BlockingStatus(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.BookUpIntervalDto))
            {
                return Create_BookUpIntervalDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.BookUpIntervalType))
            {
                return Create_BookUpIntervalType(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.BookUpIntervalWeekdays))
            {
                return Create_BookUpIntervalWeekdays(options);
            }

            // The non-generic BulkResultDto and BulkResultDto<IdentificationMediumDto> share a
            // name but are unrelated Types for ==. This branch matches only the non-generic class.
            // The closed generic matches two branches further on.
            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto))
            {
                return Create_BulkResultDto(options);
            }

            // The nested type BulkResultDto.Error is keyed by its own Type. A List of it has a
            // separate branch near the end. Having both means the list and each of its elements
            // can be resolved.
            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto.Error))
            {
                return Create_Error(options);
            }

            // Only this one closed construction is recognised. For example,
            // typeof(BulkResultDto<CompanyDto>) is not equal to it and, with no other branch, ends
            // at null. Supporting another element type needs another branch and Create_ method.
            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>))
            {
                return Create_BulkResultDtoIdentificationMediumDto(options);
            }

            // An open generic such as CollectionOf<> cannot be matched with ==, so each closed
            // CollectionOf<T> has its own branch. These branches pair one to one with the
            // CollectionOf<T> roots in the class attributes, from ActuatorDto through
            // ValueCollectionDto.
            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.ActuatorDto>))
            {
                return Create_CollectionOfActuatorDto(options);
            }

            // Worked case: serializing a CollectionOf<AlarmDto> fails every comparison above,
            // matches here, and returns Create_CollectionOfAlarmDto(options). A CollectionOf<T>
            // over a DTO not in this run, such as TimeProfileIntervalDto, matches nothing and gets
            // null.
            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.AlarmDto>))
            {
                return Create_CollectionOfAlarmDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto>))
            {
                return Create_CollectionOfAuthorizationGroupDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupModuleDto>))
            {
                return Create_CollectionOfAuthorizationGroupModuleDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupPermissionDto>))
            {
                return Create_CollectionOfAuthorizationGroupPermissionDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.BookUpIntervalDto>))
            {
                return Create_CollectionOfBookUpIntervalDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.CompanyDto>))
            {
                return Create_CollectionOfCompanyDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.CountryDto>))
            {
                return Create_CollectionOfCountryDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.DoorComponentDto>))
            {
                return Create_CollectionOfDoorComponentDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.DoorDto>))
            {
                return Create_CollectionOfDoorDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.EventDto>))
            {
                return Create_CollectionOfEventDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>))
            {
                return Create_CollectionOfIdentificationMediumDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumSynchronizationStatusDto>))
            {
                return Create_CollectionOfIdentificationMediumSynchronizationStatusDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>))
            {
                return Create_CollectionOfLabeledValueDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LocationDto>))
            {
                return Create_CollectionOfLocationDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.PersonWithDetailsDto>))
            {
                return Create_CollectionOfPersonWithDetailsDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.RegionDto>))
            {
                return Create_CollectionOfRegionDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>))
            {
                return Create_CollectionOfSingleActuatorPermissionDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileDto>))
            {
                return Create_CollectionOfTimeProfileDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileIntervalsDto>))
            {
                return Create_CollectionOfTimeProfileIntervalsDto(options);
            }

            // Last of the CollectionOf<T> branches. After this point, requests for single DTOs,
            // enums, interface collections and primitives are checked.
            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.ValueCollectionDto>))
            {
                return Create_CollectionOfValueCollectionDto(options);
            }

            // The single-DTO and enum branches in this stretch are roughly in alphabetical order.
            // That order does not matter for correctness, since every tested type is distinct.
            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CompanyDto))
            {
                return Create_CompanyDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.CountryDto))
            {
                return Create_CountryDto(options);
            }

            // DoorComponentDesign is handled bare here and as Nullable<DoorComponentDesign> next.
            // This is the same struct pattern as ActuatorConfiguration, repeated for the other
            // door component value types below.
            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.DoorComponentDesign))
            {
                return Create_DoorComponentDesign(options);
            }

            if (type == typeof(global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.DoorComponentDesign>))
            {
                return Create_NullableDoorComponentDesign(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.DoorComponentDto))
            {
                return Create_DoorComponentDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.DoorComponentOperatingMode))
            {
                return Create_DoorComponentOperatingMode(options);
            }

            if (type == typeof(global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.DoorComponentOperatingMode>))
            {
                return Create_NullableDoorComponentOperatingMode(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.DoorComponentType))
            {
                return Create_DoorComponentType(options);
            }

            if (type == typeof(global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.DoorComponentType>))
            {
                return Create_NullableDoorComponentType(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.DoorDto))
            {
                return Create_DoorDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.EventCategory))
            {
                return Create_EventCategory(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.EventDto))
            {
                return Create_EventDto(options);
            }

            // EventDto.EventDetail is a nested type with its own Type identity. It is matched
            // separately from its enclosing EventDto in the branch above.
            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.EventDto.EventDetail))
            {
                return Create_EventDetail(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.EventType))
            {
                return Create_EventType(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.FreeCabinetSelectionMode))
            {
                return Create_FreeCabinetSelectionMode(options);
            }

            if (type == typeof(global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.FreeCabinetSelectionMode>))
            {
                return Create_NullableFreeCabinetSelectionMode(options);
            }

            // IdentificationMediumDto is also the type argument of the one closed BulkResultDto<T>
            // branch, and the element of a CollectionOf<T> and an ICollection<T> branch. This
            // branch resolves the DTO on its own.
            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto))
            {
                return Create_IdentificationMediumDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumSynchronizationStatusDto))
            {
                return Create_IdentificationMediumSynchronizationStatusDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumType))
            {
                return Create_IdentificationMediumType(options);
            }

            if (type == typeof(global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumType>))
            {
                return Create_NullableIdentificationMediumType(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.IntrusionAlarmSystemSwitchingMode))
            {
                return Create_IntrusionAlarmSystemSwitchingMode(options);
            }

            if (type == typeof(global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.IntrusionAlarmSystemSwitchingMode>))
            {
                return Create_NullableIntrusionAlarmSystemSwitchingMode(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto))
            {
                return Create_LabeledValueDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.LocationDto))
            {
                return Create_LocationDto(options);
            }

            // Apart from the two BulkResultDto roots, MiddlewareAccountDto is the only root not
            // wrapped in CollectionOf<T>. Here it resolves like any other single DTO.
            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto))
            {
                return Create_MiddlewareAccountDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.OnlineReaderDesign))
            {
                return Create_OnlineReaderDesign(options);
            }

            if (type == typeof(global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.OnlineReaderDesign>))
            {
                return Create_NullableOnlineReaderDesign(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.PermanentReleaseMode))
            {
                return Create_PermanentReleaseMode(options);
            }

            if (type == typeof(global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.PermanentReleaseMode>))
            {
                return Create_NullablePermanentReleaseMode(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.PermissionStatus))
            {
                return Create_PermissionStatus(options);
            }

            if (type == typeof(global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.PermissionStatus>))
            {
                return Create_NullablePermissionStatus(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.PersonType))
            {
                return Create_PersonType(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.PersonWithDetailsDto))
            {
                return Create_PersonWithDetailsDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.RegionDto))
            {
                return Create_RegionDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.SignalLevel))
            {
                return Create_SignalLevel(options);
            }

            if (type == typeof(global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.SignalLevel>))
            {
                return Create_NullableSignalLevel(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto))
            {
                return Create_SingleActuatorPermissionDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionType))
            {
                return Create_SingleActuatorPermissionType(options);
            }

            if (type == typeof(global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionType>))
            {
                return Create_NullableSingleActuatorPermissionType(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.SynchronizationStatus))
            {
                return Create_SynchronizationStatus(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.TimeProfileDto))
            {
                return Create_TimeProfileDto(options);
            }

            // TimeProfileIntervalDto has only this single-type branch, with no CollectionOf<T> or
            // ICollection<T> counterpart. A collection of it requested as either wrapper gets
            // null.
            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.TimeProfileIntervalDto))
            {
                return Create_TimeProfileIntervalDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.TimeProfileIntervalsDto))
            {
                return Create_TimeProfileIntervalsDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.TimeProfileType))
            {
                return Create_TimeProfileType(options);
            }

            if (type == typeof(global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileType>))
            {
                return Create_NullableTimeProfileType(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.TransponderType))
            {
                return Create_TransponderType(options);
            }

            if (type == typeof(global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.TransponderType>))
            {
                return Create_NullableTransponderType(options);
            }

            // ValidityIntervalDto, like TimeProfileIntervalDto, is resolvable only as a single
            // value.
            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.ValidityIntervalDto))
            {
                return Create_ValidityIntervalDto(options);
            }

            if (type == typeof(global::blueControlAPI.Middleware.V1.DTOs.ValueCollectionDto))
            {
                return Create_ValueCollectionDto(options);
            }

            // The ICollection<T> branches match only when the requested type is the interface
            // itself. A value whose requested type is List<ActuatorDto> or ActuatorDto[] is a
            // different Type, has no branch, and gets null. These branches cover the same DTO
            // element types as the CollectionOf<T> run.
            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.ActuatorDto>))
            {
                return Create_ICollectionActuatorDto(options);
            }

            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.AlarmDto>))
            {
                return Create_ICollectionAlarmDto(options);
            }

            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto>))
            {
                return Create_ICollectionAuthorizationGroupDto(options);
            }

            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupModuleDto>))
            {
                return Create_ICollectionAuthorizationGroupModuleDto(options);
            }

            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupPermissionDto>))
            {
                return Create_ICollectionAuthorizationGroupPermissionDto(options);
            }

            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.BookUpIntervalDto>))
            {
                return Create_ICollectionBookUpIntervalDto(options);
            }

            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.CompanyDto>))
            {
                return Create_ICollectionCompanyDto(options);
            }

            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.CountryDto>))
            {
                return Create_ICollectionCountryDto(options);
            }

            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.DoorComponentDto>))
            {
                return Create_ICollectionDoorComponentDto(options);
            }

            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.DoorDto>))
            {
                return Create_ICollectionDoorDto(options);
            }

            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.EventDto>))
            {
                return Create_ICollectionEventDto(options);
            }

            // Request order among the interface collection branches is irrelevant. Each compares
            // against a different closed ICollection<T>, so at most one can be equal to the
            // requested type.
            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>))
            {
                return Create_ICollectionIdentificationMediumDto(options);
            }

            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumSynchronizationStatusDto>))
            {
                return Create_ICollectionIdentificationMediumSynchronizationStatusDto(options);
            }

            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>))
            {
                return Create_ICollectionLabeledValueDto(options);
            }

            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.LocationDto>))
            {
                return Create_ICollectionLocationDto(options);
            }

            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.PersonWithDetailsDto>))
            {
                return Create_ICollectionPersonWithDetailsDto(options);
            }

            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.RegionDto>))
            {
                return Create_ICollectionRegionDto(options);
            }

            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>))
            {
                return Create_ICollectionSingleActuatorPermissionDto(options);
            }

            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileDto>))
            {
                return Create_ICollectionTimeProfileDto(options);
            }

            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileIntervalsDto>))
            {
                return Create_ICollectionTimeProfileIntervalsDto(options);
            }

            if (type == typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.ValueCollectionDto>))
            {
                return Create_ICollectionValueCollectionDto(options);
            }

            // long is the C# alias for System.Int64, so this is ICollection<Int64>. It is the only
            // interface collection here with a primitive element. Its elements correspond to the
            // Int64 branch below.
            if (type == typeof(global::System.Collections.Generic.ICollection<long>))
            {
                return Create_ICollectionInt64(options);
            }

            // Unlike the DTO collections above, the Error list is keyed by the concrete List<T>,
            // not the interface. A request for ICollection<BulkResultDto.Error> is not equal to it
            // and gets null.
            if (type == typeof(global::System.Collections.Generic.List<global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto.Error>))
            {
                return Create_ListError(options);
            }

            // Framework value types are answered here too, because the resolver is asked about
            // property types, not only DTO classes. Without this branch, a DateTime property would
            // get no metadata from this context.
            if (type == typeof(global::System.DateTime))
            {
                return Create_DateTime(options);
            }

            if (type == typeof(global::System.Nullable<global::System.DateTime>))
            {
                return Create_NullableDateTime(options);
            }

            // int and int? need separate branches, as with bool. A DTO property declared int?
            // matches only the Nullable<Int32> branch that follows.
            if (type == typeof(global::System.Int32))
            {
                return Create_Int32(options);
            }

            if (type == typeof(global::System.Nullable<global::System.Int32>))
            {
                return Create_NullableInt32(options);
            }

            // Int64 is also the element type of the ICollection<long> branch above, so these
            // branches are needed both for single long properties and for that collection's
            // contents.
            if (type == typeof(global::System.Int64))
            {
                return Create_Int64(options);
            }

            if (type == typeof(global::System.Nullable<global::System.Int64>))
            {
                return Create_NullableInt64(options);
            }

            // string is a reference type, so null is already a valid value and there is no
            // Nullable<string> counterpart, unlike the value types around it.
            if (type == typeof(global::System.String))
            {
                return Create_String(options);
            }

            // uint and uint? are the last branches. Each lookup for them first runs every earlier
            // comparison in the chain.
            if (type == typeof(global::System.UInt32))
            {
                return Create_UInt32(options);
            }

            if (type == typeof(global::System.Nullable<global::System.UInt32>))
            {
                return Create_NullableUInt32(options);
            }

            // Reached for any type without a branch, for example typeof(List<AlarmDto>),
            // typeof(double) or typeof(AlarmType?). A null result tells System.Text.Json that this
            // resolver does not support the type. When resolvers are combined, the next one is
            // tried. When this is the only resolver, the serializer throws NotSupportedException
            // for that type.
            return null;
        }
    }
}
