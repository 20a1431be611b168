/*
 * Supplies System.Text.Json metadata for the middleware account DTO, three enums and their
 * nullable forms, and a person-details DTO, so that these types can be read and written through
 * fixed delegates instead of runtime member discovery. Each public property fetches a JsonTypeInfo
 * from Options.GetTypeInfo on first read and caches it in a backing field. Each Create_ method
 * builds that metadata: TryGetTypeInfoForRuntimeCustomConverter gets the first chance to supply
 * it, the method constructs it otherwise, and then it records this context as the originating
 * resolver. The account DTO gets full object metadata: a property table, a constructor-parameter
 * table for its Name member, and a direct serialize handler that writes the same four members in
 * the same order.
 */
using System.Text.Json.Serialization;

namespace blueControlAPI.Middleware.V1.Controllers;

internal sealed partial class MiddlewareControllerSerializerContext : System.Text.Json.Serialization.JsonSerializerContext, System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
{
    /// <summary>
    /// Cached metadata for MiddlewareAccountDto. Callers pass it to JsonSerializer so the call
    /// resolves through this context and does not look the type up again.
    /// </summary>
    public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto> MiddlewareAccountDto
    {
        // On first read the result of Options.GetTypeInfo is cast and stored, and later reads
        // return the stored instance. No lock is taken, so two threads reading at once may both
        // resolve it, and the later assignment stays.
        get => _MiddlewareAccountDto ?? (_MiddlewareAccountDto = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto>)Options.GetTypeInfo(typeof(global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto)));
    }

    /// <summary>
    /// Builds object metadata for MiddlewareAccountDto from the delegates and tables below. If
    /// TryGetTypeInfoForRuntimeCustomConverter returns true, its out value is used unchanged and
    /// none of the object metadata is built.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto> Create_MiddlewareAccountDto(global::System.Text.Json.JsonSerializerOptions options)
    {
        // The out value is assigned only when the call succeeds. The else path overwrites it with
        // freshly built metadata, so jsonTypeInfo is set on both paths before OriginatingResolver
        // is assigned.
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto> jsonTypeInfo))
        {
            // ObjectCreator is null, so deserialization builds the object only through
            // ObjectWithParameterizedConstructorCreator. The reader gathers the Name value into
            // args[0], matching Position 0 in MiddlewareAccountDtoCtorParamInit, and creates the
            // instance with Name set in an object initializer. The other members are then assigned
            // through their setters. The constructor attribute factory looks up the parameterless
            // instance constructor by reflection, and only for attributes.
            global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto> objectInfo = new()
            {
                ObjectCreator = null,
                ObjectWithParameterizedConstructorCreator = static args => new global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto(){ Name = ((string)args[0])},
                PropertyMetadataInitializer = _ => MiddlewareAccountDtoPropInit(options),
                ConstructorParameterMetadataInitializer = MiddlewareAccountDtoCtorParamInit,
                ConstructorAttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                SerializeHandler = MiddlewareAccountDtoSerializeHandler
            };

            // Combines the creator delegates, the property table, the parameter table and the
            // serialize handler into one JsonTypeInfo bound to these options.
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
            // No type-level number handling, so numeric members such as Id keep the behaviour set
            // by the options.
            jsonTypeInfo.NumberHandling = default;
        }
        // Set on both paths, so the metadata always records this context as its source, including
        // metadata that came from the custom-converter check.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
    /// <summary>
    /// Returns one JsonPropertyInfo per serialized member. The order is Name, ValidUntil, Id,
    /// ChangedAt, and the serialize handler writes members in the same order. Id and ChangedAt are
    /// declared on BaseDataFieldsDto, so their getters and setters cast to that base type.
    /// </summary>
    private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] MiddlewareAccountDtoPropInit(global::System.Text.Json.JsonSerializerOptions options)
    {
        // The array length has to equal the number of infoN blocks below. Adding a member to the
        // DTO means enlarging it and filling the new slot.
        var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[4];
        // Name is a string property read and written through static lambdas. JsonPropertyName is
        // null, so the JSON name comes from PropertyName and the options' naming policy.
        var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto),
            Converter = null,
            Getter = static obj => ((global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto)obj).Name,
            Setter = static (obj, value) => ((global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto)obj).Name = value!,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "Name",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto).GetProperty("Name", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(string), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
        };

        // Creates the runtime property info from info0. The flags set below are applied to this
        // created object, not to info0.
        properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
        // Required: a JSON object without a Name member fails deserialization with a
        // JsonException, whatever the other members hold.
        properties[0].IsRequired = true;
        // Marks Name as non-nullable for reading and writing. When the options respect nullable
        // annotations, a null Name is rejected in either direction; otherwise these flags change
        // nothing.
        properties[0].IsGetNullable = false;
        properties[0].IsSetNullable = false;

        // ValidUntil is a nullable DateTime that is not marked required. A missing member leaves
        // it at the value the created object holds, and a JSON null sets it to null.
        var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<global::System.DateTime>>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto),
            Converter = null,
            Getter = static obj => ((global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto)obj).ValidUntil,
            Setter = static (obj, value) => ((global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto)obj).ValidUntil = value!,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "ValidUntil",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto).GetProperty("ValidUntil", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(global::System.Nullable<global::System.DateTime>), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
        };

        // No IsRequired or nullability flags follow here, so ValidUntil accepts absence and null.
        properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<global::System.DateTime>>(options, info1);

        // Id is a long declared on BaseDataFieldsDto. The null-forgiving operator in its setter
        // has no effect on a value type.
        var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<long>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.BaseDataFieldsDto),
            Converter = null,
            Getter = static obj => ((global::blueControlAPI.Middleware.V1.DTOs.BaseDataFieldsDto)obj).Id,
            Setter = static (obj, value) => ((global::blueControlAPI.Middleware.V1.DTOs.BaseDataFieldsDto)obj).Id = value!,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "Id",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.BaseDataFieldsDto).GetProperty("Id", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(long), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
        };

        // Id is not marked required, so a payload without Id leaves it at the value the created
        // object holds.
        properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<long>(options, info2);

        // ChangedAt, like Id, is declared on BaseDataFieldsDto. It reuses the nullable DateTime
        // shape used by ValidUntil.
        var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<global::System.DateTime>>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.BaseDataFieldsDto),
            Converter = null,
            Getter = static obj => ((global::blueControlAPI.Middleware.V1.DTOs.BaseDataFieldsDto)obj).ChangedAt,
            Setter = static (obj, value) => ((global::blueControlAPI.Middleware.V1.DTOs.BaseDataFieldsDto)obj).ChangedAt = value!,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "ChangedAt",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.BaseDataFieldsDto).GetProperty("ChangedAt", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(global::System.Nullable<global::System.DateTime>), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
        };

        // The last slot. Index 3 plus one equals the array length of 4, so every slot is filled
        // before the array is returned.
        properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<global::System.DateTime>>(options, info3);

        // The returned array is consumed through PropertyMetadataInitializer, which calls this
        // method with the options captured in Create_MiddlewareAccountDto.
        return properties;
    }
    /// <summary>
    /// Writes an account DTO straight to the writer without walking the property table. The JSON
    /// names come from the PropName_ fields rather than from the property infos above.
    /// </summary>
    private void MiddlewareAccountDtoSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::blueControlAPI.Middleware.V1.DTOs.MiddlewareAccountDto? value)
    {
        // A null DTO becomes a JSON null literal, not an empty object, and no start or end object
        // token is written.
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        // The members are written in the property-table order. For example, an account with Id 42
        // and no ValidUntil yields Name, then validUntil as null, then Id as the number 42, then
        // ChangedAt.
        writer.WriteStartObject();
        // WriteString writes the Name value as a JSON string. A null Name, though declared
        // non-nullable, is written as a JSON null.
        writer.WriteString(PropName_name, value.Name);
        writer.WritePropertyName(PropName_validUntil);
        // The nullable DateTime goes through the NullableDateTime metadata, so a missing value
        // becomes JSON null and a present one uses that metadata's DateTime format.
        System.Text.Json.JsonSerializer.Serialize(writer, value.ValidUntil, NullableDateTime);
        // Id is written directly as a JSON number with no number-handling conversion, matching the
        // default NumberHandling on the type.
        writer.WriteNumber(PropName_id, value.Id);
        writer.WritePropertyName(PropName_changedAt);
        // ChangedAt uses the same NullableDateTime path as ValidUntil, so the two timestamps are
        // formatted the same way.
        System.Text.Json.JsonSerializer.Serialize(writer, value.ChangedAt, NullableDateTime);
        writer.WriteEndObject();
    }
    /// <summary>
    /// Describes the single logical constructor parameter that the parameterized creator consumes.
    /// IsMemberInitializer marks it as the Name member set in an initializer, not a real
    /// constructor argument.
    /// </summary>
    private static global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[] MiddlewareAccountDtoCtorParamInit() => new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[]
    {
        new()
        {
            // The name matches the Name property so the reader can route the JSON Name value into
            // args. Position 0 must match the args[0] index in the creator lambda, and IsNullable
            // false repeats the property's non-null rule.
            Name = "Name",
            ParameterType = typeof(string),
            Position = 0,
            IsNullable = false,
            IsMemberInitializer = true,
        },
    };
    /// <summary>
    /// Cached metadata for the OnlineReaderDesign enum, filled on first read in the same way as the
    /// account DTO property.
    /// </summary>
    public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.OnlineReaderDesign> OnlineReaderDesign
    {
        // The cast assumes Options resolves this type to metadata of exactly this generic type, as
        // Create_OnlineReaderDesign produces.
        get => _OnlineReaderDesign ?? (_OnlineReaderDesign = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.OnlineReaderDesign>)Options.GetTypeInfo(typeof(global::blueControlAPI.Middleware.V1.DTOs.OnlineReaderDesign)));
    }

    /// <summary>
    /// Enums need no property table. The metadata is a value info backed by the enum converter
    /// taken from these options, so the enum's JSON form follows whatever enum handling the options
    /// configure.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.OnlineReaderDesign> Create_OnlineReaderDesign(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::blueControlAPI.Middleware.V1.DTOs.OnlineReaderDesign>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.OnlineReaderDesign> jsonTypeInfo))
        {
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::blueControlAPI.Middleware.V1.DTOs.OnlineReaderDesign>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetEnumConverter<global::blueControlAPI.Middleware.V1.DTOs.OnlineReaderDesign>(options));
        }
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
    /// <summary>
    /// Separate cache for OnlineReaderDesign?, because Nullable of the enum is a distinct type with
    /// its own metadata.
    /// </summary>
    public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.OnlineReaderDesign?> NullableOnlineReaderDesign
    {
        get => _NullableOnlineReaderDesign ?? (_NullableOnlineReaderDesign = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.OnlineReaderDesign?>)Options.GetTypeInfo(typeof(global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.OnlineReaderDesign>)));
    }

    /// <summary>
    /// The nullable converter from GetNullableConverter wraps the enum converter. It reads and
    /// writes JSON null for a missing value and delegates present values to the enum converter.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.OnlineReaderDesign?> Create_NullableOnlineReaderDesign(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.OnlineReaderDesign>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.OnlineReaderDesign?> jsonTypeInfo))
        {
            // The converter is obtained before CreateValueInfo because the value info is built
            // around it.
            global::System.Text.Json.Serialization.JsonConverter converter = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetNullableConverter<global::blueControlAPI.Middleware.V1.DTOs.OnlineReaderDesign>(options);
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::blueControlAPI.Middleware.V1.DTOs.OnlineReaderDesign?>(options, converter);
        }
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
    /// <summary>
    /// Cached metadata for the PermanentReleaseMode enum, resolved lazily like the other
    /// properties.
    /// </summary>
    public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PermanentReleaseMode> PermanentReleaseMode
    {
        get => _PermanentReleaseMode ?? (_PermanentReleaseMode = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PermanentReleaseMode>)Options.GetTypeInfo(typeof(global::blueControlAPI.Middleware.V1.DTOs.PermanentReleaseMode)));
    }

    /// <summary>
    /// Same enum-converter construction as Create_OnlineReaderDesign, applied to
    /// PermanentReleaseMode.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PermanentReleaseMode> Create_PermanentReleaseMode(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::blueControlAPI.Middleware.V1.DTOs.PermanentReleaseMode>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PermanentReleaseMode> jsonTypeInfo))
        {
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::blueControlAPI.Middleware.V1.DTOs.PermanentReleaseMode>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetEnumConverter<global::blueControlAPI.Middleware.V1.DTOs.PermanentReleaseMode>(options));
        }
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
    /// <summary>
    /// Nullable PermanentReleaseMode metadata, cached apart from the non-nullable form.
    /// </summary>
    public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PermanentReleaseMode?> NullablePermanentReleaseMode
    {
        get => _NullablePermanentReleaseMode ?? (_NullablePermanentReleaseMode = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PermanentReleaseMode?>)Options.GetTypeInfo(typeof(global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.PermanentReleaseMode>)));
    }

    /// <summary>
    /// Wraps the PermanentReleaseMode enum converter in a nullable converter, so JSON null maps to
    /// no value.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PermanentReleaseMode?> Create_NullablePermanentReleaseMode(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.PermanentReleaseMode>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PermanentReleaseMode?> jsonTypeInfo))
        {
            global::System.Text.Json.Serialization.JsonConverter converter = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetNullableConverter<global::blueControlAPI.Middleware.V1.DTOs.PermanentReleaseMode>(options);
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::blueControlAPI.Middleware.V1.DTOs.PermanentReleaseMode?>(options, converter);
        }
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
    /// <summary>
    /// Cached metadata for the PermissionStatus enum.
    /// </summary>
    public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PermissionStatus> PermissionStatus
    {
        get => _PermissionStatus ?? (_PermissionStatus = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PermissionStatus>)Options.GetTypeInfo(typeof(global::blueControlAPI.Middleware.V1.DTOs.PermissionStatus)));
    }

    /// <summary>
    /// Value info over the enum converter for PermissionStatus, built only when the
    /// custom-converter check returns false.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PermissionStatus> Create_PermissionStatus(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::blueControlAPI.Middleware.V1.DTOs.PermissionStatus>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PermissionStatus> jsonTypeInfo))
        {
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::blueControlAPI.Middleware.V1.DTOs.PermissionStatus>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetEnumConverter<global::blueControlAPI.Middleware.V1.DTOs.PermissionStatus>(options));
        }
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
    /// <summary>
    /// Nullable PermissionStatus metadata, cached separately.
    /// </summary>
    public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PermissionStatus?> NullablePermissionStatus
    {
        get => _NullablePermissionStatus ?? (_NullablePermissionStatus = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PermissionStatus?>)Options.GetTypeInfo(typeof(global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.PermissionStatus>)));
    }

    /// <summary>
    /// Same nullable wrapping as the other enums, and the result is tagged with this context as its
    /// resolver.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PermissionStatus?> Create_NullablePermissionStatus(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Nullable<global::blueControlAPI.Middleware.V1.DTOs.PermissionStatus>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PermissionStatus?> jsonTypeInfo))
        {
            global::System.Text.Json.Serialization.JsonConverter converter = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetNullableConverter<global::blueControlAPI.Middleware.V1.DTOs.PermissionStatus>(options);
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::blueControlAPI.Middleware.V1.DTOs.PermissionStatus?>(options, converter);
        }
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
    /// <summary>
    /// Cached metadata for the PersonType enum. Unlike the other three enums, this group has no
    /// nullable counterpart among these members.
    /// </summary>
    public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PersonType> PersonType
    {
        get => _PersonType ?? (_PersonType = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PersonType>)Options.GetTypeInfo(typeof(global::blueControlAPI.Middleware.V1.DTOs.PersonType)));
    }

    /// <summary>
    /// Enum value info for PersonType, built from the options' enum converter when no custom
    /// converter's metadata is returned.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PersonType> Create_PersonType(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::blueControlAPI.Middleware.V1.DTOs.PersonType>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PersonType> jsonTypeInfo))
        {
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::blueControlAPI.Middleware.V1.DTOs.PersonType>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetEnumConverter<global::blueControlAPI.Middleware.V1.DTOs.PersonType>(options));
        }
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
    /// <summary>
    /// Cached metadata for PersonWithDetailsDto, resolved on first read through
    /// Options.GetTypeInfo.
    /// </summary>
    public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PersonWithDetailsDto> PersonWithDetailsDto
    {
        // Uses the same lazy check-then-store pattern as the other properties, so the first read
        // pays for resolution and later reads return the cached instance.
        get => _PersonWithDetailsDto ?? (_PersonWithDetailsDto = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.PersonWithDetailsDto>)Options.GetTypeInfo(typeof(global::blueControlAPI.Middleware.V1.DTOs.PersonWithDetailsDto)));
    }
}
