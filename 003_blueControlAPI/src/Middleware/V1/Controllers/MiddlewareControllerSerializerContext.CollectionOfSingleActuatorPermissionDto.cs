/*
 * Describes, for System.Text.Json, how to read and write CollectionOf<T> wrappers around
 * RegionDto, SingleActuatorPermissionDto and TimeProfileDto. A public property such as
 * CollectionOfSingleActuatorPermissionDto asks Options.GetTypeInfo for the metadata once and
 * caches it. The matching Create_ method builds that metadata. It points the serializer at a
 * PropInit method for the two properties (TotalCount and Data) and a CtorParamInit method for the
 * constructor parameters. It also supplies a creator lambda that calls the two-argument
 * constructor when reading JSON, and a SerializeHandler that writes the object directly. Every
 * property setter shown throws, so read values reach an instance only through that constructor.
 */
#nullable disable annotations
#nullable enable warnings

namespace blueControlAPI.Middleware.V1.Controllers
{
    internal sealed partial class MiddlewareControllerSerializerContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds the property metadata for CollectionOf&lt;RegionDto&gt;: index 0 holds TotalCount
        /// and index 1 holds Data, in the same order as the constructor parameters.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CollectionOfRegionDtoPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The array length of 2 must match the number of entries filled below; an extra
            // property would need a larger array.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

            // Describes TotalCount as a long? so that a JSON null can be read and written as well
            // as a number.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<long>>
            {
                // The Getter casts obj to the concrete wrapper type, so passing any other object
                // throws InvalidCastException. The Setter always throws, so TotalCount is filled
                // only through constructor argument 0. Because JsonPropertyName is null, the JSON
                // name comes from PropertyName after the options' naming policy is applied.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.RegionDto>),
                Converter = null,
                Getter = static obj => ((global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.RegionDto>)obj).TotalCount,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "TotalCount",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.RegionDto>).GetProperty("TotalCount", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(long?), types: global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            // CreatePropertyInfo<long?> binds the description to these options, so the options'
            // converters and naming decide how TotalCount is handled.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<long?>(options, info0);

            // Describes Data as an ICollection<RegionDto>, read through its getter and set only
            // through constructor argument 1.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.RegionDto>>
            {
                // The AttributeProviderFactory looks up the Data property by reflection only when
                // attributes are requested, matching on the name and the ICollection return type.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.RegionDto>),
                Converter = null,
                Getter = static obj => ((global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.RegionDto>)obj).Data,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Data",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.RegionDto>).GetProperty("Data", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.RegionDto>), types: global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            // Data receives its own JsonPropertyInfo so that its nullability flags can be changed
            // on the next lines.
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.RegionDto>>(options, info1);
            // Marks Data as non-nullable on both read and write. When the options respect nullable
            // annotations, a null Data is rejected instead of being written or accepted;
            // TotalCount keeps its nullable default.
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;

            // The serializer uses the returned array as the complete property list for the type.
            return properties;
        }

        /// <summary>
        /// Writes a CollectionOf&lt;RegionDto&gt; straight to the writer without going through
        /// property metadata. A null wrapper becomes the JSON literal null, and anything else
        /// becomes an object with two members.
        /// </summary>
        private void CollectionOfRegionDtoSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.RegionDto>? value)
        {
            // Returns early so that no start-object token is written for a null value, which would
            // leave the writer unbalanced.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            // StartObject and EndObject must stay paired around both members, or the writer
            // reports invalid JSON.
            writer.WriteStartObject();
            // The member name comes from PropName_totalCount rather than from the options' naming
            // policy.
            writer.WritePropertyName(PropName_totalCount);
            // TotalCount is always written, even when it is null: a null value gives "name": null
            // and 3 gives "name": 3, because no ignore condition is checked here.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.TotalCount, NullableInt64);
            writer.WritePropertyName(PropName_data);
            // Data is handed to the collection writer for RegionDto, which writes the array
            // elements after the name above.
            ICollectionRegionDtoSerializeHandler(writer, value.Data);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Lists the constructor parameters for CollectionOf&lt;RegionDto&gt;. Each Position is the
        /// slot in the args array that the creator reads, and each Name matches a property name so
        /// that JSON members bind to the right argument.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[] CollectionOfRegionDtoCtorParamInit() => new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[]
        {
            new()
            {
                // TotalCount is marked nullable because the constructor takes long?; Data is
                // marked not nullable to match the Data property flags set in PropInit.
                Name = "TotalCount",
                ParameterType = typeof(global::System.Nullable<long>),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true,
            },
            new()
            {
                Name = "Data",
                ParameterType = typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.RegionDto>),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
        };

        /// <summary>
        /// Public entry point for serializing or deserializing a
        /// CollectionOf&lt;SingleActuatorPermissionDto&gt; with this context.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>> CollectionOfSingleActuatorPermissionDto
        {
            // Options.GetTypeInfo is called only while the cached field is null; after that, every
            // read returns the same instance.
            get => _CollectionOfSingleActuatorPermissionDto ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>>)Options.GetTypeInfo(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>));
        }

        /// <summary>
        /// Builds the metadata for CollectionOf&lt;SingleActuatorPermissionDto&gt;: either the
        /// result of TryGetTypeInfoForRuntimeCustomConverter, or object metadata wired to the
        /// methods below.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>> Create_CollectionOfSingleActuatorPermissionDto(global::System.Text.Json.JsonSerializerOptions options)
        {
            // When this call returns true, its jsonTypeInfo is kept as is and the object
            // description below is skipped entirely.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>>? jsonTypeInfo))
            {
                // Links creation, properties, constructor parameters and the direct writer for the
                // wrapper type.
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>>
                {
                    // With ObjectCreator null, reading JSON has no parameterless route. Values are
                    // collected first, then passed as args[0] (long?) and args[1] (ICollection) to
                    // the constructor, in the Position order from CtorParamInit.
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>((global::System.Nullable<long>)args[0], (global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>)args[1]),
                    PropertyMetadataInitializer = _ => CollectionOfSingleActuatorPermissionDtoPropInit(options),
                    ConstructorParameterMetadataInitializer = CollectionOfSingleActuatorPermissionDtoCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, [typeof(global::System.Nullable<long>), typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>)], null),
                    SerializeHandler = CollectionOfSingleActuatorPermissionDtoSerializeHandler
                };

                // CreateObjectInfo combines these values with the options; PropInit runs only when
                // the serializer asks for property metadata.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // A null NumberHandling sets no override on this type, so the handling configured
                // in the options applies.
                jsonTypeInfo.NumberHandling = null;
            }

            // Runs on both branches, so the returned info always records this context as the
            // resolver that produced it.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Same layout as the RegionDto version: TotalCount at 0 and Data at 1, with setters that
        /// throw and Data marked non-nullable.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CollectionOfSingleActuatorPermissionDtoPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Holds exactly the two entries filled below.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

            // TotalCount is long?, so a missing count and a count of 0 stay distinct values.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<long>>
            {
                // The Getter casts obj to CollectionOf<SingleActuatorPermissionDto>. The Setter
                // always throws InvalidOperationException, so TotalCount is filled only through
                // the constructor.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>),
                Converter = null,
                Getter = static obj => ((global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>)obj).TotalCount,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "TotalCount",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>).GetProperty("TotalCount", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(long?), types: global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            // Binds the TotalCount description to the options passed in by the
            // PropertyMetadataInitializer lambda.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<long?>(options, info0);

            // Data for this wrapper is an ICollection<SingleActuatorPermissionDto>, read through
            // its getter and set only through the constructor.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>>
            {
                // The attribute lookup for Data runs by reflection only when requested, matching
                // on the name and the ICollection return type.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>),
                Converter = null,
                Getter = static obj => ((global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>)obj).Data,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Data",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>).GetProperty("Data", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>), types: global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            // Data receives its own JsonPropertyInfo so that the nullability flags can be set
            // next.
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>>(options, info1);
            // Disallows null for Data on both get and set when the options enforce nullable
            // annotations.
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;

            // Returned as the full property list for CollectionOf<SingleActuatorPermissionDto>.
            return properties;
        }

        /// <summary>
        /// Direct writer for CollectionOf&lt;SingleActuatorPermissionDto&gt;. A null wrapper writes
        /// null; otherwise it writes the TotalCount member, then the Data member, inside one
        /// object.
        /// </summary>
        private void CollectionOfSingleActuatorPermissionDtoSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>? value)
        {
            // Writes null and exits before any object token is opened.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            // This object start is closed by WriteEndObject after Data has been written.
            writer.WriteStartObject();
            // Uses the fixed name in PropName_totalCount, not a name derived from the naming
            // policy.
            writer.WritePropertyName(PropName_totalCount);
            // Writes TotalCount through the NullableInt64 metadata, so a null count is written as
            // null instead of being left out.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.TotalCount, NullableInt64);
            writer.WritePropertyName(PropName_data);
            // Passes Data to the collection writer for SingleActuatorPermissionDto, which produces
            // the value for the member named just before.
            ICollectionSingleActuatorPermissionDtoSerializeHandler(writer, value.Data);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Constructor parameter metadata: position 0 is TotalCount (long?, nullable) and position
        /// 1 is Data (non-nullable); neither parameter declares a default value.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[] CollectionOfSingleActuatorPermissionDtoCtorParamInit() => new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[]
        {
            new()
            {
                // This name must match the TotalCount property so that the JSON member and the
                // constructor argument are linked.
                Name = "TotalCount",
                ParameterType = typeof(global::System.Nullable<long>),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true,
            },
            new()
            {
                Name = "Data",
                ParameterType = typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.SingleActuatorPermissionDto>),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
        };

        /// <summary>
        /// Public entry point for CollectionOf&lt;TimeProfileDto&gt;, cached after the first lookup
        /// in the same way as the other wrapper properties.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileDto>> CollectionOfTimeProfileDto
        {
            // Later reads skip Options.GetTypeInfo once the field has been set.
            get => _CollectionOfTimeProfileDto ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileDto>>)Options.GetTypeInfo(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileDto>));
        }

        /// <summary>
        /// Builds metadata for CollectionOf&lt;TimeProfileDto&gt;, following the same steps as
        /// Create_CollectionOfSingleActuatorPermissionDto.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileDto>> Create_CollectionOfTimeProfileDto(global::System.Text.Json.JsonSerializerOptions options)
        {
            // If a type info is returned here, the object description is not built and that info
            // is used as is.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileDto>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileDto>>? jsonTypeInfo))
            {
                // Wires the TimeProfileDto wrapper to its PropInit, CtorParamInit and
                // SerializeHandler methods.
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileDto>>
                {
                    // Reading JSON goes through the two-argument constructor, with args[0] cast to
                    // long? and args[1] cast to ICollection<TimeProfileDto>.
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileDto>((global::System.Nullable<long>)args[0], (global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileDto>)args[1]),
                    PropertyMetadataInitializer = _ => CollectionOfTimeProfileDtoPropInit(options),
                    ConstructorParameterMetadataInitializer = CollectionOfTimeProfileDtoCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileDto>).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, [typeof(global::System.Nullable<long>), typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.TimeProfileDto>)], null),
                    SerializeHandler = CollectionOfTimeProfileDtoSerializeHandler
                };

                // Combines the object description with the options to produce the typed metadata.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // Leaves number handling to the options by setting no override on this type.
                jsonTypeInfo.NumberHandling = null;
            }

            // Set on both branches, so the returned info always records this context as its
            // resolver.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
