/*
 * Supplies System.Text.Json metadata for nullable bool, the ActuatorConfiguration enum and its
 * nullable form, ActuatorDto and AlarmDto, so these types serialize through explicit delegates
 * rather than member discovery at runtime. Each public property asks Options.GetTypeInfo for its
 * type the first time it is read and caches the result in a backing field. Each private Create_
 * method builds the metadata, first deferring to any custom converter registered at runtime in the
 * options, and marks this context as the info's OriginatingResolver. ActuatorDto's metadata
 * combines a six-entry property table, a one-parameter creation description for Number and a
 * direct serialize handler.
 */
namespace blueControlAPI.Middleware.V1.Controllers {
    using System;
    using System.Buffers;
    using System.CodeDom.Compiler;
    using System.Reflection;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Converters;
    using System.Text.Json.Serialization.Metadata;
    using blueControlAPI.Middleware.V1.DTOs;
    
    
    internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext, IJsonTypeInfoResolver {
        
        /// <summary>
        /// If the options carry a runtime converter for bool?,
        /// TryGetTypeInfoForRuntimeCustomConverter returns info built around it. Otherwise the
        /// plain bool converter is wrapped in a nullable converter, so a JSON null maps to null and
        /// true/false map to a value.
        /// </summary>
        private JsonTypeInfo<bool?> Create_NullableBoolean(JsonSerializerOptions options) {
            if (!TryGetTypeInfoForRuntimeCustomConverter<bool?>(options, out JsonTypeInfo<bool?> jsonTypeInfo)) {
                JsonConverter<bool?> converter = JsonMetadataServices.GetNullableConverter<bool>(options);
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<bool?>(options, converter);
            }
            // Both branches reach this line, so every returned info records this context as its
            // source, whether or not a custom converter was used.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        
        /// <summary>
        /// Lazily resolved and cached. Resolving through Options.GetTypeInfo rather than calling
        /// Create_ActuatorConfiguration directly means any resolver or converter configured on the
        /// options takes part.
        /// </summary>
        public JsonTypeInfo<ActuatorConfiguration> ActuatorConfiguration {
            get {
                if ((_ActuatorConfiguration == null)) {
                    // The cast holds because GetTypeInfo is asked for exactly
                    // typeof(ActuatorConfiguration) and returns metadata for that type.
                    _ActuatorConfiguration = ((JsonTypeInfo<ActuatorConfiguration>)(Options.GetTypeInfo(typeof(global::blueControlAPI.Middleware.V1.DTOs.ActuatorConfiguration))));
                }
                return _ActuatorConfiguration;
            }
        }
        
        /// <summary>
        /// An enum is a value type, so it gets value info with a single converter and no property
        /// table.
        /// </summary>
        private JsonTypeInfo<ActuatorConfiguration> Create_ActuatorConfiguration(JsonSerializerOptions options) {
            if (!TryGetTypeInfoForRuntimeCustomConverter<ActuatorConfiguration>(options, out JsonTypeInfo<ActuatorConfiguration> jsonTypeInfo)) {
                // GetEnumConverter supplies the default enum converter, which reads and writes the
                // underlying number unless the options supply something else at runtime.
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<ActuatorConfiguration>(options, JsonMetadataServices.GetEnumConverter<ActuatorConfiguration>(options));
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        
        /// <summary>
        /// Same lazy caching as ActuatorConfiguration, for the nullable form used by
        /// ActuatorDto.Configuration.
        /// </summary>
        public JsonTypeInfo<ActuatorConfiguration?> NullableActuatorConfiguration {
            get {
                if ((_NullableActuatorConfiguration == null)) {
                    _NullableActuatorConfiguration = ((JsonTypeInfo<ActuatorConfiguration?>)(Options.GetTypeInfo(typeof(global::blueControlAPI.Middleware.V1.DTOs.ActuatorConfiguration?))));
                }
                return _NullableActuatorConfiguration;
            }
        }
        
        private JsonTypeInfo<ActuatorConfiguration?> Create_NullableActuatorConfiguration(JsonSerializerOptions options) {
            if (!TryGetTypeInfoForRuntimeCustomConverter<ActuatorConfiguration?>(options, out JsonTypeInfo<ActuatorConfiguration?> jsonTypeInfo)) {
                // Wraps the enum converter so a JSON null becomes a null ActuatorConfiguration?
                // and a present value goes through the enum converter.
                JsonConverter<ActuatorConfiguration?> converter = JsonMetadataServices.GetNullableConverter<ActuatorConfiguration>(options);
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<ActuatorConfiguration?>(options, converter);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        
        public JsonTypeInfo<ActuatorDto> ActuatorDto {
            get {
                if ((_ActuatorDto == null)) {
                    _ActuatorDto = ((JsonTypeInfo<ActuatorDto>)(Options.GetTypeInfo(typeof(global::blueControlAPI.Middleware.V1.DTOs.ActuatorDto))));
                }
                return _ActuatorDto;
            }
        }
        
        /// <summary>
        /// ActuatorDto metadata is built from three pieces: ActuatorDtoPropInit for properties,
        /// ActuatorDtoCtorParamInit for the creation parameter, and ActuatorDtoSerializeHandler for
        /// writing.
        /// </summary>
        private JsonTypeInfo<ActuatorDto> Create_ActuatorDto(JsonSerializerOptions options) {
            if (!TryGetTypeInfoForRuntimeCustomConverter<ActuatorDto>(options, out JsonTypeInfo<ActuatorDto> jsonTypeInfo)) {
                // ObjectCreator is null, so deserialization must use the parameterized creator
                // below. Number is collected first and the object is then built with it.
                JsonObjectInfoValues<ActuatorDto> objectInfo = new JsonObjectInfoValues<ActuatorDto>() {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = delegate(object?[] args) {
                        // args[0] is the slot ActuatorDtoCtorParamInit assigns to Number at
                        // position 0, unboxed to long. The remaining properties are assigned
                        // afterwards through their Setter delegates.
                        return new ActuatorDto() { Number = ((long)(args[0])) };
                    },
                    PropertyMetadataInitializer = delegate(JsonSerializerContext _) {
                        // The context argument is ignored; the options captured from the enclosing
                        // Create_ActuatorDto call are used to build the property infos.
                        return ActuatorDtoPropInit(options);
                    },
                    ConstructorParameterMetadataInitializer = ActuatorDtoCtorParamInit,
                    ConstructorAttributeProviderFactory = () => typeof(ActuatorDto).GetConstructor(global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Public, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = ActuatorDtoSerializeHandler,
                };
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<ActuatorDto>(options, objectInfo);
                // No number handling is set at the type level, so the options' setting applies to
                // ActuatorDto's numeric members.
                jsonTypeInfo.NumberHandling = default;
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        
        /// <summary>
        /// Property order here is Number, Label, Configuration, DoorComponent, then Id and
        /// ChangedAt, which are declared on BaseDataFieldsDto. JsonPropertyName is null throughout,
        /// so each JSON name comes from the CLR name and the options' naming policy. For example, a
        /// camel-case policy turns "DoorComponent" into "doorComponent".
        /// </summary>
        private static JsonPropertyInfo[] ActuatorDtoPropInit(JsonSerializerOptions options) {
            JsonPropertyInfo[] properties = new JsonPropertyInfo[6];
            JsonPropertyInfoValues<long> info0 = new JsonPropertyInfoValues<long>() {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ActuatorDto),
                Converter = null,
                Getter = static (obj) => ((ActuatorDto)(obj)).Number,
                Setter = static (obj, value) => ((ActuatorDto)(obj)).Number = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Number",
                JsonPropertyName = null,
                AttributeProviderFactory = () => typeof(ActuatorDto).GetProperty("Number", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Public, binder: null, typeof(long), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            // Converter = null lets CreatePropertyInfo take the long converter from the options.
            properties[0] = JsonMetadataServices.CreatePropertyInfo<long>(options, info0);
            // Marks Number as required, so deserializing a payload that lacks it fails with a
            // missing-required-property error instead of leaving 0.
            properties[0].IsRequired = true;
            JsonPropertyInfoValues<string?> info1 = new JsonPropertyInfoValues<string?>() {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ActuatorDto),
                Converter = null,
                Getter = static (obj) => ((ActuatorDto)(obj)).Label,
                Setter = static (obj, value) => ((ActuatorDto)(obj)).Label = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Label",
                JsonPropertyName = null,
                AttributeProviderFactory = () => typeof(ActuatorDto).GetProperty("Label", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Public, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            // Label is a nullable string with no ignore condition, so a null Label is still
            // written and read as an explicit JSON null.
            properties[1] = JsonMetadataServices.CreatePropertyInfo<string?>(options, info1);
            JsonPropertyInfoValues<ActuatorConfiguration?> info2 = new JsonPropertyInfoValues<ActuatorConfiguration?>() {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ActuatorDto),
                Converter = null,
                Getter = static (obj) => ((ActuatorDto)(obj)).Configuration,
                Setter = static (obj, value) => ((ActuatorDto)(obj)).Configuration = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Configuration",
                JsonPropertyName = null,
                AttributeProviderFactory = () => typeof(ActuatorDto).GetProperty("Configuration", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Public, binder: null, typeof(global::blueControlAPI.Middleware.V1.DTOs.ActuatorConfiguration?), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            // Configuration uses the nullable enum type, so its converter comes from the
            // NullableActuatorConfiguration metadata built above.
            properties[2] = JsonMetadataServices.CreatePropertyInfo<ActuatorConfiguration?>(options, info2);
            JsonPropertyInfoValues<DoorComponentDto> info3 = new JsonPropertyInfoValues<DoorComponentDto>() {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ActuatorDto),
                Converter = null,
                Getter = static (obj) => ((ActuatorDto)(obj)).DoorComponent,
                Setter = static (obj, value) => ((ActuatorDto)(obj)).DoorComponent = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "DoorComponent",
                JsonPropertyName = null,
                AttributeProviderFactory = () => typeof(ActuatorDto).GetProperty("DoorComponent", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Public, binder: null, typeof(global::blueControlAPI.Middleware.V1.DTOs.DoorComponentDto), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            // DoorComponent is typed as DoorComponentDto, and its nested object metadata is
            // resolved from the options by that type.
            properties[3] = JsonMetadataServices.CreatePropertyInfo<DoorComponentDto>(options, info3);
            // The getter and setter cast to BaseDataFieldsDto. This works for ActuatorDto
            // instances only because ActuatorDto is a BaseDataFieldsDto.
            JsonPropertyInfoValues<long> info4 = new JsonPropertyInfoValues<long>() {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BaseDataFieldsDto),
                Converter = null,
                Getter = static (obj) => ((BaseDataFieldsDto)(obj)).Id,
                Setter = static (obj, value) => ((BaseDataFieldsDto)(obj)).Id = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Id",
                JsonPropertyName = null,
                AttributeProviderFactory = () => typeof(BaseDataFieldsDto).GetProperty("Id", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Public, binder: null, typeof(long), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[4] = JsonMetadataServices.CreatePropertyInfo<long>(options, info4);
            JsonPropertyInfoValues<DateTime?> info5 = new JsonPropertyInfoValues<DateTime?>() {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BaseDataFieldsDto),
                Converter = null,
                Getter = static (obj) => ((BaseDataFieldsDto)(obj)).ChangedAt,
                Setter = static (obj, value) => ((BaseDataFieldsDto)(obj)).ChangedAt = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ChangedAt",
                JsonPropertyName = null,
                AttributeProviderFactory = () => typeof(BaseDataFieldsDto).GetProperty("ChangedAt", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Public, binder: null, typeof(global::System.Nullable<global::System.DateTime>), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            // The array is completely filled (indices 0 to 5) before it is returned; a skipped
            // slot would be a null entry in the property table.
            properties[5] = JsonMetadataServices.CreatePropertyInfo<DateTime?>(options, info5);
            return properties;
        }
        
        /// <summary>
        /// Direct writer used when serializing ActuatorDto. It writes properties in a fixed order
        /// (number, label, configuration, doorComponent, id, changedAt) using the prebuilt
        /// PropName_ names rather than asking the naming policy again.
        /// </summary>
        private void ActuatorDtoSerializeHandler(Utf8JsonWriter writer, ActuatorDto? value) {
            // A null DTO becomes a JSON null token rather than an empty object.
            if ((value == null)) {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            writer.WriteNumber(PropName_number, value.Number);
            // WriteString with a null Label writes a JSON null for the property.
            writer.WriteString(PropName_label, value.Label);
            writer.WritePropertyName(PropName_configuration);
            // Configuration goes through the nullable enum metadata, so null is written as null
            // and a value uses whatever converter that metadata holds.
            JsonSerializer.Serialize(writer, value.Configuration, NullableActuatorConfiguration);
            writer.WritePropertyName(PropName_doorComponent);
            // The nested object is written by calling DoorComponentDtoSerializeHandler directly on
            // the same writer, so its JSON is inlined as this property's value.
            DoorComponentDtoSerializeHandler(writer, value.DoorComponent);
            writer.WriteNumber(PropName_id, value.Id);
            writer.WritePropertyName(PropName_changedAt);
            // ChangedAt uses this context's NullableDateTime metadata, so a missing timestamp is
            // written as null.
            JsonSerializer.Serialize(writer, value.ChangedAt, NullableDateTime);
            writer.WriteEndObject();
        }
        
        /// <summary>
        /// Describes the single creation parameter that fills args[0] in the parameterized creator.
        /// IsMemberInitializer marks Number as set through an object initializer, not through a
        /// real constructor parameter. IsNullable false reflects its long type.
        /// </summary>
        private static JsonParameterInfoValues[] ActuatorDtoCtorParamInit() {
            return new JsonParameterInfoValues[] {
                new JsonParameterInfoValues() {
                    Name = "Number",
                    ParameterType = typeof(long),
                    Position = 0,
                    IsNullable = false,
                    IsMemberInitializer = true,
                }};
        }
        
        /// <summary>
        /// Same lazy, options-routed caching as the other metadata properties.
        /// </summary>
        public JsonTypeInfo<AlarmDto> AlarmDto {
            get {
                if ((_AlarmDto == null)) {
                    _AlarmDto = ((JsonTypeInfo<AlarmDto>)(Options.GetTypeInfo(typeof(global::blueControlAPI.Middleware.V1.DTOs.AlarmDto))));
                }
                return _AlarmDto;
            }
        }
        
        /// <summary>
        /// Unlike ActuatorDto, AlarmDto is built with its parameterless constructor, and every
        /// property is then assigned through its setter during deserialization.
        /// </summary>
        private JsonTypeInfo<AlarmDto> Create_AlarmDto(JsonSerializerOptions options) {
            if (!TryGetTypeInfoForRuntimeCustomConverter<AlarmDto>(options, out JsonTypeInfo<AlarmDto> jsonTypeInfo)) {
                JsonObjectInfoValues<AlarmDto> objectInfo = new JsonObjectInfoValues<AlarmDto>() {
                    ObjectCreator = () => new AlarmDto(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = delegate(JsonSerializerContext _) {
                        // Captures the enclosing options and ignores the context argument, as in
                        // Create_ActuatorDto.
                        return AlarmDtoPropInit(options);
                    },
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = () => typeof(AlarmDto).GetConstructor(global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Public, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = AlarmDtoSerializeHandler,
                };
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<AlarmDto>(options, objectInfo);
                // Leaves number handling to the options, as for ActuatorDto.
                jsonTypeInfo.NumberHandling = default;
            }
            // Applied on both the custom-converter and built-metadata paths.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
