/*
 * Supplies System.Text.Json metadata for AuthorizationGroupDto and AuthorizationGroupModuleDto, so
 * the serializer context can read and write them without runtime reflection. Each Create_ method
 * first defers to a converter registered in the options. Otherwise it builds object metadata from
 * four pieces: a parameterized creator, a property initializer, constructor-parameter descriptions
 * and a fast-path serialize handler. On reads, Name and Type are collected first and passed to the
 * creator by position; the other properties are then set through their setters. On writes, the
 * serialize handler emits the five properties in a fixed order.
 */
using blueControlAPI.Middleware.V1.DTOs;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace blueControlAPI.Middleware.V1.Controllers
{
    internal sealed partial class MiddlewareControllerSerializerContext
        : JsonSerializerContext , IJsonTypeInfoResolver
    {
        private JsonTypeInfo<AuthorizationGroupDto> Create_AuthorizationGroupDto(JsonSerializerOptions options)
        {
            // If the options hold a custom converter for AuthorizationGroupDto, the type info
            // comes from that converter and none of the metadata below is built; only
            // OriginatingResolver is still stamped.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto>(options, out JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto>()
                {
                    // With no parameterless creator, deserialization always goes through the
                    // parameterized creator. Name and Type must therefore be buffered until the
                    // object ends, and only then is the instance built. For example, args[0] =
                    // "Admins" and args[1] = a Type value produce the object; Id, TenantId and
                    // ChangedAt are then applied through their setters.
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto() { Name = (string)args[0], Type = (global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupType)args[1] },
                    PropertyMetadataInitializer = _ => AuthorizationGroupDtoPropInit(options),
                    ConstructorParameterMetadataInitializer = AuthorizationGroupDtoCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<global::System.Type>(), null),
                    SerializeHandler = AuthorizationGroupDtoSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto>(options, objectInfo);
                // A null NumberHandling lets the type inherit the number handling configured on
                // the options instead of overriding it.
                jsonTypeInfo.NumberHandling = null;
            }
            // Stamps this context as the resolver that produced the info, on both the converter
            // path and the metadata path.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Builds one JsonPropertyInfo per serialized property, five in all. Three are declared on
        /// AuthorizationGroupDto and two are inherited from BaseDataFieldsDto. The options are
        /// captured so each property can resolve its own converter and naming policy.
        /// </summary>
        private static JsonPropertyInfo[] AuthorizationGroupDtoPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[5];
            // With JsonPropertyName null, the JSON name comes from PropertyName after the options'
            // naming policy is applied.
            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto),
                Converter = null,
                Getter = static obj => ((global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto)obj).Name,
                Setter = static (obj, value) => ((global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto)obj).Name = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Name",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto).GetProperty("Name", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[0] = JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
            // Marking Name as required makes deserialization throw a JsonException when the
            // property is absent from the input, rather than leaving it unset.
            properties[0].IsRequired = true;
            // Declares Name non-nullable for both get and set. When the options respect nullable
            // annotations, a null Name is rejected on write and on read.
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;

            var info1 = new JsonPropertyInfoValues<long?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto),
                Converter = null,
                Getter = static obj => ((global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto)obj).TenantId,
                Setter = static (obj, value) => ((global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto)obj).TenantId = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TenantId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto).GetProperty("TenantId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(long?), global::System.Array.Empty<global::System.Type>(), null)
            };
            // TenantId is neither required nor flagged non-nullable. When it is missing or null in
            // the JSON, it stays null on the created object.
            properties[1] = JsonMetadataServices.CreatePropertyInfo<long?>(options, info1);

            var info2 = new JsonPropertyInfoValues<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupType>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto),
                Converter = null,
                Getter = static obj => ((global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto)obj).Type,
                Setter = static (obj, value) => ((global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto)obj).Type = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Type",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto).GetProperty("Type", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupType), global::System.Array.Empty<global::System.Type>(), null)
            };
            // Type is an AuthorizationGroupType value resolved with the options' converter for
            // that type.
            properties[2] = JsonMetadataServices.CreatePropertyInfo<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupType>(options, info2);
            // Type is required like Name. Together they match the two positional arguments the
            // creator expects.
            properties[2].IsRequired = true;

            // Id and ChangedAt are declared on BaseDataFieldsDto. The getters and setters cast to
            // that base type, which relies on AuthorizationGroupDto deriving from it.
            var info3 = new JsonPropertyInfoValues<long>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.BaseDataFieldsDto),
                Converter = null,
                Getter = static obj => ((global::blueControlAPI.Middleware.V1.DTOs.BaseDataFieldsDto)obj).Id,
                Setter = static (obj, value) => ((global::blueControlAPI.Middleware.V1.DTOs.BaseDataFieldsDto)obj).Id = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Id",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.BaseDataFieldsDto).GetProperty("Id", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(long), global::System.Array.Empty<global::System.Type>(), null)
            };
            // Id is a non-nullable long and not required. When it is absent from the input, it
            // keeps its default of 0.
            properties[3] = JsonMetadataServices.CreatePropertyInfo<long>(options, info3);

            var info4 = new JsonPropertyInfoValues<global::System.DateTime?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.BaseDataFieldsDto),
                Converter = null,
                Getter = static obj => ((global::blueControlAPI.Middleware.V1.DTOs.BaseDataFieldsDto)obj).ChangedAt,
                Setter = static (obj, value) => ((global::blueControlAPI.Middleware.V1.DTOs.BaseDataFieldsDto)obj).ChangedAt = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ChangedAt",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.BaseDataFieldsDto).GetProperty("ChangedAt", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.DateTime?), global::System.Array.Empty<global::System.Type>(), null)
            };
            // ChangedAt accepts null, so a missing or null timestamp leaves it null.
            properties[4] = JsonMetadataServices.CreatePropertyInfo<global::System.DateTime?>(options, info4);

            return properties;
        }
        /// <summary>
        /// Fast-path writer used when the options allow it, bypassing per-property metadata. The
        /// output should match what the metadata in AuthorizationGroupDtoPropInit would produce.
        /// </summary>
        private void AuthorizationGroupDtoSerializeHandler(Utf8JsonWriter writer, global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupDto? value)
        {
            if (value is null)
            {
                // A null DTO becomes the JSON literal null rather than an empty object.
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            // Properties are written in the same order as the metadata array: Name, TenantId,
            // Type, Id, ChangedAt. The PropName_ fields hold the pre-encoded names used for each.
            writer.WriteString(PropName_name, value.Name);
            writer.WritePropertyName(PropName_tenantId);
            // The nullable and enum values are delegated to their own type infos from this
            // context, so a null TenantId is written as JSON null.
            JsonSerializer.Serialize(writer, value.TenantId, NullableInt64!);
            writer.WritePropertyName(PropName_type);
            JsonSerializer.Serialize(writer, value.Type, AuthorizationGroupType);
            // Id is a plain long, so it is written directly as a number. For example, Id 42 is
            // emitted as the value 42 under the id name.
            writer.WriteNumber(PropName_id, value.Id);
            writer.WritePropertyName(PropName_changedAt);
            JsonSerializer.Serialize(writer, value.ChangedAt, NullableDateTime!);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Describes the creator's arguments by position. Name is position 0 and Type is position
        /// 1, matching args[0] and args[1] in ObjectWithParameterizedConstructorCreator. Changing
        /// either order without the other would cast the wrong argument.
        /// </summary>
        private static JsonParameterInfoValues[] AuthorizationGroupDtoCtorParamInit() => new JsonParameterInfoValues[]
        {
            new JsonParameterInfoValues
            {
                // IsMemberInitializer marks each entry as a property set through an object
                // initializer, not as a real constructor parameter. It is paired with IsNullable
                // false, so null is not accepted for it.
                Name = "Name",
                ParameterType = typeof(string),
                Position = 0,
                IsNullable = false,
                IsMemberInitializer = true
            },
            new JsonParameterInfoValues
            {
                Name = "Type",
                ParameterType = typeof(global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupType),
                Position = 1,
                IsNullable = false,
                IsMemberInitializer = true
            }
        };
        /// <summary>
        /// Lazily resolves the AuthorizationGroupModuleDto type info through Options on first
        /// access. It caches the result in _AuthorizationGroupModuleDto so later reads reuse the
        /// same instance.
        /// </summary>
        public JsonTypeInfo<AuthorizationGroupModuleDto> AuthorizationGroupModuleDto => _AuthorizationGroupModuleDto ??= (JsonTypeInfo<AuthorizationGroupModuleDto>)Options.GetTypeInfo(typeof(AuthorizationGroupModuleDto));

        /// <summary>
        /// Follows the same steps as Create_AuthorizationGroupDto for AuthorizationGroupModuleDto.
        /// It first checks for a converter in the options, and otherwise builds the metadata from
        /// the module-specific initializers and serialize handler.
        /// </summary>
        private JsonTypeInfo<AuthorizationGroupModuleDto> Create_AuthorizationGroupModuleDto(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupModuleDto>(options, out JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupModuleDto> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupModuleDto>()
                {
                    // Like the group DTO, the module DTO is only ever built by the parameterized
                    // creator from Name and Type. Its remaining properties are applied afterward.
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupModuleDto() { Name = (string)args[0], Type = (global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupType)args[1] },
                    PropertyMetadataInitializer = _ => AuthorizationGroupModuleDtoPropInit(options),
                    ConstructorParameterMetadataInitializer = AuthorizationGroupModuleDtoCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupModuleDto).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<global::System.Type>(), null),
                    SerializeHandler = AuthorizationGroupModuleDtoSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::blueControlAPI.Middleware.V1.DTOs.AuthorizationGroupModuleDto>(options, objectInfo);
                // Inherits the options' number handling for the module DTO.
                jsonTypeInfo.NumberHandling = null;
            }
            // Marks this context as the origin of the module DTO type info on either path.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
