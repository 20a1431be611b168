namespace blueControlAPI.Middleware.V1.Controllers
{
    internal sealed partial class MiddlewareControllerSerializerContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CollectionOfIdentificationMediumSynchronizationStatusDtoPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<long?>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumSynchronizationStatusDto>),
                Converter = null,
                Getter = static (obj) => ((global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumSynchronizationStatusDto>)obj).TotalCount,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TotalCount",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumSynchronizationStatusDto>).GetProperty("TotalCount", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance, null, typeof(long?), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<long?>(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumSynchronizationStatusDto>>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumSynchronizationStatusDto>),
                Converter = null,
                Getter = static (obj) => ((global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumSynchronizationStatusDto>)obj).Data,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Data",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumSynchronizationStatusDto>).GetProperty("Data", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumSynchronizationStatusDto>), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumSynchronizationStatusDto>>(options, info1);
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;

            return properties;
        }

        private void CollectionOfIdentificationMediumSynchronizationStatusDtoSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumSynchronizationStatusDto>? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WritePropertyName(PropName_totalCount);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.TotalCount, NullableInt64);
            writer.WritePropertyName(PropName_data);
            ICollectionIdentificationMediumSynchronizationStatusDtoSerializeHandler(writer, value.Data);
            writer.WriteEndObject();
        }

        private static global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[] CollectionOfIdentificationMediumSynchronizationStatusDtoCtorParamInit() => new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[]
        {
            new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues
            {
                Name = "TotalCount",
                ParameterType = typeof(long?),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true
            },
            new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues
            {
                Name = "Data",
                ParameterType = typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumSynchronizationStatusDto>),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false
            }
        };

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>> CollectionOfLabeledValueDto
        {
            get => _CollectionOfLabeledValueDto ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>>)Options.GetTypeInfo(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>> Create_CollectionOfLabeledValueDto(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>>
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static (args) => new global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>((long?)args[0], (global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>)args[1]),
                    PropertyMetadataInitializer = (_) => CollectionOfLabeledValueDtoPropInit(options),
                    ConstructorParameterMetadataInitializer = CollectionOfLabeledValueDtoCtorParamInit,
#if NET
                    ConstructorAttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, new[] { typeof(long?), typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>) }, null),
#endif
                    SerializeHandler = CollectionOfLabeledValueDtoSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CollectionOfLabeledValueDtoPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<long?>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>),
                Converter = null,
                Getter = static (obj) => ((global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>)obj).TotalCount,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TotalCount",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>).GetProperty("TotalCount", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance, null, typeof(long?), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<long?>(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>),
                Converter = null,
                Getter = static (obj) => ((global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>)obj).Data,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Data",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>).GetProperty("Data", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>>(options, info1);
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;

            return properties;
        }

        private void CollectionOfLabeledValueDtoSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WritePropertyName(PropName_totalCount);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.TotalCount, NullableInt64);
            writer.WritePropertyName(PropName_data);
            ICollectionLabeledValueDtoSerializeHandler(writer, value.Data);
            writer.WriteEndObject();
        }

        private static global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[] CollectionOfLabeledValueDtoCtorParamInit() => new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[]
        {
            new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues
            {
                Name = "TotalCount",
                ParameterType = typeof(long?),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true
            },
            new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues
            {
                Name = "Data",
                ParameterType = typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.LabeledValueDto>),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false
            }
        };

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LocationDto>> CollectionOfLocationDto
        {
            get => _CollectionOfLocationDto ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LocationDto>>)Options.GetTypeInfo(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LocationDto>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LocationDto>> Create_CollectionOfLocationDto(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LocationDto>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LocationDto>> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LocationDto>>
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static (args) => new global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LocationDto>((long?)args[0], (global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.LocationDto>)args[1]),
                    PropertyMetadataInitializer = (_) => CollectionOfLocationDtoPropInit(options),
                    ConstructorParameterMetadataInitializer = CollectionOfLocationDtoCtorParamInit,
#if NET
                    ConstructorAttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.LocationDto>).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, new[] { typeof(long?), typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.LocationDto>) }, null),
#endif
                    SerializeHandler = CollectionOfLocationDtoSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
